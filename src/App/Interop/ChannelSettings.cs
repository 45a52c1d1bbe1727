using System;
using System.Globalization;

namespace App.Interop
{
    /// <summary>How a serial device's display shows its channel.</summary>
    public enum DisplayMode
    {
        Standard, Alphanumeric, Numeric
    }

    /// <summary>The channel of a serial device: its display mode, label (its ID), scale and whether it is on.</summary>
    public class ChannelSettings
    {
        public ChannelSettings(DisplayMode mode, string label, double level, bool enabled)
        {
            Mode = mode;
            Label = label;
            Level = level;
            Enabled = enabled;
        }

        public DisplayMode Mode { get; set; }

        public string Label { get; set; }

        public double Level { get; set; }

        public bool Enabled { get; set; }

        public bool IsSameAs(ChannelSettings other) => Mode == other.Mode && Label == other.Label && Level == other.Level && Enabled == other.Enabled;
    }

    /// <summary>
    /// The text of channel settings as the device's label tag and the settings file hold it: mode, scale, on or off, then
    /// the label, separated by ';' (the label comes last, so it may hold any character).
    /// </summary>
    public static class ChannelSettingsText
    {
        public static string FormatSettings(ChannelSettings settings) => string.Join(";", ModeConverter.ToModeName(settings.Mode),
            settings.Level.ToString("R", CultureInfo.InvariantCulture), BoolFormatter.Format(settings.Enabled), settings.Label);

        public static void ParseSettings(ChannelSettings settings, string text)
        {
            string[] parts = text.Split(new[] { ';' }, 4);
            if (parts.Length != 4) throw new FormatException("'" + text + "' is not a channel's settings (mode;scale;on;label)");
            settings.Mode = (DisplayMode)Enum.Parse(typeof(DisplayMode), parts[0], true);
            settings.Level = double.Parse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture);
            settings.Enabled = BoolFormatter.Parse(parts[2]);
            settings.Label = parts[3];
        }
    }

    /// <summary>The names of display modes.</summary>
    public static class ModeConverter
    {
        public static string ToModeName(DisplayMode mode) => mode.ToString().ToLowerInvariant();
    }

    /// <summary>Version texts.</summary>
    public static class VersionFormatter
    {
        public static string Format(Version version) => version.ToString();
    }

    /// <summary>Number ranges.</summary>
    public static class MathUtil
    {
        public static bool IsInRange(double value, double low, double high) => low <= value && value <= high;

        public static int Clamp(int value, int low, int high) => Math.Min(Math.Max(value, low), high);

        public static double Clamp(double value, double low, double high) => Math.Min(Math.Max(value, low), high);

        /// <summary>The value, or the replacement where the value equals the one to replace.</summary>
        public static double ReplaceValue(double value, double replaced, double replacement) => value == replaced ? replacement : value;
    }
}
