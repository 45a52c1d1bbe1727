/*
 * Holds a version constant and builds a short version from the first two dot-separated parts of a
 * table string, joined by another table string.
 */
namespace Configuration
{
    internal static class VersionInfo
    {
        internal const string Version = "6.03.041";

        #region " *Compatability Version Check Function"

        internal static string GetShortVersion()
        {
            var parts = App.Strings.StringTable.GetString72().Split('.');
            string shortVersion = parts[0] + App.Strings.StringTable.GetString73() + parts[1];
            return shortVersion;
        }

        #endregion

    }
}
