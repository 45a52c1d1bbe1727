/*
 * A named, ordered list of Profile entries that can be read by index or looked up by name.
 */
using System.Collections.ObjectModel;
using System.Diagnostics;
using App.Editor;

namespace Allocation
{
    public class ProfileGroup
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly string groupName;
        public static ProfileGroup FromName(string name)
        {
            throw new System.NotImplementedException(StackTraces.GetCallerName());
        }

        public ProfileGroup(string name, params Profile[] items)
        {
            groupName = name;
            foreach (var item in items) Profiles().Add(item);
        }

        /// <summary>
        /// Name of this group
        /// </summary>
        public string Name() => groupName;
        public Collection<Profile> Profiles() => profiles;
        /// <summary>
        /// Return mix strategy by index
        /// </summary>
        /// <value>The <see cref="Profile"/>.</value>
        public Profile this[int index] => Profiles()[index];
        /// <summary>
        /// Linear search with ordinal string equality. With duplicate names the first one added
        /// wins, and no match gives null, which ChannelBase.ApplyProfile dereferences directly, so
        /// callers must pass an existing name.
        /// </summary>
        public Profile FindProfile(string name)
        {
            foreach (Profile t in Profiles())
            {
                if (name == t.Name()) return t;
            }
            // cannot find match one
            return null;
        }

        /// <summary>
        /// Although declared last, the field initializer runs before the constructor body, so the
        /// Profiles().Add calls there already see this collection.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly Collection<Profile> profiles = new Collection<Profile>();
    }
}
