/*
 * Holds TimedPortSettings read from XML and writes them back: Load replaces the items with one
 * object per matching child, and Save nests each item's Save output under a new element.
 */
using System.Linq;
using System.Xml.Linq;
using App.Strings;
using App.Xml;

namespace Allocation
{
    public class SectionList : XmlCollection<TimedPortSettings>
    {
        /// <summary>
        /// Starts empty; only the other constructor reads XML.
        /// </summary>
        public SectionList() : base(StringTable.CachedText968()) { }
        public SectionList(XElement element) : base(StringTable.CachedText968())
        {
            Load(element);
        }

        public override void Load(XElement element)
        {
            Items().Clear();
            Items().AddRange(element.Elements(StringTable.GetString747())
                .Select(child => new TimedPortSettings(child)));
        }

        public override XElement Save()
        {
            XElement element = new XElement(StringTable.CachedText968(), Items().Select(section => section.Save()));
            return element;
        }
    }
}
