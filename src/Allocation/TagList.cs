/*
 * Turns the matching children of an XML element into PortProfile items and writes them back under
 * a new element, replacing any earlier items on each Load.
 */
using System.Linq;
using System.Xml.Linq;
using App.Strings;
using App.Xml;

namespace Allocation
{
    public class TagList : XmlCollection<PortProfile>
    {
        /// <summary>
        /// This is the only constructor, so every list is built from an element.
        /// </summary>
        public TagList(XElement element) : base(StringTable.CachedText871())
        {
            Load(element);
        }

        public override void Load(XElement element)
        {
            Items().Clear();
            Items().AddRange(element.Elements(StringTable.CachedText872())
                .Select(child => new PortProfile(child)));
        }

        public override XElement Save()
        {
            XElement element = new XElement(StringTable.CachedText871(), Items().Select(tag => tag.Save()));
            return element;
        }
    }
}
