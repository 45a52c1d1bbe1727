/*
 * Keeps settings in an in-memory XmlDocument under one root element, addressed by paths relative
 * to that root. Each typed Transfer method wraps its value in a setting adapter and passes it to
 * the private Transfer. On write, Transfer creates the path and stores the adapter's text; on
 * read, it finds the path and has the adapter parse the stored text. Thus one call saves or
 * restores a value depending on the write flag. Load2 replaces the document from a file, and Save
 * writes a copy preceded by header comments. TokenEscaper provides paired string replacements.
 */
namespace App.Interop {
    using App.Strings;
    using Configuration;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml;

    public static class TokenEscaper {
        /// <summary>
        /// Applies five string-table replacements in a fixed order. A null input throws, because
        /// Replace is called on it.
        /// </summary>
        public static string EscapeTokens(this string requested) {
            requested = requested.Replace(StringTable.GetString140(), StringTable.GetString141());
            requested = requested.Replace(StringTable.GetString142(), StringTable.GetString143());
            requested = requested.Replace(StringTable.GetString83(), StringTable.GetString144());
            requested = requested.Replace(StringTable.GetString145(), StringTable.GetString146());
            requested = requested.Replace(StringTable.GetString147(), StringTable.GetString148());
            return requested;
        }

        /// <summary>
        /// Undoes the replacements, but the pair that EscapeTokens applies first is undone last,
        /// after the other four, which keep their escape order.
        /// </summary>
        public static string UnescapeTokens(this string requested) {
            requested = requested.Replace(StringTable.GetString143(), StringTable.GetString142());
            requested = requested.Replace(StringTable.GetString144(), StringTable.GetString83());
            requested = requested.Replace(StringTable.GetString146(), StringTable.GetString145());
            requested = requested.Replace(StringTable.GetString148(), StringTable.GetString147());
            requested = requested.Replace(StringTable.GetString141(), StringTable.GetString140());
            return requested;
        }
    }

    /// <summary>
    /// .NET-XmlDocument & XPath-based configuration class.
    /// </summary>
    public class XmlSettingsStore {
        /// <summary>
        /// Holds all settings. RootNode creates the root element on demand, and Load2 and
        /// ClearDocument empty the document.
        /// </summary>
        private readonly XmlDocument document = new XmlDocument();
        /// <summary>
        /// Text that Save writes into the header comments; SetDescription replaces it.
        /// </summary>
        private string description = StringTable.GetString167();

        public bool TransferUInt(bool write, string parent, string name, ref uint value) {
            // The adapter is seeded with the current value. Transfer either writes it or fills it
            // from the stored text. On read, the ref argument is overwritten with the adapter's
            // value whatever the result. The other typed Transfer methods follow the same pattern.
            var ee = new UIntSetting(value);
            bool result = this.Transfer(write, parent, name, ee);
            if (!write) value = ee.Value();
            return result;
        }

        public bool TransferInt(bool write, string parent, string name, ref int value) {
            var ee = new IntSetting(value);
            bool result = this.Transfer(write, parent, name, ee);
            if (!write) value = ee.Value();
            return result;
        }

        public bool TransferDouble(bool write, string parent, string name, ref double value) {
            var ee = new DoubleSetting(value);
            bool result = this.Transfer(write, parent, name, ee);
            if (!write) value = ee.Value();
            return result;
        }

        public bool ReadValue<T>(string name, ref T value) where T : struct, IComparable, IComparable<T>, IConvertible, IEquatable<T>, IFormattable {
            // Passes name as the parent with a null child name, so the whole path is name itself.
            return this.TransferValue<T>(false, name, null, ref value);
        }
        public void WriteValue<T>(string name, ref T value) where T : struct, IComparable, IComparable<T>, IConvertible, IEquatable<T>, IFormattable {
            this.TransferValue<T>(true, name, null, ref value);
        }
        public string ReadString(string name) {
            // The local starts as string.Empty and receives whatever TransferString leaves in it;
            // the success flag is discarded.
            string requested = string.Empty;
            this.TransferString(false, name, null, ref requested);
            return requested;
        }
        public void WriteString(string name, string requested) {
            this.TransferString(true, name, null, ref requested);
        }

