using System;
using System.Diagnostics;
using System.Globalization;

namespace App.Interop
{
    /// <summary>A stopwatch that runs from the moment it is made; pages show how long a device call took.</summary>
    public class ElapsedTimer : Stopwatch
    {
        public ElapsedTimer()
        {
            Start();
        }
    }

    /// <summary>Durations as the status line shows them.</summary>
    public static class DurationText
    {
        public static string ToDisplayString(this TimeSpan span) => span.TotalSeconds.ToString("0.000' s'", CultureInfo.InvariantCulture);
    }
}
