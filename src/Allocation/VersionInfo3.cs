/*
 * Joins the first two dot-separated parts of a string table entry with another entry; an entry
 * without a dot throws IndexOutOfRangeException.
 */
using App.Strings;

namespace Allocation
{
    internal static class VersionInfo3
    {
        internal const string VersionString = "6.03.041";

        internal static string GetShortVersion
        {
            get
            {
                string[] parts = StringTable.GetString72().Split(new char[] { '.' });
                string shortVersion = string.Concat(parts[0], StringTable.GetString73(), parts[1]);
                return shortVersion;
            }
        }
    }
}
