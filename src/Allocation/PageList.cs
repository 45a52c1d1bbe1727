/*
 * Keeps a list of PageEntry objects in step with XML: Load throws away the current items and
 * builds one entry per matching child element, and Save wraps each entry's own Save output in a
 * new parent element.
 */
using System.Linq;
using System.Xml.Linq;
using App.Strings;
using App.Xml;

namespace Allocation
{
    public class PageList : XmlCollection<PageEntry>
    {
        public PageList() : base(StringTable.GetString152()) { }
        public PageList(XElement parent_ele) : base(StringTable.GetString152())
        {

            Load(parent_ele);
        }

        public override void Load(XElement node)
        {
            this.Items().Clear();
            // Entries write themselves under the same element name this query selects, so Save
            // output can be loaded again.
            this.Items().AddRange(from data_ele in node.Elements(StringTable.GetString173())
                                select new PageEntry(data_ele));
        }

        public override XElement Save()
        {
            XElement xele_dynamic_data = new XElement(StringTable.GetString152(), (from data in this.Items()
                                                                                     select data.Save()));
            return xele_dynamic_data;
        }
    }
}
