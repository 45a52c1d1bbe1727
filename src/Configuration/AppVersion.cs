/*
 * Holds a fixed version constant and builds a short version by splitting a StringTable value on
 * dots and joining its first two parts with another StringTable value.
 */
using System;
using App.Strings;

namespace Configuration
{
    internal static class AppVersion
    {
        #region Fields (1)

        internal const string Version = "6.03.041";

        #endregion Fields

        #region Properties (1)

        internal static string GetShortVersion
        {
            get
            {
                string[] parts = StringTable.GetString72().Split(new[] { '.' });
                string shortVersion = parts[0] + StringTable.GetString73() + parts[1];
                return shortVersion;
            }
        }

        #endregion Properties
    }
}
