/*
 * Accumulates call counters and response-time figures for one named source and turns them into
 * report groups. Callers set the outcome counters, Total2 and Attempts2 directly and assign each
 * response time to Last2, whose setter also updates the slowest and fastest values and a running
 * sum. ProcessedCount, SuccessPercent, Average and Throughput are recomputed on every read from
 * that state, and ToReport and ToSummaryReport snapshot them into labelled settings. Reset zeroes
 * counters and timings but leaves the label, source and first/last seen times alone.
 */
using System;
using System.Diagnostics;
using App.Strings;

namespace App.Controls {
    /// <summary>
    /// Every counter has a public setter and nothing ties them together, so for example
    /// ProcessedCount can exceed Total2 and push SuccessPercent above 100.
    /// </summary>
    public class CallStatistics {

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly DeviceDescriptor source; // Can stay null (i.e. optional)
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string label; // Name
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long total = 0;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long attempts = 0; // Total timing reports
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long okCount = 0;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long errorCount = 0;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long skippedCount = 0;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long cancelledCount = 0;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime firstSeen = DateTime.MinValue;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime lastSeen = DateTime.MinValue;
        /// <summary>
        /// Running total of every value assigned to Last2 since the last Reset; Average divides it
        /// by Attempts2.
        /// </summary>
        private double sum = 0;
        private double last = 0;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double slowest = 0; // Max response time
        /// <summary>
        /// Starts at 1000 so the first sample below 1000 replaces it; samples of 1000 or more never
        /// lower it, so with only such samples Fastest2 stays 1000.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double fastest = 1000; // Min response time

        // Constructors
        public CallStatistics(string label) { Label2 = label; Reset(); }
        /// <summary>
        /// Source2 returns the field, so it must be assigned before GetName is called on it;
        /// GetName on a null descriptor throws NullReferenceException, so only the label
        /// constructor leaves the source null.
        /// </summary>
        public CallStatistics(DeviceDescriptor source) { this.source = source; Label2 = Source2.GetName(); Reset(); }

        // Getters/Setters
        public DeviceDescriptor Source2 {
            get { return source; }
        }
        public string Label2 {
            get { return label; }
            private set { label = value; }
        }
        public long Total2 {
            get { return total; }
            set { total = value; }
        }
        public long Attempts2 {
            get { return attempts; }
            set { attempts = value; }
        }
        public long ProcessedCount {
            // Sum of the four outcome counters, independent of Attempts2 and Total2.
            get { return OkCount2 + ErrorCount2 + SkippedCount2 + CancelledCount2; }
        }
        public long OkCount2 {
            get { return okCount; }
            set { okCount = value; }
        }
        public long ErrorCount2 {
            get { return errorCount; }
            set { errorCount = value; }
        }
        public long SkippedCount2 {
            get { return skippedCount; }
            set { skippedCount = value; }
        }
        public long CancelledCount2 {
            get { return cancelledCount; }
            set { cancelledCount = value; }
        }
        public double SuccessPercent {
            // Share of Total2 that reached any outcome, not only success: Total2 200 with 150
            // processed gives 75; a zero Total2 returns 0 instead of dividing by zero.
            get { return 0 == Total2 ? 0 : (double)ProcessedCount / (double)Total2 * 100; }
        }
        public DateTime FirstSeen2 {
            get { return firstSeen; }
            set { firstSeen = value; }
        }
        public DateTime LastSeen2 {
            get { return lastSeen; }
            set { lastSeen = value; }
        }
        public double Last2 {
            get { return last; }
            // Each assignment counts as a new sample that updates the extremes and adds to sum,
            // but Attempts2 is not raised here, so callers must increment it themselves for
            // Average to be right; assigning the same value twice adds it twice.
            set { last = value; if (last > Slowest2) Slowest2 = value; if (last < Fastest2) Fastest2 = value; sum += value; }
        }
        public double Slowest2 {
            get { return slowest; }
            private set { slowest = value; }
        }
        public double Fastest2 {
            get { return fastest; }
            private set { fastest = value; }
        }
        /// <summary>
        /// Divides Last2 by 1000, so 2500 gives 2.5.
        /// </summary>
        public double ElapsedSeconds() => Last2 / 1000;
        public double Average {
            // Mean of all samples: sum 900 over 3 attempts gives 300; no attempts gives 0.
            get { return 0 == Attempts2 ? 0 : sum / Attempts2; }
        }
        public double Throughput {
            // 1000 over Average, so an Average of 250 gives 4; an Average below double.Epsilon,
            // including zero, returns 0 rather than dividing.
            get { return double.Epsilon > Average ? 0 : 1000 / Average; }
        }

