/*
 * Base for XML-backed lists of settings: it stores items in a List, enumerates them, looks them up
 * by position or by Name, and by default loads each child element named ElementName by creating a
 * T through reflection with that element as the only constructor argument.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Allocation;

namespace App.Xml
{
    public class XmlCollection<T> : XmlSettingsBase, IEnumerable<T> where T : XmlSettingsBase
    {
        private List<T> items;
        private string elementName;

        public XmlCollection(string name)
        {
            items = new List<T>();
            elementName = string.Empty;
            SetName(name);
        }

        public List<T> Items()
        {
            return items;
        }

        public string ElementName()
        {
            return elementName;
        }

        protected void SetElementName(string name)
        {
            elementName = name;
        }

        public IEnumerator<T> GetEnumerator()
        {
            return Items().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable)Items()).GetEnumerator();
        }

        public override void Load(XElement element)
        {
            Items().Clear();
            // T needs a public constructor taking an XElement, or Activator throws; ElementName
            // changes only through SetElementName.
            IEnumerable<T> loaded = element.Elements(ElementName())
                .Select(child => (T)Activator.CreateInstance(typeof(T), new object[] { child }));
            Items().AddRange(loaded);
        }

        public override XElement Save()
        {
            XElement element = new XElement(Name(), Items().Select(item => item.Save()));
            return element;
        }

        public T this[int index]
        {
            get
            {
                // Only the upper bound is checked: with three items, this[3] returns null, while
                // this[-1] still throws from the List indexer.
                if (index >= Items().Count)
                    return default(T);
                return Items()[index];
            }
        }

        public T FindByKey(string key)
        {
            // Compares Name with ordinal string equality; with duplicate keys the first item in
            // list order wins, and no match returns null.
            IEnumerable<T> matches = this.Where(item => item.Name() == key);
            if (matches.Any())
                return matches.First();
            return default(T);
        }
    }
}
