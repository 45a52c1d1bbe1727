/*
 * Keeps calibration and limit values read from a serial device in static properties that the whole
 * app shares. LoadCalibration parses five text values from a device tag, records how many decimals
 * the first one had, then reads two counts from the device. LoadLimits fills three more values
 * from a device buffer. FormattedScale depends on DecimalPlaces, so it reflects the last
 * LoadCalibration that got past parsing. Both loaders report errors instead of throwing, and leave
 * values they had not yet reached unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using App.Strings;
using App.Editor;
using App.Controls;
using Instruments;

namespace App.Interop {
    public static class CalibrationDefaults {

        public static double Scale { get; private set; }

        public static string FormattedScale {
            get {
                // The table pattern takes DecimalPlaces as its argument, so a Scale read as "2.50"
                // is shown with two decimals.
                string format = string.Format(StringTable.GetString15(), DecimalPlaces);
                return NumberFormatter2.Format(Scale, format);
            }
        }

        public static double Zero { get; private set; }

        public static double Minimum { get; private set; }

        public static double Maximum { get; private set; }

        public static double Tolerance { get; private set; }

        public static uint Samples { get; private set; }

        public static uint Interval { get; private set; }

        public static bool HasInterval {
            get {
                return Interval != 0;
            }
        }

        public static double Alpha { get; private set; } = 0;

        public static double Beta { get; private set; } = 0;

        public static double Gamma { get; private set; } = 0;

        public static void LoadCalibration(SerialDevice device) {
            try {
                IReadOnlyList<string> texts = device.ReadTag(StringTable.GetString16(), 1).StringItems;
                List<double> values = new List<double>();
                foreach (string text in texts) {
                    NumberStyles style = NumberStyles.Float;
                    NumberFormatInfo provider = NumberFormatInfo.InvariantInfo;
                    double value;
                    // Parsing uses the invariant culture, so a dot is the decimal separator
                    // whatever the user's locale; one bad item aborts the load before any property
                    // changes.
                    if (double.TryParse(text, style, provider, out value))
                        values.Add(value);
                    else
                        throw new FormatException(StringTable.GetString17());
                }
                if (5 != values.Count)
                    throw new Exception(StringTable.GetString18());
                // The raw text of the first item is used instead of the parsed double, because the
                // double drops trailing zeros such as those in "2.50".
                UpdateDecimalPlaces(texts[0]);
                Scale = values[0];
                Zero = values[1];
                Maximum = values[2];
                Tolerance = values[3];
                Minimum = values[4];
                // If either of these device reads throws, the five values above stay updated while
                // Samples and Interval keep their old values.
                Samples = device.ReadStatus2();
                Interval = device.ReadDeviceId();
            } catch (Exception ex) {
                ErrorReporter.Report(ex);
            }
        }

        public static void LoadLimits(SerialDevice device) {
            try {
                IReadOnlyList<double> values = device.ReadBuffer();
                if (5 != values.Count)
                    throw new Exception(StringTable.GetString19());
                // Alpha, Beta and Gamma take the first, fourth and fifth of the five buffer items.
                Alpha = values[0];
                Beta = values[3];
                Gamma = values[4];
            } catch (Exception ex) {
                ErrorReporter.Report(ex);
            }
        }

        private static void UpdateDecimalPlaces(string text) {
            // For "12.340" the split gives two parts and DecimalPlaces becomes 3; text with no dot
            // or with more than one dot falls back to 3.
            string[] parts = text.Split('.');
            DecimalPlaces = 3;
            if (2 == parts.Length) DecimalPlaces = parts[1].Length;
        }

        public static ArgumentList DefaultOptions {
            get {
                // A new list is built on every read, so callers may add to it without affecting
                // later reads.
                ArgumentList result = SerialDevice.CreateDefaultSettings();
                result.Add(true);
                result.Add(true);
                result.Add(true);
                return result;
            }
        }

        public static int DecimalPlaces { get; private set; } = 3;
    }
}