        public bool TransferEnum(bool write, string parent, string name, ref Enum value) {
            // A null value throws NotSupportedException before any XML access, so an existing enum
            // value is needed even for a read.
            if (value == null)
                throw new NotSupportedException(StringTable.GetString149());

            var ee = new EnumSetting(value);
            bool result = this.Transfer(write, parent, name, ee);
            if (!write) value = ee.Value();
            return result;
        }

        /// <summary>
        /// Finds the property among public and non-public instance members and converts its value
        /// to a string with the invariant culture. It passes that string through TransferString.
        /// After a successful transfer, the string is converted back to the property type and
        /// assigned. So a write reassigns the unchanged value, and a read stores the converted file
        /// text. A missing property or a failed conversion is reported and yields false, as does a
        /// missing node on read.
        /// </summary>
        public bool TransferProperty(bool write, String parent, String name, Object form, String propertyName) {
            try {
                Type controlType = form.GetType();
                var MyBindFlags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic;
                var myPropInfo = controlType.GetProperty(propertyName, MyBindFlags);
                if (null == myPropInfo) {
                    throw new ArgumentException(StringTable.GetString150() + propertyName + StringTable.GetString151());
                }
                Type propType = myPropInfo.PropertyType;
                var value = myPropInfo.GetValue(form, null);
                var sValue = (String)Convert.ChangeType(value, typeof(String), System.Globalization.CultureInfo.InvariantCulture);
                if (!this.TransferString(write, parent, name, ref sValue))
                    return false;
                object pValue = Convert.ChangeType(sValue, propType, System.Globalization.CultureInfo.InvariantCulture);
                myPropInfo.SetValue(form, pValue, null);
                return true;
            } catch (Exception e) {
                ErrorReporter.Report(e);
                return false;
            }
        }

        public bool TransferPoint(bool write, string parent, string name, ref System.Drawing.Point value) {
            var ee = new PointSetting(value);
            bool result = this.Transfer(write, parent, name, ee);
            if (!write) value = ee.Value();
            return result;
        }

        public bool TransferSize(bool write, string parent, string name, ref System.Drawing.Size value) {
            var ee = new SizeSetting(value);
            bool result = this.Transfer(write, parent, name, ee);
            if (!write) value = ee.Value();
            return result;
        }

        public bool TransferRectangle(bool write, string parent, string name, ref System.Drawing.Rectangle value) {
            var ee = new RectangleSetting(value);
            bool result = this.Transfer(write, parent, name, ee);
            if (!write) value = ee.Value();
            return result;
        }

        public bool TransferCustom(bool write, string parent, string name, ref Variable value) {
            var ee = new RecordSetting(value);
            bool result = this.Transfer(write, parent, name, ee);
            if (!write) value = ee.Value();
            return result;
        }

        public bool TransferControlText(bool write, string parent, string name, System.Windows.Forms.Control value) {
            // On read, the control's Text is set from the adapter; on write, the control is not
            // changed.
            var ee = new StringSetting(value.Text);
            bool result = this.Transfer(write, parent, name, ee);
            if (!write) value.Text = ee.Value();
            return result;
        }

        public bool TransferCheckState(bool write, string parent, string name, System.Windows.Forms.CheckBox value) {
            // Checked is stored through BoolSetting, and on read Enabled() is assigned back to
            // Checked; TransferRadioState does the same for radio buttons.
            var ee = new BoolSetting(value.Checked);
            bool result = this.Transfer(write, parent, name, ee);
            if (!write) value.Checked = ee.Enabled();
            return result;
        }

