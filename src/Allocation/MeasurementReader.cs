using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using App.Strings;
using Instruments;

namespace Allocation
{
    /// <summary>
    /// Reads the measured values of an <see cref="InstrumentClient"/>
    /// </summary>
    [SuppressMessage("ReSharper", "ConvertToAutoPropertyWithPrivateSetter")]
    public class MeasurementReader
    {
        /// <summary>
        ///     The instrument.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly InstrumentClient instrument;

        /// <summary>
        ///     The last record.
        /// </summary>
        private MeasurementGroup record;

        internal MeasurementReader(InstrumentClient instrument)
        {
            this.instrument = instrument;
        }

        /// <summary>
        ///     Gets the instrument.
        /// </summary>
        public InstrumentClient Instrument => this.instrument;

        /// <summary>
        ///     Gets the last record or an empty one.
        /// </summary>
        public MeasurementGroup Record => this.record != null ? this.record : new MeasurementGroup(this.RecordKey);

        /// <summary>
        ///     Gets the key of the record.
        /// </summary>
        public string RecordKey => StringTable.CachedText1152() + this.Instrument.Settings().Unit() + StringTable.GetString769() + this.Instrument.ConnectionName();

        /// <summary>
        ///     Forgets the last record.
        /// </summary>
        public void ClearRecord() => this.record = null;

        /// <summary>
        ///     Reads the measured values into the record.
        /// </summary>
        public MeasurementGroup ReadMeasurements()
        {
            if (this.record == null)
            {
                this.record = new MeasurementGroup(this.RecordKey);
            }
            double first = 20d;
            double second = 20d;
            string command, response;
            string[] parts;
            if (!this.Instrument.IsSuspended())
            {
                command = StringTable.CachedText1153();
                response = string.Empty;
                this.Instrument.SendQuery(command, out response);
                parts = response.Split(new char[] { ' ' });
                first = double.Parse(parts[0], NumberFormatInfo.InvariantInfo);
                second = double.Parse(parts[1], NumberFormatInfo.InvariantInfo);
            }
            Setting firstSetting = new Setting(StringTable.CachedText1154(), first, ReportFlags.None);
            Setting secondSetting = new Setting(StringTable.CachedText1155(), second, ReportFlags.None);
            this.record.AddOrReplace(firstSetting);
            this.record.AddOrReplace(secondSetting);
            return this.record;
        }
    }
}
