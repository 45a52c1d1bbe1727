/*
 * Builds and refreshes a named MeasurementGroup from a TemperatureController. It sends two queries
 * and turns their fixed-width digit replies into five scaled settings. LoadSeries creates the
 * group on first use and keeps it until ClearSeries drops it. While the controller is suspended,
 * the stored group is returned without a query, so it keeps its last values.
 */
using App.Strings;
using System.Diagnostics;

namespace Allocation
{
    public class ControllerMeasurements
    {
        #region Properties

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly Instruments.TemperatureController instrument;

        private MeasurementGroup series;

        #endregion Properties

        internal ControllerMeasurements(Instruments.TemperatureController owner)
        {
            instrument = owner;
        }

        #region Methods

        public Instruments.TemperatureController Instrument() { return instrument; }
        /// <summary>
        /// When nothing is loaded, this returns a new empty group that is not stored, so changes to
        /// it are lost; only LoadSeries keeps a group.
        /// </summary>
        public MeasurementGroup Series() { return series ?? new MeasurementGroup(SeriesName()); }

        public string SeriesName()
        {
            var name = StringTable.CachedText1179() + Instrument().Settings().Unit() + StringTable.GetString769() + Instrument().ConnectionName();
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

            var controller = Instrument();
            if (controller.IsSuspended())
            {
                return series;
            }

            var command = StringTable.CachedText1180();
            var reply = string.Empty;
            controller.Query(command, out reply);
            // The reply must hold at least eight digits in two four-digit fields. For "12340500",
            // rawFirst 1234 gives 12.34 and rawSecond 500 gives 0.5, so the ratio is 24.68. A zero
            // second field leaves the ratio at 0 instead of dividing by zero.
            var rawFirst = int.Parse(reply.Substring(0, 4));
            var rawSecond = int.Parse(reply.Substring(4, 4));
            var first = rawFirst / 100d;
            var second = rawSecond / 1000d;
            var ratio = 0d;
            if (rawSecond != 0)
                ratio = first / second;

            var firstSetting = new Setting(StringTable.CachedText1181(), first, StringTable.CachedText1182(), ReportFlags.None);
            var secondSetting = new Setting(StringTable.CachedText1183(), second, StringTable.CachedText1067(), ReportFlags.None);
            var ratioSetting = new Setting(StringTable.CachedText1184(), ratio, StringTable.CachedText1185(), ReportFlags.None);
            var limitCommand = StringTable.CachedText1186();
            var limitReply = string.Empty;
            controller.Query(limitCommand, out limitReply);
            // The second reply holds two three-digit fields, so "123045" gives 12.3 and 0.45. A
            // reply that is too short or not numeric makes the parse throw.
            var rawThird = int.Parse(limitReply.Substring(0, 3));
            var rawFourth = int.Parse(limitReply.Substring(3, 3));
            var third = rawThird / 10d;
            var fourth = rawFourth / 100d;
            var thirdSetting = new Setting(StringTable.CachedText1187(), third, StringTable.CachedText1182(), ReportFlags.None);
            var fourthSetting = new Setting(StringTable.CachedText1188(), fourth, StringTable.CachedText1067(), ReportFlags.None);
            // Settings are added in this order: the limit reply's first field, first, the limit
            // reply's second field, second, then ratio.
            series.AddOrReplace(thirdSetting);
            series.AddOrReplace(firstSetting);
            series.AddOrReplace(fourthSetting);
            series.AddOrReplace(secondSetting);
            series.AddOrReplace(ratioSetting);
            return series;
        }

        #endregion Methods
    }
}