        public bool TransferRadioState(bool write, string parent, string name, System.Windows.Forms.RadioButton value) {
            var ee = new BoolSetting(value.Checked);
            bool result = this.Transfer(write, parent, name, ee);
            if (!write) value.Checked = ee.Enabled();
            return result;
        }

        public bool TransferBool(bool write, string parent, string name, ref bool value) {
            var ee = new BoolSetting(value);
            bool result = this.Transfer(write, parent, name, ee);
            if (!write) value = ee.Enabled();
            return result;
        }

        public bool TransferValue<T>(bool write, string parent, string name, ref T value) where T : struct, IComparable, IComparable<T>, IConvertible, IEquatable<T>, IFormattable {
            var ee = new ValueSetting<T>(value);
            bool result = this.Transfer(write, parent, name, ee);
            if (!write) value = ee.Value();
            return result;
        }

        public bool TransferList<T>(bool write, string parent, string name, List<T> value) where T : struct, IComparable, IComparable<T>, IConvertible, IEquatable<T>, IFormattable {
            if (value == null) throw new ArgumentNullException(StringTable.GetString152());
            // These checks repeat Transfer's, because the list node itself is addressed before any
            // item transfer.
            if (string.IsNullOrEmpty(parent)) throw new ConfigurationException(StringTable.GetString153());

            string fqItem = (name == null) ? parent : parent + StringTable.GetString26() + name;
            if (fqItem.Contains(StringTable.GetString40())) throw new ArgumentException(StringTable.GetString154() + fqItem);

            {
                if (write) {
                    var pNode = GetOrCreateNode(fqItem);
                    // Resetting the list node's content before writing drops items left over from
                    // a longer earlier list.
                    pNode.InnerText = null;

                    int i = 0;
                    foreach (T item in value) {
                        var ee = new ValueSetting<T>(item);
                        // Items are written to paths built from name, the GetString155 string and
                        // a zero-based index. Item results are ignored, so a write returns true
                        // once the list node exists.
                        this.Transfer(write, parent, name + StringTable.GetString155() + (i++).ToString(), ee);
                    }
                    return true;
                } else {
                    var pNode = this.FindNode(fqItem);
                    if (pNode == null)
                        return false;

                    value.Clear();
                    // Reading walks the list node's existing children and reads each by its own
                    // element name. The list is rebuilt in document order, and a child that fails
                    // to read is skipped.
                    foreach (XmlNode xNode in pNode) {
                        var ee = new ValueSetting<T>(default(T));
                        if (this.Transfer(write, parent, name + StringTable.GetString26() + xNode.Name, ee)) {
                            value.Add(ee.Value());
                        }
                    }
                    return true;
                }
            }
        }

        public bool TransferString(bool write, string parent, string name, ref string value) {
            var ee = new StringSetting(value);
            bool result = this.Transfer(write, parent, name, ee);
            if (!write) value = ee.Value();
            return result;
        }

        /// <summary>Read/Write a list of values for a list element.</summary>
        /// <returns>
        /// Result of the read/write operation.
        /// </returns>
        public bool TransferStringList(bool write, string parent, string name, System.Collections.Generic.ICollection<string> value) {
            if (value == null)
                throw new ArgumentNullException(StringTable.GetString152());
            if (string.IsNullOrEmpty(parent))
                throw new ConfigurationException(StringTable.GetString153());

            string fqItem = (name == null) ? parent : parent + StringTable.GetString26() + name;
            if (fqItem.Contains(StringTable.GetString40()))
                throw new ArgumentException(StringTable.GetString154() + fqItem);

            {
                if (write) {
                    var pNode = GetOrCreateNode(fqItem);
                    pNode.InnerText = null;

                    int i = 0;
                    foreach (string item in value) {
                        var vItem = item;
                        this.TransferString(write, parent, name + StringTable.GetString155() + (i++).ToString(), ref vItem);
                    }
                    return true;
                } else {
                    var pNode = this.FindNode(fqItem);
                    if (pNode == null)
                        return false;

                    // The collection is cleared only after the list node is found. If the node is
                    // missing, the collection is left unchanged and false is returned.
                    value.Clear();
                    int i = 0;
                    {
                        string vItem = string.Empty;
                        // Unlike TransferList, reading probes indexes 0, 1, 2 and so on, stopping
                        // at the first failure. With items stored at 0, 1 and 3, only the first
                        // two are read.
                        while (this.TransferString(write, parent, name + StringTable.GetString155() + (i++).ToString(), ref vItem)) {
                            value.Add(vItem);
                        }
                    }
                    return true;
                }
            }
        }

