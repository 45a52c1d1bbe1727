/*
 * Drives one chassis controller. It discovers and starts managers and instruments, maps registry
 * slot records onto a fixed array of twelve slots, and keeps a twelve-bit visibility mask on the
 * device in step with a local flag array. Setup runs in order: ReadSlotDefinitions reads this
 * chassis's records, RebuildSlots puts matching instruments into those slots, and later calls work
 * on the filled slots through the Entries and visible or hidden views. Visibility changes set each
 * sample's checked state and then push the flags to the device as a mask; reading the mask back
 * refreshes the same flags.
 */
using App.Controls;
using App.Interop;
using App.Strings;
using Allocation;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace App.Shell
{
    [ToolboxItem(false)]
    public class LoadoutManager : Controller
    {
        /// <summary>
        /// Name prefixes that BuildMenu uses to pull the matching cached settings ahead of the slot
        /// list.
        /// </summary>
        public static readonly string[] DefaultSlotNames = new string[] { StringTable.GetString1645(), StringTable.GetString1646(), StringTable.GetString1647() };

        private string m_Label;
        private readonly SlotFlags m_Flags;
        private readonly SlotArray m_Slots;
        private readonly LoadoutDocument m_Document;
        private readonly PlotSettings m_Tree;
        /// <summary>
        /// Page size for TryGetPage.
        /// </summary>
        private int m_SelectionLimit = 3;

        #region Slot Operations

        /// <summary>
        /// Checks every slot not in samples; with null, every slot is checked. Only local state
        /// changes here; HideExceptAndRefresh also writes the mask to the device.
        /// </summary>
        public void HideExcept(List<Sample> samples = null)
        {
            foreach (Sample sample in Slots)
                sample.SetChecked(samples?.Contains(sample) != true);
        }

        /// <summary>
        /// Checks only the slots in samples; with null, every slot is unchecked. Does not write the
        /// mask.
        /// </summary>
        public void ShowOnly(List<Sample> samples = null)
        {
            foreach (Sample sample in Slots)
                sample.SetChecked(samples?.Contains(sample) ?? false);
        }

        /// <summary>
        /// Single-slot changes write the mask as soon as the flag changes.
        /// </summary>
        public void ShowSlot(Sample sample)
        {
            sample.SetChecked(true);
            Flags.PushMask();
        }

        public void HideSlot(Sample sample)
        {
            sample.SetChecked(false);
            Flags.PushMask();
        }

        public void HideExceptAndRefresh(List<Sample> samples = null)
        {
            HideExcept(samples);
            Flags.PushMask();
        }

        public void ShowOnlyAndRefresh(List<Sample> samples = null)
        {
            ShowOnly(samples);
            Flags.PushMask();
        }

        #endregion

        #region Device Values

        /// <summary>
        /// Slot bitmask as stored on the device; reading it also updates Flags.
        /// </summary>
        public long SlotMask
        {
            // Each read asks the device for the mask and copies it into Flags before returning it,
            // so it replaces any local flag changes not yet pushed.
            get
            {
                long mask = ReadTag(StringTable.GetString1632(), 3).Number;
                Flags.FromMask(mask);
                return mask;
            }
            set
            {
                // The new mask is formatted into the command, and the number the device returns is
                // loaded into Flags, so Flags follow the device's reply rather than the value
                // passed in.
                Flags.FromMask(ReadTag(string.Format(StringTable.GetString1633(), value), 3).Number);
            }
        }

        public bool Locked
        {
            // Lock state comes from the reply's flag; the setter sends the formatted boolean.
            // UpdateEntries sets it and ReleaseEntries clears it.
            get
            {
                return ReadTag(StringTable.GetString1634(), 3).Flag;
            }
            set
            {
                ReadTag(StringTable.GetString1635() + BoolFormatter.Format(value), 3);
            }
        }

        public void WriteNumber(double value)
        {
            FramedMessage message = new FramedMessage(StringTable.GetString1636());
            // The same value fills both placeholders of the format string.
            message.Value2 = string.Format(StringTable.GetString177(), value, value);
            Request(message, 3);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Every constructor creates the same four helpers, each holding this manager as its owner.
        /// </summary>
        public LoadoutManager()
        {
            m_Flags = new SlotFlags(this);
            m_Slots = new SlotArray(this);
            m_Document = new LoadoutDocument(this);
            m_Tree = new PlotSettings(this);
        }

        public LoadoutManager(IContainer container, string name, uint size) : base(container, name, size)
        {
            m_Flags = new SlotFlags(this);
            m_Slots = new SlotArray(this);
            m_Document = new LoadoutDocument(this);
            m_Tree = new PlotSettings(this);
        }

        public LoadoutManager(IContainer container, DeviceDescriptor descriptor) : base(container, descriptor)
        {
            m_Flags = new SlotFlags(this);
            m_Slots = new SlotArray(this);
            m_Document = new LoadoutDocument(this);
            m_Tree = new PlotSettings(this);
        }

        #endregion

        #region Entries

        public DeviceCollection<Instrument> Entries
        {
            get
            {
                // Each of these three views builds a new collection from the current slot contents
                // on every get.
                IEnumerable<Instrument> entries = FilledSlots.Select(sample => sample.Item);
                return new DeviceCollection<Instrument>(entries);
            }
        }

        public DeviceCollection<Instrument> VisibleEntries
        {
            get
            {
                IEnumerable<Instrument> entries = VisibleSlots.Select(sample => sample.Item);
                return new DeviceCollection<Instrument>(entries);
            }
        }

        public DeviceCollection<Instrument> HiddenEntries
        {
            get
            {
                IEnumerable<Instrument> entries = HiddenSlots.Select(sample => sample.Item);
                return new DeviceCollection<Instrument>(entries);
            }
        }

        /// <summary>
        /// Returns all slots that hold an instrument.
        /// </summary>
        public IEnumerable<Sample> FilledSlots
        {
            get
            {
                // Evaluated lazily, so each enumeration sees the slots as they are at that moment.
                IEnumerable<Sample> slots = Slots.Where(sample => sample.Item != null);
                return slots;
            }
        }

        public IEnumerable<Sample> VisibleSlots
        {
            get
            {
                // The visible and hidden views split the filled slots by IsSelected; empty slots
                // appear in neither.
                IEnumerable<Sample> slots = FilledSlots.Where(sample => sample.IsSelected);
                return slots;
            }
        }

        public IEnumerable<Sample> HiddenSlots
        {
            get
            {
                IEnumerable<Sample> slots = FilledSlots.Where(sample => !sample.IsSelected);
                return slots;
            }
        }

        public void FilterByNamePrefix(params string[] prefixes)
        {
            // Has each filled slot's instrument read the cached settings whose names start with
            // any of the prefixes.
            Entries.ForEach(entry => entry.Cache().ReadByPrefix(prefixes));
        }

        #endregion

        #region Setup Routines

        /// <summary>
        /// Fills the slots with the matching instruments; slots without one get an empty sample.
        /// </summary>
        public void RebuildSlots(IReadOnlyList<SlotInfo> definitions, DeviceCollection<Instrument> instruments)
        {
            // Every slot is emptied first, so a slot whose index no definition names stays null
            // afterwards.
            Slots.Clear();
            foreach (SlotInfo info in definitions)
            {
                string displayName = info.DisplayName;
                int index = info.Index;
                string fullName = info.FullName;
                if (instruments != null)
                {
                    // An instrument matches when its port name equals the slot's display name; if
                    // several match, the last one stays in the slot.
                    foreach (Instrument instrument in instruments)
                    {
                        if (instrument.PortName != displayName)
                            continue;
                        Sample sample = new Sample(fullName, index, this, instrument);
                        Slots[index] = sample;
                    }
                }
                // A slot with no match gets a sample with no instrument, so it is non-null but not
                // counted by FilledSlots.
                if (Slots[index] == null)
                {
                    Sample empty = new Sample(fullName, index, this, null);
                    Slots[index] = empty;
                }
            }
        }

        /// <summary>
        /// Returns one page of filled, unselected slots.
        /// </summary>
        public bool TryGetPage(int page, out List<Sample> result)
        {
            // Candidates are filled, unselected slots in slot order, and pages count from zero.
            // With SelectionLimit 3 and seven candidates, page 2 skips six and returns the seventh
            // alone with true, while page 3 returns false. result is an empty list whenever false
            // is returned.
            result = new List<Sample>();
            List<Sample> candidates = new List<Sample>();
            for (int index = 0; index < SlotCount; index++)
            {
                Sample sample = Slots[index];
                if (sample == null)
                    continue;
                if (sample.Item == null || sample.IsSelected)
                    continue;
                candidates.Add(sample);
            }

            int skip = page * SelectionLimit;
            // A page that starts at or beyond the slot count, or at or beyond the candidate count,
            // returns false.
            if (!(SlotCount > skip))
                return false;
            if (!(candidates.Count > skip))
                return false;

            // Drops the first skip candidates, which belong to earlier pages.
            int remaining = skip;
            while (0 < remaining--)
                candidates.RemoveAt(0);

            bool found = false;
            foreach (Sample sample in candidates)
            {
                result.Add(sample);
                found = true;
                // Stops once the page holds SelectionLimit samples.
                if (!(SelectionLimit > result.Count))
                    return found;
            }
            return found;
        }

        /// <summary>
        /// Reads the slot definitions of this chassis from the registry.
        /// </summary>
        public IReadOnlyList<SlotInfo> ReadSlotDefinitions()
        {
            IReadOnlyList<DeviceRegistry.Record> records = DeviceRegistry.GetRecords();
            SortedList<string, SlotInfo> definitions = new SortedList<string, SlotInfo>();

            // The connection's host is read from the device only while it is still empty, because
            // it forms the prefix that picks this chassis's records.
            DeviceDescriptor finder = Connection;
            if (string.IsNullOrEmpty(finder.Host)) finder.PopulateDeviceAttributes(ConnectionOptions.Default, false);
            string prefix = string.Concat(Sample.DefaultLabel, StringTable.GetString40(), finder.Host);

            SlotInfo info;
            foreach (DeviceRegistry.Record record in records)
            {
                // Records whose combined name lacks the prefix give null and are passed over.
                info = SlotInfo.FromRecord(record, prefix);
                if (info == null) continue;
                // A repeated full name throws, with that name in the message.
                if (definitions.ContainsKey(info.FullName)) throw new Exception(string.Concat(StringTable.GetString1637(), info.FullName));

                definitions.Add(info.FullName, info);
            }

            // Ordered by full name through the SortedList, not by slot index.
            List<SlotInfo> result = new List<SlotInfo>(definitions.Values);
            int count = result.Count;
            // The chassis must report exactly twelve slots; any other count throws with the count
            // found.
            if (!(SlotCount == count)) throw new Exception(string.Concat(StringTable.GetString1638(), count.ToString()));

            return result;
        }

        /// <summary>
        /// Creates managers from the default title, the maximum size, the given options and write
        /// access, then starts them all and completes the collection before wrapping it.
        /// </summary>
        public static SeriesCollection Create2(IContainer container, ConnectionOptions options)
        {
            ArgumentList arguments = new ArgumentList();
            arguments.Add(DefaultTitle);
            arguments.Add(MaxSize);
            arguments.Add(options);
            arguments.Add(AccessFlags.Write);
            DeviceCollection<LoadoutManager> managers = DeviceCollection<LoadoutManager>.Create(container, arguments);
            managers.StartAll();
            managers.Complete();
            return new SeriesCollection(managers);
        }

        public static DeviceCollection<LoadoutManager> CreateDefault(IContainer container) => Create2(container, ConnectionOptions.Default);

        public static SeriesCollection LoadAll(IContainer container)
        {
            // A manager that fails to construct or start is reported by name and left out, so the
            // result can be smaller than the list of names found.
            List<string> names = DeviceFinder.FindNames(DefaultKey);
            DeviceCollection<LoadoutManager> managers = new DeviceCollection<LoadoutManager>();
            LoadoutManager manager;
            foreach (string name in names)
            {
                try
                {
                    manager = new LoadoutManager(container, name, MaxSize);
                    manager.Start();
                    managers.Add(manager);
                }
                catch
                {
                    ErrorReporter.Report(string.Concat(StringTable.GetString1639(), name));
                }
            }
            // Device attributes are filled only for the managers that started.
            managers.ForEach(item => item.Connection.PopulateDeviceAttributes(ConnectionOptions.Default, false));
            managers.Complete();
            return new SeriesCollection(managers);
        }

        public static DeviceCollection<Instrument> LoadEntries(IContainer container)
        {
            // Each instrument is prepared, sent one request and then started. A failure is
            // reported with the name and the exception message, and that instrument is left out.
            List<string> names = DeviceFinder.FindNames(Sample.DefaultLabel);
            DeviceCollection<Instrument> instruments = new DeviceCollection<Instrument>();
            foreach (string name in names)
            {
                try
                {
                    Instrument instrument = new Instrument(container, name, MaxSize);
                    instrument.Prepare();
                    FramedMessage reply;
                    instrument.TrySendRequest(new FramedMessage(StringTable.CachedText909()), out reply, 2);
                    instrument.Start();
                    instruments.Add(instrument);
                }
                catch (Exception exception)
                {
                    ErrorReporter.Report(string.Concat(StringTable.GetString1640(), name));
                    ErrorReporter.Report(string.Concat(StringTable.GetString1641(), exception.Message));
                }
            }
            instruments.Complete();
            return instruments;
        }

        public MeasurementGroup BuildMenu()
        {
            // Cached settings matching the default slot names come first, followed by one setting
            // per slot.
            MeasurementGroup group = Cache().ReadByPrefix(DefaultSlotNames);
            group.AddRange(BuildSlotList());
            return group;
        }

        public MeasurementGroup BuildSlotList()
        {
            MeasurementGroup group = new MeasurementGroup(StringTable.GetString1642() + BuildTitle);
            // Reads the mask from the device first, so the labels reflect its current state.
            // CheckLabel is read from all twelve slots, so this runs after RebuildSlots has filled
            // each index.
            Flags.PullMask();
            for (int index = 0; index < SlotCount; index++)
            {
                string checkLabel = Slots[index].CheckLabel;
                group.AddOrReplace(new Setting(string.Format(StringTable.GetString1643(), index), checkLabel, ReportFlags.None));
            }
            return group;
        }

        public void EnsureEntriesLoaded()
        {
            // Starts this manager if it is disconnected, then each filled slot's instrument that
            // is not connected.
            if (!IsConnected()) Start();
            Entries.ForEach(entry =>
            {
                if (!entry.IsConnected()) entry.Start();
            });
        }

        public void UpdateEntries(bool show = true)
        {
            // The lock is set before the instruments are reset, and ReleaseEntries restarts
            // stopped instruments before clearing it, so the two calls form a pair. show chooses
            // the extension reset over the instrument's own Reset.
            Locked = true;
            Entries.ForEach(entry =>
            {
                if (show) InstrumentExtensions.ResetInstrument(entry); else entry.Reset();
            });
        }

        public void ReleaseEntries()
        {
            Entries.ForEach(entry => InstrumentExtensions.StartIfStopped(entry));
            Locked = false;
        }

        #endregion

        #region Properties

        public static string DefaultTitle => StringTable.GetString1644();

        /// <summary>
        /// Size passed to every manager and instrument that the static loaders construct.
        /// </summary>
        public static uint MaxSize => 1000000u;

        /// <summary>
        /// Fixes the length of SlotArray and SlotFlags, the width of the mask and the slot count
        /// ReadSlotDefinitions requires.
        /// </summary>
        public static int SlotCount => 12;

        public int SelectionLimit
        {
            get => m_SelectionLimit;
            set => m_SelectionLimit = value;
        }

        public string Label
        {
            get => m_Label;
            private set => m_Label = value;
        }

        /// <summary>
        /// Same string-table entry as DefaultTitle; used as the name filter when discovering
        /// managers.
        /// </summary>
        public static string DefaultKey => StringTable.GetString1644();

        public string BuildTitle
        {
            get
            {
                DeviceDescriptor finder = Connection;
                // Joins chassis and host with the same separator used in slot full names.
                string title = string.Concat(finder.Chassis, StringTable.GetString40(), finder.Host);
                return title;
            }
        }

        public SlotFlags Flags => m_Flags;

        public SlotArray Slots => m_Slots;

        public LoadoutDocument Document => m_Document;

        public PlotSettings Tree => m_Tree;

        #endregion

        #region Nested Types

        /// <summary>
        /// Fixed twelve-element slot store; indices run from 0 to 11, and an index outside that
        /// range throws from the array.
        /// </summary>
        public class SlotArray : IEnumerable<Sample>, IEnumerable
        {
            private readonly LoadoutManager m_Owner;
            private readonly Sample[] m_Items = new Sample[LoadoutManager.SlotCount];

            internal SlotArray(LoadoutManager owner)
            {
                m_Owner = owner;
            }

            public LoadoutManager Owner => m_Owner;

            public Sample this[int index]
            {
                get
                {
                    return Items[index];
                }
                set
                {
                    Items[index] = value;
                }
            }

            /// <summary>
            /// Matches on the instrument's serial number; null or empty input and slots without an
            /// instrument never match.
            /// </summary>
            public Sample FindByName(string name)
            {
                if (string.IsNullOrEmpty(name))
                    return null;
                foreach (Sample sample in Items)
                {
                    Instrument instrument = sample.Item;
                    if (instrument == null)
                        continue;
                    if (instrument.Identity().SerialNumber() == name)
                        return sample;
                }
                return null;
            }

            public void Clear()
            {
                for (int index = 0; index < LoadoutManager.SlotCount; index++)
                    Items[index] = null;
            }

            private Sample[] Items => m_Items;

            /// <summary>
            /// Enumerates all twelve positions in order, null ones included.
            /// </summary>
            public IEnumerator<Sample> GetEnumerator() => ((IEnumerable<Sample>)Items).GetEnumerator();

            IEnumerator IEnumerable.GetEnumerator() => ((IEnumerable<Sample>)Items).GetEnumerator();
        }

        /// <summary>
        /// Local copy of the twelve visibility bits, one per slot index, kept in step with the
        /// device through PushMask and PullMask.
        /// </summary>
        public class SlotFlags : IEnumerable<bool>, IEnumerable
        {
            private readonly LoadoutManager m_Owner;
            private readonly bool[] m_Values = new bool[FlagCount];

            internal SlotFlags(LoadoutManager owner)
            {
                m_Owner = owner;
            }

            public LoadoutManager Owner => m_Owner;

            public static int FlagCount => LoadoutManager.SlotCount;

            public bool this[int index]
            {
                get
                {
                    return Values[index];
                }
                set
                {
                    Values[index] = value;
                }
            }

            private bool[] Values => m_Values;

            /// <summary>
            /// Converts the flags into their positional bit representation.
            /// </summary>
            public long ToMask()
            {
                // Sets bit index for each true flag: flags 0 and 2 give 1 + 4 = 5.
                int mask = 0;
                for (int index = 0; index < FlagCount; index++)
                    if (Values[index]) mask += 1 << index;
                return mask;
            }

            /// <summary>
            /// Sets the flags from their positional bit representation.
            /// </summary>
            public void FromMask(long mask)
            {
                // Bit index sets flag index: mask 5 sets flags 0 and 2 and clears the rest, and
                // bits above 11 are ignored.
                for (int index = 0; index < FlagCount; index++)
                    Values[index] = (mask & 1 << index) != 0L;
            }

            public IEnumerator<bool> GetEnumerator() => ((IEnumerable<bool>)Values).GetEnumerator();

            IEnumerator IEnumerable.GetEnumerator() => ((IEnumerable<bool>)Values).GetEnumerator();

            public void PushMask()
            {
                // Writes through the SlotMask setter, which also reloads these flags from the
                // device's reply.
                Owner.SlotMask = ToMask();
            }

            public void PullMask()
            {
                // Refreshes these flags from the device through the SlotMask getter.
                FromMask(Owner.SlotMask);
            }
        }

        /// <summary>
        /// One slot definition: its zero-based index, the full chassis-and-slot name used as sort
        /// key and prefix filter, and the address text matched against instrument port names.
        /// </summary>
        public class SlotInfo
        {
            private readonly int m_Index;
            private readonly string m_FullName;
            private readonly string m_DisplayName;

            public SlotInfo(int index, string fullName, string displayName)
            {
                m_Index = index;
                m_FullName = fullName;
                m_DisplayName = displayName;
            }

            public int Index => m_Index;

            public string FullName => m_FullName;

            public string DisplayName => m_DisplayName;

            public static SlotInfo FromRecord(DeviceRegistry.Record record, string prefix)
            {
                string chassis = record.Chassis;
                string slot = record.Slot;
                string fullName = chassis + StringTable.GetString40() + slot;
                if (!fullName.StartsWith(prefix))
                    return null;

                string displayName = AddressHelper.GetAddressText(record.Address);
                // The two characters at positions 3 and 4 of the slot text are its one-based
                // number, so "07" there gives index 6. Slot text shorter than five characters, or
                // non-digits at those positions, throw.
                string number = slot.Substring(3, 2);
                int index = int.Parse(number) - 1;
                // Numbers above twelve give an index of twelve or more and throw.
                if (!(LoadoutManager.SlotCount > index))
                    throw new Exception(StringTable.GetString2516() + index.ToString());
                return new SlotInfo(index, fullName, displayName);
            }
        }

        #endregion
    }
}
