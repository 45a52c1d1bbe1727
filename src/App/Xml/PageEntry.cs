/*
 * Reads a PageEntry from the attributes of one XML element and writes it back the same way,
 * keeping a second name and a title beside the base Name, and can turn the three into a Setting.
 */
using System.Xml.Linq;
using Allocation;
using App.Strings;

namespace App.Xml
{
    public class PageEntry : XmlSettingsBase
    {
        private string name2;
        private string title;

        public string Name2()
        {
            return name2;
        }

        protected void SetName2(string value)
        {
            name2 = value;
        }

        public string Title()
        {
            return title;
        }

        protected void SetTitle(string value)
        {
            title = value;
        }

        /// <summary>
        /// Flags are fixed to ReportFlags.None; only the three strings vary.
        /// </summary>
        public Setting ToDescriptor()
        {
            return new Setting(Name(), Name2(), Title(), ReportFlags.None);
        }

        public PageEntry(XElement element)
        {
            name2 = string.Empty;
            title = string.Empty;
            Load(element);
        }

        public override void Load(XElement element)
        {
            // The first two attributes are required: if either is missing, Attribute returns null
            // and reading Value throws, while a missing title falls back to a table string.
            SetName(element.Attribute(StringTable.GetString130()).Value);
            SetName2(element.Attribute(StringTable.GetString173()).Value);
            SetTitle(element.Attribute(StringTable.GetString174())?.Value ?? StringTable.GetString67());
        }

        public override XElement Save()
        {
            // The element is named with the same key used for the second-name attribute, which is
            // the element name PageList selects when loading.
            XElement element = new XElement(StringTable.GetString173());
            element.SetAttributeValue(StringTable.GetString130(), Name());
            element.SetAttributeValue(StringTable.GetString173(), Name2());
            element.SetAttributeValue(StringTable.GetString174(), Title());
            return element;
        }
    }
}
