/*
 * Builds a status report in which each row carries a validity flag, and keeps track in allValid of
 * whether every row added was valid. The constructor sets the flag to true. AppendStatusRecord and
 * AppendStatusValues each AND their row's result into it, and ShowStatus writes a verdict from it,
 * so ShowStatus should come after the last append. AppendTotalRow adds an elapsed-seconds column
 * measured from the inherited StartTime.
 */
namespace App.Reports {
    [System.ComponentModel.ToolboxItem(false)]
    public class StatusChartComponent: Views.ReportBase {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool allValid;

        public StatusChartComponent(System.ComponentModel.IContainer container, string filePath):base(container, filePath, Controls.LocalizedResources.GetResourceBytes18()) {
            this.Title(Strings.StringTable.ous());
            Subtitle(Strings.StringTable.oyp());
            this.AllValid(true);
        }
        [System.Runtime.CompilerServices.SpecialName]
        public bool AllValid() {
            return allValid;
        }
        /// <summary>
        /// Private, so only this class's constructor and append methods change the flag.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        private void AllValid(bool value) {
            allValid = value;
        }
        /// <summary>
        /// The path is the logs folder, a subfolder named after the product name, then
        /// GetString589, the instrument serial, FileNameJoiner, the channel serial, oyq, the
        /// current timestamp and otd.
        /// </summary>
        public static string BuildLogPath(Shell.Instrument instrument) {
            string folder = System.IO.Path.Combine(Interop.AppHost.LogsFolder(), instrument.Identity().ProductName());
            string timestamp = Interop.DateFormatter.FormatTimestamp(System.DateTime.Now);
            string fileName = Strings.StringTable.GetString589() + instrument.Identity().SerialNumber() + Strings.StringTable.FileNameJoiner() + instrument.GetChannel().Identity().SerialNumber() + Strings.StringTable.oyq() + timestamp + Strings.StringTable.otd();
            return System.IO.Path.Combine(folder, fileName);
        }
        /// <summary>
        /// The first call while StartTime is MinValue starts the clock and records 0. The int cast
        /// drops fractions, so 12.7 s records 12.
        /// </summary>
        public override void AppendTotalRow(Allocation.MeasurementGroup values) {
            if(System.DateTime.MinValue == StartTime)
                StartTime = System.DateTime.Now;
            System.TimeSpan elapsed = (System.DateTime.Now - StartTime);
            Allocation.MeasurementGroup line = new Allocation.MeasurementGroup(Strings.StringTable.nmy());
            line.AddOrReplace(new Allocation.Setting(Strings.StringTable.CachedText973(), (int)elapsed.TotalSeconds, Strings.StringTable.SecondsUnit(), Allocation.ReportFlags.None));
            line.AddRange(values);
            base.AppendTotalRow(line);
        }
        /// <summary>
        /// Same as AppendStatusValues, except it puts GetString67 in the oyu and oyv columns
        /// instead of the status setting's low and high values.
        /// </summary>
        public void AppendStatusRecord(double first,double second,Allocation.MeasurementGroup values) {
            Allocation.MeasurementGroup line = new Allocation.MeasurementGroup(Strings.StringTable.nmy());
            line.AddOrReplace(new Allocation.Setting(Strings.StringTable.oyr(), first, Strings.StringTable.GetString598(), Allocation.ReportFlags.None));
            line.AddOrReplace(new Allocation.Setting(Strings.StringTable.oys(), second, Strings.StringTable.GetString604(), Allocation.ReportFlags.None));
            // Enumerable.First throws InvalidOperationException when no setting in values matches
            // the oyt prefix, so callers must include one.
            Allocation.Setting status = System.Linq.Enumerable.First<Allocation.Setting>(values.FilterByPrefix(Strings.StringTable.oyt()));
            line.AddOrReplace(new Allocation.Setting(Strings.StringTable.oyu(), Strings.StringTable.GetString67(), Strings.StringTable.GetString598(), Allocation.ReportFlags.None));
            line.AddOrReplace(new Allocation.Setting(Strings.StringTable.oyv(), Strings.StringTable.GetString67(), Strings.StringTable.GetString598(), Allocation.ReportFlags.None));
            // HasNoMode on the oyt setting decides whether the row is valid. The result goes into
            // the oyw column and is ANDed into allValid.
            bool valid = status.HasNoMode();
            this.AllValid(this.AllValid() & valid);
            line.AddOrReplace(new Allocation.Setting(Strings.StringTable.oyw(), valid, Allocation.ReportFlags.None));
            line.AddRange(values);
            base.AppendRow(line);
        }
        /// <summary>
        /// Writes the oyt setting's low and high values as doubles in the oyu and oyv columns, then
        /// records validity the same way as AppendStatusRecord.
        /// </summary>
        public void AppendStatusValues(double first,double second,Allocation.MeasurementGroup values) {
            Allocation.MeasurementGroup line = new Allocation.MeasurementGroup(Strings.StringTable.nmy());
            line.AddOrReplace(new Allocation.Setting(Strings.StringTable.oyr(), first, Strings.StringTable.GetString598(), Allocation.ReportFlags.None));
            line.AddOrReplace(new Allocation.Setting(Strings.StringTable.oys(), second, Strings.StringTable.GetString604(), Allocation.ReportFlags.None));
            Allocation.Setting status = System.Linq.Enumerable.First<Allocation.Setting>(values.FilterByPrefix(Strings.StringTable.oyt()));
            line.AddOrReplace(new Allocation.Setting(Strings.StringTable.oyu(), status.LowAsDouble(), Strings.StringTable.GetString598(), Allocation.ReportFlags.None));
            line.AddOrReplace(new Allocation.Setting(Strings.StringTable.oyv(), status.HighAsDouble(), Strings.StringTable.GetString598(), Allocation.ReportFlags.None));
            bool valid = status.HasNoMode();
            this.AllValid(this.AllValid() & valid);
            line.AddOrReplace(new Allocation.Setting(Strings.StringTable.oyw(), valid, Allocation.ReportFlags.None));
            line.AddRange(values);
            base.AppendRow(line);
        }
        /// <summary>
        /// Writes otg under the comment key if every row added so far was valid, and oth otherwise.
        /// If no rows were added, the flag is still true and otg is written.
        /// </summary>
        public void ShowStatus() {
            string status = this.AllValid() ? Strings.StringTable.otg() : Strings.StringTable.oth();
            this.SetValue(Instruments.ConfigurableReport.CommentKey(), (object)status);
        }
    }
}
