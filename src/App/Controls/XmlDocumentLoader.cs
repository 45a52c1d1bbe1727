/*
 * Parses an XML text once, at construction, and offers views over a set of nested elements.
 * Elements takes the descendants with one name, then their descendants with another. The active
 * and inactive lists split that set on whether one attribute equals a marker string.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using App.Strings;

namespace App.Controls
{
    public class XmlDocumentLoader
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly XDocument document;

        [System.Runtime.CompilerServices.SpecialName]
        public XDocument Document() => document;

        [System.Runtime.CompilerServices.SpecialName]
        public System.Collections.Generic.List<XElement> Elements() => Document().Descendants(StringTable.CachedText871()).Descendants<XElement>(StringTable.CachedText872()).ToList();

        [System.Runtime.CompilerServices.SpecialName]
        public System.Collections.Generic.List<XElement> ActiveElements()
        {
            // An element without the attribute makes Attribute return null, so reading Value
            // throws NullReferenceException in both lists.
            var active = from element in Elements() where element.Attribute(StringTable.CachedText968()).Value != StringTable.GetString33() select element;

            return active.ToList();
        }

        [System.Runtime.CompilerServices.SpecialName]
        public System.Collections.Generic.List<XElement> InactiveElements()
        {
            var inactive = from element in Elements() where element.Attribute(StringTable.CachedText968()).Value == StringTable.GetString33() select element;

            return inactive.ToList();
        }

        public XmlDocumentLoader(string xml)
        {
            // XDocument.Parse throws XmlException on malformed text; LoadFile reads the whole file
            // into memory first.
            document = XDocument.Parse(xml);
        }

        public static XmlDocumentLoader LoadFile(string path)
        {
            string xml = System.IO.File.ReadAllText(path);

            return new XmlDocumentLoader(xml);
        }
    }
}
