namespace App.Controls
{
    using App.Strings;
    using System;

    internal static class VersionInfo2
    {
        internal const string Version = "6.03.041";

        internal static string GetVersionLabel()
        {
        string[] strArray = StringTable.GetString72().Split(new char[] { '.' });
        return (strArray[0] + StringTable.GetString73() + strArray[1]);
        }
    }
}
