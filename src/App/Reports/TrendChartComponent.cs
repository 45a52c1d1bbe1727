/*
 * Report for rows keyed by an oxy value with unit oxz. BuildTrendPath works out the file location,
 * AppendTotalRow adds the elapsed seconds since the inherited StartTime, and AppendSeries adds a
 * data row.
 */
namespace App.Reports {
    [System.ComponentModel.ToolboxItem(false)]
    public class TrendChartComponent: Views.ReportBase {
        public static readonly string[] SheetNames = new string[] { Strings.StringTable.ndr() };

        public TrendChartComponent(System.ComponentModel.IContainer container, string filePath):base(container, filePath, Controls.LocalizedResources.GetResourceBytes10()) {
            this.Title(Strings.StringTable.ous());
            Subtitle(Strings.StringTable.ozd());
            Notes(Strings.StringTable.oze());
        }
        /// <summary>
        /// The path is the logs folder plus a product-name subfolder. The file name comes from the
        /// ozf format string with the instrument serial, channel serial, value and current
        /// timestamp as arguments 0 to 3.
        /// </summary>
        public static string BuildTrendPath(Shell.Instrument instrument,double value) {
            string folder = System.IO.Path.Combine(Interop.AppHost.LogsFolder(), instrument.Identity().ProductName());
            string timestamp = Interop.DateFormatter.FormatTimestamp(System.DateTime.Now);
            string instrumentName = instrument.Identity().SerialNumber();
            string channelName = instrument.GetChannel().Identity().SerialNumber();
            string fileName = string.Format(Strings.StringTable.ozf(), instrumentName, channelName, value, timestamp);
            return System.IO.Path.Combine(folder, fileName);
        }
        /// <summary>
        /// The first call while StartTime is MinValue sets it and records 0. The int cast drops the
        /// fraction, so 8.4 s records 8.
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
        /// Data row only; no elapsed time is written here.
        /// </summary>
        public void AppendSeries(double value,Allocation.MeasurementGroup values) {
            Allocation.MeasurementGroup line = new Allocation.MeasurementGroup(Strings.StringTable.nmy());
            line.AddOrReplace(new Allocation.Setting(Strings.StringTable.oxy(), value, Strings.StringTable.oxz(), Allocation.ReportFlags.None));
            line.AddRange(values);
            base.AppendRow(line);
        }
    }
}
