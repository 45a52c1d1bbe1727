/*
 * Aggregates over a collection of LoadoutManager devices. Each Collect method walks the devices in
 * enumeration order and concatenates one of their slot or entry lists into a new list built on
 * every call, and the Each methods apply one call to every device. GetOutputNames and AllValid
 * both work on CollectPrimaryOutputs, the concatenation of every device's Entries.
 */
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Runtime.CompilerServices;
using App.Shell;

namespace App.Controls
{
    public class SeriesCollection : DeviceCollection<LoadoutManager>
    {
        [SpecialName]
        public List<Sample> CollectPrimaryItems()
        {
            List<Sample> heads = new List<Sample>();
            foreach (var device in this)
            {
                // FilledSlots, VisibleSlots and HiddenSlots feed the three item lists; nothing
                // removes duplicates across devices.
                heads.AddRange(device.FilledSlots);
            }
            return heads;
        }

        [SpecialName]
        public List<Sample> CollectSecondaryItems()
        {
            List<Sample> heads = new List<Sample>();
            foreach (var device in this)
            {
                heads.AddRange(device.VisibleSlots);
            }
            return heads;
        }

        [SpecialName]
        public List<Sample> CollectTertiaryItems()
        {
            List<Sample> valves = new List<Sample>();
            foreach (var device in this)
            {
                valves.AddRange(device.HiddenSlots);
            }
            return valves;
        }

        [SpecialName]
        public DeviceCollection<Instrument> CollectPrimaryOutputs()
        {
            DeviceCollection<Instrument> valves = new DeviceCollection<Instrument>();
            foreach (var device in this)
            {
                valves.AddRange(device.Entries);
            }
            return valves;
        }

        [SpecialName]
        public DeviceCollection<Instrument> CollectSecondaryOutputs()
        {
            DeviceCollection<Instrument> valves = new DeviceCollection<Instrument>();
            foreach (var device in this)
            {
                valves.AddRange(device.VisibleEntries);
            }
            return valves;
        }

        [SpecialName]
        public DeviceCollection<Instrument> CollectTertiaryOutputs()
        {
            DeviceCollection<Instrument> valves = new DeviceCollection<Instrument>();
            foreach (var device in this)
            {
                valves.AddRange(device.HiddenEntries);
            }
            return valves;
        }

        [SpecialName]
        public List<string> GetOutputNames()
        {
            DeviceCollection<Instrument> valves = CollectPrimaryOutputs();
            List<string> paras = new List<string>();
            foreach (var valve in valves)
            {
                // Names come out in CollectPrimaryOutputs order, one per instrument, duplicates
                // included.
                paras.Add(valve.Identity().GetName());
            }
            return paras;
        }

        [SpecialName]
        public bool AllValid()
        {
            DeviceCollection<Instrument> valves = CollectPrimaryOutputs();
            // Starts true so an empty collection reports true; &= does not short-circuit, so
            // AllValid is called on every instrument's cache even after one returns false.
            bool capRets = true;
            foreach (var valve in valves)
            {
                capRets &= InstrumentCacheExtensions.GetInstrumentCache(valve).AllValid();
            }
            return capRets;
        }

        public SeriesCollection() : base()
        {
        }

        public SeriesCollection(DeviceCollection<LoadoutManager> devices)
            : base(devices)
        {
        }

        public void ResetEach()
        {
            // Runs EnsureEntriesLoaded on each device; ActivateEach and FinishEach follow the same
            // pattern with UpdateEntries(true) and ReleaseEntries.
            ForEach(device => device.EnsureEntriesLoaded());
        }

        public void ActivateEach()
        {
            ForEach(device => device.UpdateEntries(true));
        }

        public void FinishEach()
        {
            ForEach(device => device.ReleaseEntries());
        }
    }
}
