/*
 * Turns the temperatures held by a TelemetryReader into a named MeasurementGroup without sending
 * any command; it only reads the reader's stored values. The group is created on the first load
 * and kept until ClearSeries. A suspended reader gets the stored group back unchanged.
 */
using App.Strings;
using System.Diagnostics;

namespace Allocation
{
    public class ThermalMeasurements
    {
        #region Properties

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly Instruments.TelemetryReader logger;

        private MeasurementGroup series;

        #endregion Properties

        #region Constructors

        internal ThermalMeasurements(Instruments.TelemetryReader owner)
        {
            logger = owner;
        }

        #endregion Constructors

        #region Methods

        public Instruments.TelemetryReader Logger() { return logger; }
        /// <summary>
        /// Returns a fresh group that is not stored when nothing is loaded; only LoadSeries keeps
        /// one.
        /// </summary>
        public MeasurementGroup Series() { return series ?? new MeasurementGroup(SeriesName()); }

        public string SeriesName()
        {
            var name = StringTable.CachedText1189() + Logger().Settings().Unit() + StringTable.GetString769() + Logger().ConnectionName();
            return name;
        }

        public void ClearSeries()
        {
            series = null;
        }

        #region Protocol

        public MeasurementGroup LoadSeries()
        {
            // Instantiate
            if (series == null)
            {
                series = new MeasurementGroup(SeriesName());
            }

            var reader = Logger();
            if (reader.IsSuspended())
            {
                return series;
            }

            // Each value comes from the reader's stored fields, so the series is only as current
            // as the reader's last update of those fields.
            var first = new Setting(StringTable.CachedText1190(), Logger().FirstTemperature(), StringTable.GetString604(), ReportFlags.None);
            var second = new Setting(StringTable.CachedText1191(), Logger().SecondTemperature(), StringTable.GetString602(), ReportFlags.None);
            // The second temperature is added twice, once as read and once offset by 273.15, so 25
            // also appears as 298.15.
            var secondKelvin = new Setting(StringTable.CachedText1192(), Logger().SecondTemperature() + 273.15, StringTable.CachedText1193(), ReportFlags.None);
            var third = new Setting(StringTable.CachedText1194(), Logger().ThirdTemperature(), StringTable.GetString602(), ReportFlags.None);
            var fourth = new Setting(StringTable.CachedText1195(), Logger().FourthTemperature(), StringTable.CachedText1196(), ReportFlags.None);
            series.AddOrReplace(first);
            series.AddOrReplace(second);
            series.AddOrReplace(secondKelvin);
            series.AddOrReplace(third);
            series.AddOrReplace(fourth);
            return series;
        }

        #endregion Protocol

        #endregion Methods
    }
}
