/*
 * Holds a named set of measurement groups for one LoadoutManager and moves them to and from XML.
 * Load clears the groups and checks the stored serial number against the owner's device. It then
 * rebuilds every setting with an out-of-range flag computed from that setting's own low and high
 * limits. ToXml writes the name, the owner's identity and the groups back out. The private
 * SetValue and GetValue helpers find a group by name and read or replace one setting; the public
 * value methods supply fixed group names from the string table. Settings are replaced rather than
 * edited, so setters return the new instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using App.Editor;
using App.Interop;
using App.Shell;
using App.Strings;
using Allocation;
using Instruments;

namespace App.Controls
{
    public class LoadoutDocument
    {
        private string m_Name;
        private LoadoutManager m_Owner;
        /// <summary>
        /// Groups of settings, cleared and refilled by Load; the value helpers search them by name,
        /// and the first group with a matching name wins.
        /// </summary>
        private readonly MergingRowCollection m_Entries = new MergingRowCollection();

        #region Apply Configuration

        /// <summary>
        /// Replaces the setting at index in the first group named groupName with a copy that
        /// carries the new value, and returns that copy. The copy is flagged OutOfRange when the
        /// value lies outside the setting's own limits. Throws when no group has the name.
        /// </summary>
        private Setting SetValue(string groupName, int index, double value)
        {
            foreach (MeasurementGroup group in Entries)
            {
                if (group.Name != groupName)
                    continue;

                Setting setting = group[index];
                // Example: with low 0 and high 10, a value of 12 gives OutOfRange and a value of 5
                // gives None.
                ReportFlags flags = MathUtil.IsInRange(value, setting.LowAsDouble(), setting.HighAsDouble()) ? ReportFlags.None : ReportFlags.OutOfRange;
                setting = setting.WithValueAndMode(value, flags);
                // The new copy must be put back into the group, or the change is lost.
                group.AddOrReplace(setting);
                return setting;
            }
            throw new Exception(StringTable.GetString653() + groupName + StringTable.GetString654());
        }

        /// <summary>
        /// Works like the index overload, but uses the first setting the group returns for the key
        /// prefix.
        /// </summary>
        private Setting SetValue(string groupName, string key, double value)
        {
            foreach (MeasurementGroup group in Entries)
            {
                if (group.Name != groupName)
                    continue;

                Setting setting = group.FilterByPrefix(key).First();
                ReportFlags flags = MathUtil.IsInRange(value, setting.LowAsDouble(), setting.HighAsDouble()) ? ReportFlags.None : ReportFlags.OutOfRange;
                setting = setting.WithValueAndMode(value, flags);
                group.AddOrReplace(setting);
                return setting;
            }
            throw new Exception(StringTable.GetString653() + groupName + StringTable.GetString654());
        }

        /// <summary>
        /// Reads without changing anything. An index at or past the group's count throws with the
        /// index in the message, and a missing group throws as in SetValue.
        /// </summary>
        private Setting GetValue(string groupName, int index)
        {
            foreach (MeasurementGroup group in Entries)
            {
                if (group.Name != groupName)
                    continue;

                if (!(group.Count > index))
                    throw new Exception(string.Format(StringTable.GetString655(), index));
                Setting setting = group[index];
                return setting;
            }
            throw new Exception(StringTable.GetString653() + groupName + StringTable.GetString654());
        }

        /// <summary>
        /// Loads the document from an XML string; every value is checked against its limits.
        /// </summary>
        public void Load(string xml)
        {
            // Groups are cleared before parsing, so a load that throws leaves only the groups
            // added before the failure, or none if it fails before the groups element.
            Entries.Clear2();
            XDocument document = XDocument.Parse(xml);
            XElement root = document.Root;
            Name = root.Element(StringTable.GetString656()).Value;
            string serialNumber = root.Element(StringTable.GetString657()).Value;

            // The file is accepted when it carries no serial number, or the same serial number as
            // the owner's device; otherwise loading stops with an exception.
            bool accepted = false;
            accepted |= string.IsNullOrEmpty(serialNumber);
            accepted |= serialNumber == Owner.Identity().SerialNumber();
            if (!accepted)
                throw new Exception(StringTable.GetString658());

            XElement groupsElement = root.Element(StringTable.GetString659());
            // A missing groups element is allowed and leaves the document with no groups.
            if (groupsElement != null)
            {
                IEnumerable<XElement> groupElements = groupsElement.Elements(StringTable.GetString660());
                foreach (XElement groupElement in groupElements)
                {
                    MeasurementGroup loaded = new MeasurementGroup(StringTable.GetString661());
                    loaded.LoadXml(groupElement);
                    // Each parsed group is copied into a fresh group of the same name, so that
                    // every setting is rebuilt with a range flag computed here.
                    MeasurementGroup group = new MeasurementGroup(loaded.Name);
                    foreach (Setting setting in loaded)
                    {
                        // Invariant culture makes "2.5" parse the same under every machine locale;
                        // a value or limit that is not a number throws FormatException.
                        double value = double.Parse(setting.ValueAsString(), System.Globalization.CultureInfo.InvariantCulture);
                        double low = double.Parse(setting.LowAsString(), System.Globalization.CultureInfo.InvariantCulture);
                        double high = double.Parse(setting.HighAsString(), System.Globalization.CultureInfo.InvariantCulture);
                        ReportFlags flags = MathUtil.IsInRange(value, low, high) ? ReportFlags.None : ReportFlags.OutOfRange;
                        group.AddOrReplace(new Setting(setting.Name(), value, setting.Unit(), low, high, flags));
                    }
                    Entries.Add2(group);
                }
            }
        }

        /// <summary>
        /// Writes the document's name and groups along with the owner's serial number, product name
        /// and secondary text; Load reads back only the name, the serial number and the groups.
        /// </summary>
        public XDocument ToXml()
        {
            XDocument document = new XDocument(
                new XElement(StringTable.GetString12(),
                    new XElement(StringTable.GetString656(), Name),
                    new XElement(StringTable.GetString657(), Owner.Identity().SerialNumber()),
                    new XElement(StringTable.GetString662(), Owner.Identity().ProductName()),
                    new XElement(StringTable.GetString663(), Owner.Identity().GetSecondaryText()),
                    new XElement(StringTable.GetString659(), Entries.Select(group => group.ToXml()))));
            return document;
        }

        #endregion

        #region Properties

        public string Name
        {
            get => m_Name;
            set => m_Name = value;
        }

        public MergingRowCollection Entries => m_Entries;

        public LoadoutManager Owner
        {
            get => m_Owner;
            private set => m_Owner = value;
        }

        #endregion

        #region Constructor

        public LoadoutDocument(LoadoutManager owner)
        {
            Owner = owner;
        }

        public LoadoutDocument(LoadoutManager owner, string xml)
        {
            Owner = owner;
            Load(xml);
        }

        /// <summary>
        /// Goes through the string form, so an XDocument passes the same checks as XML text.
        /// </summary>
        public LoadoutDocument(LoadoutManager owner, XDocument document)
        {
            Owner = owner;
            Load(document.ToString());
        }

        #endregion

        #region Values

        /// <summary>
        /// The first and second value groups are addressed by position and the default value by key
        /// prefix; all three setters return the replacement setting.
        /// </summary>
        public Setting SetFirstValue(int index, double value)
        {
            string groupName = StringTable.GetString664();
            return SetValue(groupName, index, value);
        }

        public Setting SetSecondValue(int index, double value)
        {
            string groupName = StringTable.GetString665();
            return SetValue(groupName, index, value);
        }

        public Setting SetDefaultValue(double value)
        {
            string groupName = StringTable.GetString666();
            string key = StringTable.GetString667();
            return SetValue(groupName, key, value);
        }

        public Setting GetFirstValue(int index)
        {
            string groupName = StringTable.GetString664();
            return GetValue(groupName, index);
        }

        public Setting GetSecondValue(int index)
        {
            string groupName = StringTable.GetString665();
            return GetValue(groupName, index);
        }

        #endregion
    }
}
