/*
 * Discovers loadout managers for a job host and can also bind each manager's slots to discovered
 * instruments, logging progress to the host's log. LoadAll rejects duplicate device names and an
 * empty result before returning. LoadAndPopulate calls LoadAll, loads the instrument list once and
 * shares that one list across every manager while filling slots.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using App.Shell;
using App.Strings;
using Configuration;

namespace App.Controls
{
    public static class LoadoutService
    {
        /// <summary>
        /// Loads all managers; duplicate device names abort the load.
        /// </summary>
        public static SeriesCollection LoadAll(JobHost host)
        {
            host.Log().WriteLine(StringTable.GetString668());
            List<string> names = DeviceFinder.FindNames(null);
            // Every extra occurrence of a name is yielded: names A, B, A, A give A twice and B not
            // at all.
            IEnumerable<string> duplicates = names.GroupBy(name => name).SelectMany(group => group.Skip(1));
            if (duplicates.Any())
            {
                host.Log().WriteLine(StringTable.GetString669());
                foreach (string duplicate in duplicates)
                    host.Log().WriteLine(string.Concat(StringTable.GetString670(), duplicate));
                throw new Exception(StringTable.GetString671());
            }

            // The host also serves as the component container for the managers.
            SeriesCollection managers = LoadoutManager.LoadAll((IContainer)host);
            if (managers.Count == 0)
                throw new Exception(StringTable.GetString672());
            foreach (LoadoutManager manager in managers)
                host.Log().WriteFormattedLine(StringTable.GetString673(), new object[] { manager.BuildTitle, manager.Identity().SerialNumber(), manager.PortName });
            host.Log().WriteLine(StringTable.GetString67());
            return managers;
        }

        public static SeriesCollection LoadAndPopulate(JobHost host)
        {
            SeriesCollection managers = LoadAll(host);
            host.Log().WriteLine(StringTable.GetString674());
            // Instruments are loaded once, after the managers, and the same collection is matched
            // against every manager's slots.
            DeviceCollection<Instrument> instruments = LoadoutManager.LoadEntries((IContainer)host);
            foreach (LoadoutManager manager in managers)
            {
                host.Log().WriteLine(StringTable.GetString675());
                // ReadSlotDefinitions throws unless the chassis reports exactly the full slot
                // count, which aborts the whole call.
                IReadOnlyList<LoadoutManager.SlotInfo> definitions = manager.ReadSlotDefinitions();
                manager.RebuildSlots(definitions, instruments);
                foreach (Sample sample in manager.Slots)
                    host.Log().WriteLine(StringTable.GetString62() + sample.Description);
                host.Log().WriteLine(StringTable.GetString67());
            }
            return managers;
        }
    }
}
