/*
 * Keeps a list of mailbox folders read from a controller and turns their settings into a merged
 * row store. Load asks for folder entries by index until the sentinel reply comes back. It
 * refreshes each new folder and then swaps the result into the shared list. BuildStore walks that
 * list and reads each folder's settings by position. It sees only the folders present after the
 * last Load, so Load must run first. The store object is created on the first BuildStore call and
 * the same instance is reused afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Allocation;
using App.Strings;

namespace App.Controls
{
    public class ItemCollection
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly Controller connection;

        /// <summary>
        /// Created lazily by the first BuildStore call and kept afterwards, so later calls add
        /// their groups to this same instance rather than to a new one.
        /// </summary>
        private Instruments.MergingRowCollection store;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly IReadOnlyList<MailboxFolder> items = new List<MailboxFolder>();

        internal ItemCollection(Controller controller)
        {
            connection = controller;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public Controller Connection() => connection;

        [System.Runtime.CompilerServices.SpecialName]
        public System.Collections.Generic.IReadOnlyList<MailboxFolder> Items() => items;

        [System.Runtime.CompilerServices.SpecialName]
        public System.Collections.Generic.IReadOnlyList<string> ItemNames() => new List<string>(from item in Items() select item.FolderName());

        public MailboxFolder this[string name]
        {
            get
            {
                // Returns the first folder whose name is equal by ordinal string comparison, or
                // null when none matches; a later folder with a duplicate name can't be reached
                // here.
                if (Items().Any((MailboxFolder item) => item.FolderName() == name)) return Items().First((MailboxFolder item) => item.FolderName() == name);

                return null;
            }
        }

        public bool ContainsName(string name)
        {
            return Items().Any((MailboxFolder item) => item.FolderName() == name);
        }

        public void Load()
        {
            int index = 0;
            List<MailboxFolder> loaded = new List<MailboxFolder>();
            FramedMessage reply;
            System.Collections.Generic.IReadOnlyList<string> fields;
            string name;
            MailboxFolder folder;

            // Requests indexes 0, 1, 2 and so on. At most 100 folders can load: with folders at 0
            // to 99 the sentinel arrives at index 100, but a folder at index 100 pushes the index
            // to 101 and the guard throws.
            while (true)
            {
                if (100 < index)
                    throw new Exception(StringTable.CachedText836());

                reply = Connection().ReadTag(string.Format(StringTable.CachedText837(), index), 1);
                if (StringTable.GetString819() == reply.Value2) break;

                fields = reply.StringItems;
                name = fields[0];
                folder = new MailboxFolder(Connection(), name);
                // Refresh runs before the folder is kept, so an exception from it leaves Load with
                // Items() unchanged, because the swap below happens only after the loop.
                folder.Refresh();
                loaded.Add(folder);
                index++;
            }

            // Clear and AddRange on the same list object keep the reference that Items() hands
            // out.
            List<MailboxFolder> target = (List<MailboxFolder>)Items();
            target.Clear();
            target.AddRange(loaded);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public string Path() =>
            Connection().Identity().ProductName() + StringTable.CachedText838() + Connection().Identity().SerialNumber();

        public Configuration.RowCollection BuildStore()
        {
            if (store is null)
            {
                store = new Instruments.MergingRowCollection();
            }

            foreach (MailboxFolder folder in Items())
            {
                MeasurementGroup group = new MeasurementGroup(folder.FolderName());

                group.Group = Path();

                // Reads settings at positions 0 to 199 for each folder. Unlike Load, reaching the
                // limit ends quietly instead of throwing. Each reply that isn't the sentinel is
                // parsed and passed to AddOrReplace.
                for (int position = 0; position < 200; position++)
                {
                    FramedMessage reply = Connection().ReadTag(string.Format(StringTable.CachedText832(), folder.FolderName(), position), 3);
                    if (StringTable.GetString819() == reply.Value2) break;

                    Setting setting = Setting.Parse(reply.Value2);
                    group.AddOrReplace(setting);
                }

                store.Add2(group);
            }

            return store;
        }
    }
}