        /// <summary>
        /// Retrieves an XmlNode from the root element.
        /// </summary>
        /// <returns>XmlNode</returns>
        private XmlNode FindNode(string requested) {
            // The path is evaluated as XPath relative to the root element; null means not found.
            return this.RootNode().SelectSingleNode(requested);
        }

        /// <summary>
        /// Retrieves an XmlNode from the root element.
        /// If the XmlNode does not exist, it will be created.
        /// </summary>
        /// <returns>XmlNode</returns>
        private XmlNode GetOrCreateNode(string requested) {
            // An existing node is returned as is. Otherwise the path is split on '/' and '\\', and
            // each segment is looked up under the previous node and created if absent. Example:
            // with an empty root, "Window/Main" creates Window, then Main inside it, and returns
            // Main.
            var node = this.RootNode().SelectSingleNode(requested);
            if (node != null)
                return node;
            else {
                var parts = requested.Split(XmlSettingsStore.PathSeparators());
                node = RootNode();
                foreach (var part in parts) {
                    var lnode = node.SelectSingleNode(part);
                    if (lnode == null) {
                        lnode = this.Document().CreateElement(part);
                        node.AppendChild(lnode);
                    }
                    node = lnode;
                }
                return node;
            }
        }

        protected static void AppendComment(XmlDocument doc, string comment) {
            XmlComment comment1 = doc.CreateComment(comment);
            // The comment is appended at document level. Save therefore adds all comments before
            // the root element so they come first in the file.
            doc.AppendChild(comment1);
        }

        private bool Transfer(bool write, string parent, string name, ISetting value) {
            // These checks run before the try block. So a null adapter, an empty parent or a
            // rejected path throws to the caller, while failures inside the try are reported and
            // return false.
            if (value == null)
                throw new ArgumentNullException(StringTable.GetString156());
            if (string.IsNullOrEmpty(parent))
                throw new ConfigurationException(StringTable.GetString153());

            // The path is parent alone when name is null, otherwise parent, the GetString26 string
            // and name. A path containing the GetString40 string is rejected.
            string fqItem = (name == null) ? parent : parent + StringTable.GetString26() + name;
            if (fqItem.Contains(StringTable.GetString40()))
                throw new ArgumentException(StringTable.GetString154() + fqItem);

            try {
                if (write) {
                    var pNode = GetOrCreateNode(fqItem);
                    string s = string.Empty;
                    // The adapter formats its value into s and reports whether it could. The node
                    // is created either way, but its text is replaced only on success.
                    bool blUnescape = value.Value(ref s);
                    if (blUnescape)
                        pNode.InnerText = s;
                    return blUnescape;
                } else {
                    // A missing node returns false without calling the adapter, which keeps its
                    // seeded value.
                    var pNode = this.FindNode(fqItem);
                    if (pNode == null)
                        return false;
                    else
                        return value.Value(pNode.InnerText);
                }
            } catch (Exception e) {
                ErrorReporter.Report(e);
                return false;
            }
        }

        public virtual void Load2(string fileName) {
            try {
                // The document is emptied first, so a missing file leaves no settings and a failed
                // load leaves an empty document. The error is reported and rethrown.
                this.Document().RemoveAll();
                if (File.Exists(fileName))
                    this.Document().Load(fileName);
            } catch (Exception e) {
                ErrorReporter.Report(e);
                throw;
            }
        }

