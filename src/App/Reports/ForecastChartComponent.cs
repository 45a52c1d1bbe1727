/*
 * Builds a measurement report on top of ReportBase. A static helper works out where the file goes,
 * AppendTotalRow and AppendTotals add rows, and UpdateCursors fills cells on the oug row.
 * AppendTotalRow uses the inherited StartTime, so the first total row fixes the zero point for
 * every later elapsed value. UpdateCursors keeps two cell cursors in fields that move on each
 * call, so each call on the same instance writes to the next cells.
 */
namespace App.Reports {
    [System.ComponentModel.ToolboxItem(false)]
    public class ForecastChartComponent: Views.ReportBase {
        public static readonly string[] SheetNames = new string[] { Strings.StringTable.ndr() };

        /// <summary>
        /// Cursor that UpdateCursors moves down one cell per call. It stays null until the first
        /// call finds it at oyi on the oug row.
        /// </summary>
        private Configuration.SheetCell columnCursor = null;
        /// <summary>
        /// Cursor that UpdateCursors moves right one cell per call. It stays null until the first
        /// call finds it at oyc on the oug row.
        /// </summary>
        private Configuration.SheetCell rowCursor = null;

        public ForecastChartComponent(System.ComponentModel.IContainer container, string filePath):base(container, filePath, Controls.LocalizedResources.GetResourceBytes02()) {
            this.Title(Strings.StringTable.ous());
            Subtitle(Strings.StringTable.oyf());
            Notes(Strings.StringTable.oyg());
        }
        /// <summary>
        /// The path is the logs folder, then a subfolder named after the instrument's product name,
        /// then a file name from the oyh format string. The format arguments 0 to 4 are the
        /// instrument serial, the tag part, the channel serial, value and the current timestamp.
        /// Two calls made at different moments can therefore give different paths.
        /// </summary>
        public static string BuildFileName(Shell.Instrument instrument, double value) {
            string folder = System.IO.Path.Combine(Interop.AppHost.LogsFolder(), instrument.Identity().ProductName());
            string timestamp = Interop.DateFormatter.FormatTimestamp(System.DateTime.Now);
            string tag = instrument.Identity().Website;
            string instrumentName = instrument.Identity().SerialNumber();
            string channelName = instrument.GetChannel().Identity().SerialNumber();
            // A null or empty Website value gives GetString40 alone; any other value is wrapped
            // between two GetString135 strings.
            string tagPart = string.IsNullOrEmpty(tag) ? Strings.StringTable.GetString40() : Strings.StringTable.GetString135() + tag + Strings.StringTable.GetString135();
            string fileName = string.Format(Strings.StringTable.oyh(), instrumentName, tagPart, channelName, value, timestamp);
            return System.IO.Path.Combine(folder, fileName);
        }
        /// <summary>
        /// Puts a whole-seconds elapsed setting ahead of the caller's values, then hands the row to
        /// the base. The int cast drops the fraction, so a call 75.9 s after StartTime records 75.
        /// </summary>
        public override void AppendTotalRow(Allocation.MeasurementGroup values) {
            // StartTime still at MinValue means no total row has been written yet, so this call
            // starts the clock and records 0.
            if(System.DateTime.MinValue == StartTime)
                StartTime = System.DateTime.Now;
            System.TimeSpan elapsed = (System.DateTime.Now - StartTime);
            Allocation.MeasurementGroup line = new Allocation.MeasurementGroup(Strings.StringTable.nmy());
            line.AddOrReplace(new Allocation.Setting(Strings.StringTable.CachedText973(), (int)elapsed.TotalSeconds, Strings.StringTable.SecondsUnit(), Allocation.ReportFlags.None));
            line.AddRange(values);
            base.AppendTotalRow(line);
        }
        /// <summary>
        /// Adds a data row, not a total row, with three fixed settings ahead of the caller's
        /// values; no elapsed time is added here.
        /// </summary>
        public void AppendTotals(double first,double second,double third,Allocation.MeasurementGroup values) {
            Allocation.MeasurementGroup line = new Allocation.MeasurementGroup(Strings.StringTable.nmy());
            line.AddOrReplace(new Allocation.Setting(Strings.StringTable.CachedText982(), first, Strings.StringTable.GetString598(), Allocation.ReportFlags.None));
            line.AddOrReplace(new Allocation.Setting(Strings.StringTable.owy(), second, Strings.StringTable.GetString602(), Allocation.ReportFlags.None));
            line.AddOrReplace(new Allocation.Setting(Strings.StringTable.owz(), third, Strings.StringTable.GetString604(), Allocation.ReportFlags.None));
            line.AddRange(values);
            base.AppendRow(line);
        }
        /// <summary>
        /// values must hold a setting for each of the oyj, oyk and ona prefixes, because the first
        /// match for each is read at index 0.
        /// </summary>
        public void UpdateCursors(Allocation.MeasurementGroup values) {
            if(columnCursor == null)
                columnCursor = GetRows().Row(Strings.StringTable.oug()).Cell(Strings.StringTable.oyi());
            if(rowCursor == null)
                rowCursor = GetRows().Row(Strings.StringTable.oug()).Cell(Strings.StringTable.oyc());
            // The value cell is addressed from the cursors before either one moves. Moving these
            // steps after the Down and Right calls would change which cell gets cellValue.
            int row = rowCursor.Row();
            int column = columnCursor.Column();
            Configuration.SheetCell valueCell = GetRows().Row(Strings.StringTable.oug()).Cell(row,column);
            Allocation.Setting setting = values.FilterByPrefix(Strings.StringTable.oyj())[0];
            double columnValue = setting.ValueAsDouble();
            setting = values.FilterByPrefix(Strings.StringTable.oyk())[0];
            double rowValue = setting.ValueAsDouble();
            setting = values.FilterByPrefix(Strings.StringTable.ona())[0];
            double cellValue = setting.ValueAsDouble();
            columnCursor.SetValue((object)columnValue);
            columnCursor = columnCursor.Down();
            rowCursor.SetValue((object)rowValue);
            rowCursor = rowCursor.Right();
            valueCell.SetValue((object)cellValue);
        }
    }
}
