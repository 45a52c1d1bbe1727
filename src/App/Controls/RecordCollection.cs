/*
 * Holds the data tags a controller reports and builds a file name and an XML digest from them.
 * Load reads tag entries by index until the sentinel reply and parses a name, description and
 * offset from each. It then replaces the list with these sorted by name. The indexer and the named
 * accessors look tags up by exact name in that list and return null when absent. Digest writes a
 * header with the time, product and serial, appends each tag's encoded text in sorted order, and
 * formats the whole as indented XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Allocation;
using App.Interop;
using App.Strings;

namespace App.Controls
{
    public class RecordCollection
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly Controller connection;

        /// <summary>
        /// Created as a List behind a read-only interface; Load casts it back and refills it in
        /// place, so the reference never changes.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly System.Collections.Generic.IReadOnlyList<DataTag> entries = new System.Collections.Generic.List<DataTag>();

        internal RecordCollection(Controller controller)
        {
            connection = controller;
        }

        /// <summary>
        /// Each of these accessors is an indexer lookup, so it returns null until Load has read a
        /// tag with that name.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public DataTag PrimaryEntry() => this[StringTable.CachedText839()];

        [System.Runtime.CompilerServices.SpecialName]
        public DataTag SecondaryEntry() => this[StringTable.CachedText840()];

        [System.Runtime.CompilerServices.SpecialName]
        public DataTag TertiaryEntry() => this[StringTable.CachedText841()];

        [System.Runtime.CompilerServices.SpecialName]
        public DataTag QuaternaryEntry() => this[StringTable.CachedText842()];

        [System.Runtime.CompilerServices.SpecialName]
        public DataTag QuinaryEntry() => this[StringTable.CachedText843()];

        [System.Runtime.CompilerServices.SpecialName]
        public DataTag SenaryEntry() => this[StringTable.CachedText844()];

        [System.Runtime.CompilerServices.SpecialName]
        public Controller Connection() => connection;

        [System.Runtime.CompilerServices.SpecialName]
        public System.Collections.Generic.IReadOnlyList<DataTag> Entries() => entries;

        [System.Runtime.CompilerServices.SpecialName]
        public System.Collections.Generic.IReadOnlyList<string> EntryKeys() =>
            new List<string>(from tag in Entries() select tag.GetTagName());

        public DataTag this[string key]
        {
            get
            {
                // Returns the first tag whose name is equal by ordinal comparison, or null; a
                // later tag with the same name can't be reached.
                if (Entries().Any((DataTag tag) => tag.GetTagName() == key)) return Entries().First((DataTag tag) => tag.GetTagName() == key);

                return null;
            }
        }

        /// <summary>The device's main tag: the XML of its settings.</summary>
        public DataTag GetMainTag() => this[StringTable.MainTagName()];

        /// <summary>The device's status tag (XML).</summary>
        public DataTag GetStatusTag() => this[StringTable.StatusTagName()];

        /// <summary>The device's configuration tag (XML).</summary>
        public DataTag GetConfigTag() => this[StringTable.ConfigTagName()];

        /// <summary>Reads the list of tags again, so that nothing an earlier read left stays in it.</summary>
        public void ClearErrors() => Load();

        public bool HasEntry(string key)
        {
            return Entries().Any((DataTag tag) => tag.GetTagName() == key);
        }

        public void Load()
        {
            int index = 0;
            System.Collections.Generic.List<DataTag> loaded = new System.Collections.Generic.List<DataTag>();
            FramedMessage reply;
            System.Collections.Generic.IReadOnlyList<string> fields;
            string name, description;
            uint offset;
            DataTag tag;

            while (true)
            {
                // Same limit as the folder list: at most 100 tags load, because a tag at index 100
                // pushes the index to 101 and the guard throws.
                if (100 < index)
                    throw new Exception(StringTable.CachedText845());

                reply = Connection().ReadTag(string.Format(StringTable.CachedText846(), index), 1);
                if (StringTable.GetString819() == reply.Value2) break;

                fields = reply.StringItems;
                name = fields[0];
                description = fields[1];
                // uint.Parse throws on a non-numeric or negative offset, and Entries stays as it
                // was because the swap happens only after the loop.
                offset = uint.Parse(fields[2]);

                tag = new DataTag(Connection(), name, description, offset);
                loaded.Add(tag);

                index++;
            }

            List<DataTag> target = (List<DataTag>)Entries();
            target.Clear();
            // Sorted by tag name with the default culture-aware string comparer, so Digest follows
            // name order rather than the controller's index. OrderBy is stable, so equal names
            // keep their read order.
            target.AddRange(loaded.OrderBy((DataTag item) => item.GetTagName()));
        }

        [System.Runtime.CompilerServices.SpecialName]
        public string FileName()
        {
            string product = Connection().Identity().ProductName();
            string serial = Connection().Identity().SerialNumber();
            // Uses the current local time, so two calls a moment apart can give different names.
            string stamp = DateFormatter.FormatTimestamp(DateTime.Now);

            return product + StringTable.GetString135() + serial + StringTable.CachedText847() + stamp;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public string Digest()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            builder.Append(StringTable.CachedText848());
            // Each header value sits between an opening and a closing string from the table; the
            // full text is formatted only at the end.
            builder.Append(StringTable.CachedText849() + DateFormatter.FormatTimestamp(DateTime.Now) + StringTable.CachedText850());
            builder.Append(StringTable.CachedText851() + Connection().Identity().ProductName() + StringTable.CachedText852());
            builder.Append(StringTable.CachedText853() + Connection().Identity().SerialNumber() + StringTable.CachedText854());

            // Tags are appended in the sorted order set by Load; an empty list gives just the
            // header and closing text.
            foreach (DataTag tag in Entries())
                builder.Append(tag.GetEncodedText());

            builder.Append(StringTable.CachedText855());

            return XmlFormatter.FormatIndented(builder.ToString());
        }
    }
}
