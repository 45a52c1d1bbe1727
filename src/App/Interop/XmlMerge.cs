/*
 * Merges XML by copying each leaf element of a source document into a target document at the same
 * element path. For each leaf, the target gets the chain of parent elements named like the leaf's
 * ancestors, and a matching child there is found or created and then replaced by the leaf. A child
 * matches by name and, when the leaf has the attribute named by StringTable.GetString130(), also
 * by that attribute's value. The public methods accept documents, elements or XML strings, parse
 * them as needed and call MergeDocument, reporting any exception through ErrorReporter before
 * rethrowing it.
 */
namespace App.Interop {
    using App.Strings;
    using System;
    using System.Linq;
    using System.Xml.Linq;

    public static class XmlMerge {
        /// <summary>
        /// Adds or replaces an element with similar top-level element.
        /// </summary>
        private static void MergeElement(XDocument target, XElement node) {
            // The parent is built first so the match lookup happens at the right level; the
            // matched or new child is only a placeholder that the leaf replaces in place.
            XElement localParent = GetOrCreateParent(target, node);
            XElement result = GetOrCreateMatch(localParent, node);
            result.ReplaceWith(node);
        }
        private static XElement GetOrCreateParent(XDocument target, XElement node) {
            // Ancestor names from outermost to innermost; for <cfg><a><b/></a></cfg>, the leaf b
            // gives [cfg, a].
            XName[] tree = node
              .Ancestors()
              .Reverse()
              .Select(eleTree => eleTree.Name)
              .ToArray();

            XElement parent = target.Root;

            foreach (XName nameElement in tree) {
                // Ancestors named like the target root are skipped, so with root cfg the path
                // [cfg, a] only ensures an a under the root.
                if (nameElement == target.Root.Name) {
                    continue;
                }

                // When several children share the name, Element returns the first, so later
                // siblings are never used as the path.
                if (parent.Element(nameElement) == null) parent.Add(new XElement(nameElement));
                parent = parent.Element(nameElement);
            }

            return parent;
        }
        private static XElement GetOrCreateMatch(XElement target, XElement node) {
            if (node.Attribute(StringTable.GetString130()) != null) {
                string value = node.Attribute(StringTable.GetString130()).Value;

                // This query is lazy and is evaluated again at First below, so a child added in
                // the next step is found there.
                var tests = target
              .Elements(node.Name)
              .Where(n => (string)n.Attribute(StringTable.GetString130()) == value);

                if (!tests.Any()) {
                    var childIdentifier = new XElement(
                        node.Name,
                        new XAttribute(StringTable.GetString130(), value));

                    target.Add(childIdentifier);
                }

                var r = tests
                    .Where(n => (string)n.Attribute(StringTable.GetString130()) == value);

                return r.First();
            }

            // Without the attribute, the first child of that name is replaced, or a new empty one
            // is created for it.
            if (target.Element(node.Name) == null) target.Add(new XElement(node.Name));
            return target.Element(node.Name);
        }

        /// <summary>
        /// Adds or replaces every leaf element of the source in the target.
        /// </summary>
        public static void MergeDocument(XDocument target, XDocument source) {
            try {
                // Only leaves are merged; parent elements created in the target get the name
                // alone, without the source element's attributes.
                var nodes = source.Root.Descendants().Where(node => !node.HasElements);
                foreach (XElement node in nodes) {
                    MergeElement(target, node);
                }
            } catch (Exception e) {
                ErrorReporter.Report(e);
                throw;
            }
        }

        public static void MergeFragment(XDocument target, XElement fragment) {
            try {
                // The fragment becomes the source root, so if its name differs from the target
                // root's, its leaves land under a child of that name.
                var source = XDocument.Parse(fragment.ToString());

                MergeDocument(target, source);
            } catch (Exception e) {
                ErrorReporter.Report(e);
                throw;
            }
        }
        public static void MergeXml(ref string target, string source) {
            try {
                XDocument vt = XDocument.Parse(target);
                XDocument vs = XDocument.Parse(source);

                MergeDocument(vt, vs);

                // The ref string is assigned only after a successful merge, so on an exception the
                // caller's value is left as it was.
                target = vt.ToString();
            } catch (Exception e) {
                ErrorReporter.Report(e);
                throw;
            }
        }

        public static void MergeXmlText(XDocument target, string source) {
            try {
                XDocument temp = XDocument.Parse(source);

                MergeDocument(target, temp);
            } catch (Exception e) {
                ErrorReporter.Report(e);
                throw;
            }
        }

        public static void MergeXmlFragment(ref string target, XElement source) {
            try {
                // If no existing target document exists,
                // use the node content as the configuration.
                if (string.IsNullOrEmpty(target)) {
                    target = source.ToString();
                    return;
                }

                var vt = XDocument.Parse(target);
                var vs = XDocument.Parse(source.ToString());

                MergeDocument(vt, vs);

                target = vt.ToString();
            } catch (Exception e) {
                ErrorReporter.Report(e);
                throw;
            }
        }

        public static void MergeXmlDocument(ref string target, XDocument source) {
            try {
                // Unlike MergeXmlFragment, an empty target string is not handled separately and is
                // passed straight to Parse.
                XDocument targetDoc = XDocument.Parse(target);
                MergeDocument(targetDoc, source);
                target = targetDoc.ToString();
            } catch (Exception e) {
                ErrorReporter.Report(e);
                throw;
            }
        }
    }
}