        // Functions
        public void Reset() {
            // Order matters: sum is cleared before Last2 is assigned, because the Last2 setter
            // adds to sum and may lower Fastest2 to 0; Fastest2 and Slowest2 are set afterwards to
            // undo those side effects.
            Total2 = 0; Attempts2 = 0; OkCount2 = 0; ErrorCount2 = 0; SkippedCount2 = 0; CancelledCount2 = 0; sum = 0; Last2 = 0; Fastest2 = 1000; Slowest2 = 0;
        } // Initialize all stats
        public void SetLabel(string label) {
 Label2 = label; }
        public string Description {
            // Label plus a fixed StringTable suffix; both reports use it as the group title.
            get { return Label2 + StringTable.GetString726(); }
        }

        // Statistics
        public Allocation.MeasurementGroup ToReport {
            get {
                // Thirteen settings, each with a StringTable name, the current value and a unit
                // string: counts and throughput share one unit, the four timing values another,
                // and SuccessPercent its own. Values are read at access time, so each read is a
                // fresh snapshot.
                Allocation.Setting totalSetting = new Allocation.Setting(StringTable.GetString727(), Total2, StringTable.GetString67(), Allocation.ReportFlags.None), attemptsSetting = new Allocation.Setting(StringTable.GetString728(), Attempts2, StringTable.GetString67(), Allocation.ReportFlags.None), processedSetting = new Allocation.Setting(StringTable.GetString729(), ProcessedCount, StringTable.GetString67(), Allocation.ReportFlags.None), successSetting = new Allocation.Setting(StringTable.GetString730(), SuccessPercent, StringTable.GetString606(), Allocation.ReportFlags.None), okSetting = new Allocation.Setting(StringTable.GetString731(), OkCount2, StringTable.GetString67(), Allocation.ReportFlags.None), errorSetting = new Allocation.Setting(StringTable.GetString732(), ErrorCount2, StringTable.GetString67(), Allocation.ReportFlags.None), skippedSetting = new Allocation.Setting(StringTable.GetString733(), SkippedCount2, StringTable.GetString67(), Allocation.ReportFlags.None), cancelledSetting = new Allocation.Setting(StringTable.GetString734(), CancelledCount2, StringTable.GetString67(), Allocation.ReportFlags.None), lastSetting = new Allocation.Setting(StringTable.GetString735(), Last2, StringTable.GetString736(), Allocation.ReportFlags.None), fastestSetting = new Allocation.Setting(StringTable.GetString737(), Fastest2, StringTable.GetString736(), Allocation.ReportFlags.None), slowestSetting = new Allocation.Setting(StringTable.GetString738(), Slowest2, StringTable.GetString736(), Allocation.ReportFlags.None), averageSetting = new Allocation.Setting(StringTable.GetString739(), Average, StringTable.GetString736(), Allocation.ReportFlags.None), throughputSetting = new Allocation.Setting(StringTable.GetString740(), Throughput, StringTable.GetString67(), Allocation.ReportFlags.None);
                return new Allocation.MeasurementGroup(Description, new Allocation.Setting[] { totalSetting, attemptsSetting, processedSetting, successSetting, okSetting, errorSetting, skippedSetting, cancelledSetting, lastSetting, fastestSetting, slowestSetting, averageSetting, throughputSetting });
            }
        }
        public Allocation.MeasurementGroup ToSummaryReport {
            get {
 // Keeps only attempts, processed count and the three timing figures; processed uses a different
 // name string than in ToReport.
 Allocation.Setting attemptsSetting = new Allocation.Setting(StringTable.GetString728(), Attempts2, StringTable.GetString67(), Allocation.ReportFlags.None), processedSetting = new Allocation.Setting(StringTable.GetString741(), ProcessedCount, StringTable.GetString67(), Allocation.ReportFlags.None), fastestSetting = new Allocation.Setting(StringTable.GetString737(), Fastest2, StringTable.GetString736(), Allocation.ReportFlags.None), slowestSetting = new Allocation.Setting(StringTable.GetString738(), Slowest2, StringTable.GetString736(), Allocation.ReportFlags.None), averageSetting = new Allocation.Setting(StringTable.GetString739(), Average, StringTable.GetString736(), Allocation.ReportFlags.None);
 return new Allocation.MeasurementGroup(Description, new Allocation.Setting[] { attemptsSetting, processedSetting, fastestSetting, slowestSetting, averageSetting }); }
        }

    }
}
