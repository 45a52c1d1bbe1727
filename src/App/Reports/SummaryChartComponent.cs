/*
 * Report for rows that each carry one value. BuildReportPath works out the file location from the
 * instrument. AppendTotalRow puts the seconds elapsed since the inherited StartTime ahead of the
 * caller's values, and AppendSeries puts a single oxf value ahead of them instead.
 */
namespace App.Reports {
    [System.ComponentModel.ToolboxItem(false)]
    public class SummaryChartComponent: Views.ReportBase {
        public static readonly string[] SheetNames = new string[] { Strings.StringTable.ndr() };

        public SummaryChartComponent(System.ComponentModel.IContainer container, string filePath):base(container, filePath, Controls.LocalizedResources.GetResourceBytes05()) {
            this.Title(Strings.StringTable.ous());
            Subtitle(Strings.StringTable.oyl());
            Notes(Strings.StringTable.oym());
        }
        /// <summary>
        /// The path is the logs folder, a product-name subfolder, then GetString589, the instrument
        /// serial, FileNameJoiner, the channel serial, oyo, the current timestamp and otd.
        /// </summary>
        public static string BuildReportPath(Shell.Instrument instrument) {
            string folder = System.IO.Path.Combine(Interop.AppHost.LogsFolder(), instrument.Identity().ProductName());
            string timestamp = Interop.DateFormatter.FormatTimestamp(System.DateTime.Now);
            string fileName = Strings.StringTable.GetString589() + instrument.Identity().SerialNumber() + Strings.StringTable.FileNameJoiner() + instrument.GetChannel().Identity().SerialNumber() + Strings.StringTable.oyo() + timestamp + Strings.StringTable.otd();
            return System.IO.Path.Combine(folder, fileName);
        }
        /// <summary>
        /// The first call while StartTime is MinValue starts the clock and records 0. Later calls
        /// drop the fraction, so 3.9 s records 3.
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
        /// Adds a data row, not a total row, so no elapsed column is written.
        /// </summary>
        public void AppendSeries(double value,Allocation.MeasurementGroup values) {
            Allocation.MeasurementGroup line = new Allocation.MeasurementGroup(Strings.StringTable.nmy());
            line.AddOrReplace(new Allocation.Setting(Strings.StringTable.oxf(), value, Strings.StringTable.CachedText1211(), Allocation.ReportFlags.None));
            line.AddRange(values);
            base.AppendRow(line);
        }
    }
}
