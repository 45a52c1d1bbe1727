// STAND-IN, part of the device stand-in (Device.cs): the device also plays the serial meter that the program's
// SerialDevice (ConfigurableReport.cs) talks to. "readings" gives its live value (a slow sine around 50), the zero that
// "calibrate" took, the highest value, the accuracy and the lowest value since "calibrate" or "clear"; "count" (hex)
// counts the readings since "calibrate"; "state" (hex) is 0 while the meter has no fault; "arm" arms it ("armed") and
// "trigger" makes the target "extent" its active "range". Its settings ("header", "span", "logging", "label"), its
// "limits" and "state" are plain tags that a write changes.
using System;
using System.Globalization;
using System.Linq;
using App.Strings;

namespace DeviceStandIn
{
    public sealed partial class Device
    {
        private bool serialLoaded;
        private double zero, highest, lowest;
        private long count;

        private static double Signal() => 50 + 10 * Math.Sin(DateTime.Now.TimeOfDay.TotalSeconds * Math.PI / 30);

        /// <summary>The meter's answer to one of its own readings or commands, or null for any other request.</summary>
        private string AnswerSerial(string key, string value)
        {
            lock (tags)
            {
                if (!serialLoaded) LoadSerial();
                if (value.Length != 0) return null;
                if (key == StringTable.GetString16())
                {
                    double now = Signal();
                    count++;
                    highest = Math.Max(highest, now);
                    lowest = Math.Min(lowest, now);
                    return string.Join(";", new[] { now, zero, highest, 0.05, lowest }.Select(v => v.ToString("F3", CultureInfo.InvariantCulture)));
                }
                if (key == StringTable.nny()) return count.ToString("X");
                if (key == StringTable.nnu())
                {
                    zero = highest = lowest = Signal();
                    count = 0;
                    Set("armed", "false");
                }
                else if (key == StringTable.nob())
                {
                    highest = lowest = Signal();
                    count = 0;
                }
                else if (key == StringTable.nnv())
                    Set("armed", "true");
                else if (key == StringTable.nnw())
                    Set(StringTable.nnm(), Get(StringTable.noc()));
                else
                    return null;
                return "ok";
            }
        }

        private void LoadSerial()
        {
            serialLoaded = true;
            zero = highest = lowest = Signal();
            Set(StringTable.nnz(), "0");
            Set(StringTable.noa(), "1.5;0;0;2.5;3.5");
            Set(StringTable.noc(), "0;100;0;100");
            Set(StringTable.nnm(), "0;100;0;100");
            Set(StringTable.noi(), "RS232;norm;10;115200;false");
            Set(StringTable.nng(), "0;100");
            Set(StringTable.nol(), "false");
            Set(StringTable.non(), "standard;1;true;CH1");
            Set("armed", "false");
        }
    }
}
