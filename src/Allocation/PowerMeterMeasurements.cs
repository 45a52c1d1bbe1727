/*
 * Refreshes a named MeasurementGroup from a PowerMeter using one query whose comma-separated reply
 * yields three settings. The group is created on the first load and kept until ClearSeries. When
 * the meter is suspended, the stored group is returned unchanged and no query is sent.
 */
using App.Strings;
using System;
using System.Diagnostics;
using System.Globalization;

namespace Allocation
{
    public class PowerMeterMeasurements
    {
        #region Properties

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly Instruments.PowerMeter instrument;

        private MeasurementGroup series;

        #endregion Properties

        internal PowerMeterMeasurements(Instruments.PowerMeter owner)
        {
            instrument = owner;
        }

        #region Methods

        public Instruments.PowerMeter Instrument() { return instrument; }
        public MeasurementGroup Series() { return series ?? new MeasurementGroup(SeriesName()); }

        public string SeriesName()
        {
            // The name includes Settings().Unit(), which PowerMeter.Reconnect sets from the
            // meter's serial reply, so a name built before reconnecting may differ from one built
            // after.
            var name = StringTable.CachedText1156() + Instrument().Settings().Unit() + StringTable.GetString769() + Instrument().ConnectionName();
            return name;
        }

        public void ClearSeries()
        {
            series = null;
        }

        public MeasurementGroup LoadSeries()
        {
            if (series == null)
            {
                series = new MeasurementGroup(SeriesName());
            }

            var meter = Instrument();
            if (meter.IsSuspended())
            {
                return series;
            }

            var command = StringTable.CachedText1157();
            var reply = string.Empty;
            // QueryWithRetry makes up to four attempts before the last failure propagates.
            Instrument().QueryWithRetry(command, out reply);
            // At least three fields are needed, parsed with the invariant culture so the decimal
            // point is always '.'. For example, "1.5, 2.25,3" gives 1.5, 2.25 and 3 after
            // trimming, and fewer fields throw IndexOutOfRangeException.
            var parts = reply.Split(',');
            var format = NumberFormatInfo.InvariantInfo;
            var first = double.Parse(parts[0].Trim(), format);
            var second = double.Parse(parts[1].Trim(), format);
            var third = double.Parse(parts[2].Trim(), format);
            var firstSetting = new Setting(StringTable.CachedText1158(), first, StringTable.CachedText1159(), ReportFlags.None);
            var secondSetting = new Setting(StringTable.CachedText1160(), second, StringTable.GetString602(), ReportFlags.None);
            var thirdSetting = new Setting(StringTable.CachedText1161(), third, StringTable.CachedText1162(), ReportFlags.None);
            series.AddOrReplace(firstSetting);
            series.AddOrReplace(secondSetting);
            series.AddOrReplace(thirdSetting);
            return series;
        }

        #endregion Methods
    }
}