        /// <summary>
        /// Save the document to a file.
        /// </summary>
        public virtual void Save(string fileName) {
            try {
                // Save builds a new document rather than writing the live one: header comments
                // first, then a fresh root holding a copy of the current root's inner XML. The
                // in-memory document never gets the header.
                var node1 = new XmlDocument();
                XmlSettingsStore.AppendComment(node1, StringTable.GetString40() + new string('*', 80) + StringTable.GetString40());
                XmlSettingsStore.AppendComment(node1, StringTable.GetString40() + Description() + StringTable.GetString157());
                XmlSettingsStore.AppendComment(node1, StringTable.GetString158() + AppHost.AssemblyCompany + StringTable.GetString40());
                XmlSettingsStore.AppendComment(node1, StringTable.GetString159() + AppHost.AssemblyProduct + StringTable.GetString40());
                XmlSettingsStore.AppendComment(node1, StringTable.GetString160() + AppHost.ExecutableFileName() + StringTable.GetString40());
                XmlSettingsStore.AppendComment(node1, StringTable.GetString161() + AppHost.ExecutableDirectory() + StringTable.GetString40());
                XmlSettingsStore.AppendComment(node1, StringTable.GetString162() + AppHost.AssemblyVersion + StringTable.GetString40());
                XmlSettingsStore.AppendComment(node1, StringTable.GetString163() + Path.GetFileName(fileName) + StringTable.GetString40());
                XmlSettingsStore.AppendComment(node1, StringTable.GetString164() + Path.GetDirectoryName(fileName) + StringTable.GetString40());
                XmlSettingsStore.AppendComment(node1, StringTable.GetString165() + DateFormatter.Format(System.DateTime.Now) + StringTable.GetString40());
                XmlSettingsStore.AppendComment(node1, StringTable.GetString40() + new string('*', 80) + StringTable.GetString40());
                var node2 = node1.CreateElement(StringTable.GetString12());
                // RootNode creates an empty root in the live document here if none existed yet.
                node2.InnerXml = this.RootNode().InnerXml;
                node1.AppendChild(node2);

                string path1 = Path.GetDirectoryName(fileName);
                // For a bare file name there is no directory part, so no folder is created and the
                // name is resolved against the current directory.
                if (!string.IsNullOrEmpty(path1))
                    Directory.CreateDirectory(path1);
                using (var writer = new XmlTextWriter(fileName, System.Text.Encoding.UTF8) {
                    Formatting = Formatting.Indented,
                    Namespaces = true
                }) {
                    node1.Save(writer);
                }
            } catch (Exception e) {
                ErrorReporter.Report(e);
                throw;
            }
        }

        /// <summary>
        /// A new array is returned on each call, so a caller's change to it cannot affect later
        /// calls.
        /// </summary>
        public static char[] PathSeparators() => new char[] { '/', '\\' };
        public static string SettingsTitle() => StringTable.GetString166();

        /// <summary>
        /// Gets the root element.
        /// </summary>
        protected XmlNode RootNode() {
            // The root is looked up by the GetString12 name at document level and appended when
            // absent. An XmlDocument allows only one document element, so this relies on a loaded
            // file using the same root name.
            var node = this.Document().SelectSingleNode(StringTable.GetString12());
            if (node != null) return node;
            node = this.Document().CreateElement(StringTable.GetString12());
            this.Document().AppendChild(node);
            return node;
        }

        /// <summary>
        /// Gets the XmlDocument.
        /// </summary>
        protected XmlDocument Document() => document;

        public string Description() => description;
        public void SetDescription(string value) => description = value;

        internal void ClearDocument() {
            // After this, RootNode creates a new empty root on the next access.
            this.Document().RemoveAll();
        }
    }
}
