/*
 * Report that writes data rows of one value each, total rows with elapsed time, and three
 * threshold numbers next to a labelled cell on the oza row. BuildExportPath works out the file
 * path from the instrument and includes the identity's Website value when there is one.
 * AppendTotalRow measures elapsed seconds from the inherited StartTime, which its first call sets.
 */
namespace App.Reports {
    [System.ComponentModel.ToolboxItem(false)]
    public class ThresholdChartComponent: Views.ReportBase {
        public static readonly string[] SheetNames = new string[] { Strings.StringTable.ndr() };

        public ThresholdChartComponent(System.ComponentModel.IContainer container, string filePath):base(container, filePath, Controls.LocalizedResources.GetResourceBytes14()) {
            this.Title(Strings.StringTable.ous());
            Subtitle(Strings.StringTable.oyx());
            Notes(Strings.StringTable.oyy());
        }
        /// <summary>
        /// tagPart is GetString40 when the Website value is null or empty; otherwise it is the
        /// value between two GetString135 strings. It comes right after the instrument serial in
        /// the file name.
        /// </summary>
        public static string BuildExportPath(Shell.Instrument instrument) {
            string folder = System.IO.Path.Combine(Interop.AppHost.LogsFolder(), instrument.Identity().ProductName());
            string timestamp = Interop.DateFormatter.FormatTimestamp(System.DateTime.Now);
            string tag = instrument.Identity().Website;
            string instrumentName = instrument.Identity().SerialNumber();
            string channelName = instrument.GetChannel().Identity().SerialNumber();
            string tagPart = string.IsNullOrEmpty(tag) ? Strings.StringTable.GetString40() : Strings.StringTable.GetString135() + tag + Strings.StringTable.GetString135();
            string fileName = Strings.StringTable.GetString589() + instrumentName + tagPart + Strings.StringTable.FileNameJoiner() + channelName + Strings.StringTable.oyz() + timestamp + Strings.StringTable.otd();
            return System.IO.Path.Combine(folder, fileName);
        }
        /// <summary>
        /// The int cast drops the fraction, so 59.9 s records 59, and the first call records 0.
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
        public void AppendSeries(double value,Allocation.MeasurementGroup values) {
            Allocation.MeasurementGroup line = new Allocation.MeasurementGroup(Strings.StringTable.nmy());
            line.AddOrReplace(new Allocation.Setting(Strings.StringTable.CachedText982(), value, Strings.StringTable.GetString598(), Allocation.ReportFlags.None));
            line.AddRange(values);
            base.AppendRow(line);
        }
        /// <summary>
        /// Throws when the ozb cell is not found on the oza row. Otherwise the three cells to its
        /// right get first as given and second and third divided by 60, so 90 and 30 become 1.5 and
        /// 0.5.
        /// </summary>
        public void AppendThresholds(double first, double second, double third) {
            Configuration.SheetRow sheetRow = GetRows().Row(Strings.StringTable.oza());
            string key = Strings.StringTable.ozb();
            Configuration.SheetCell cell = sheetRow.FindCell(key);
            if(cell == null)
                throw new System.Exception(Strings.StringTable.RowNotFoundMessage() + key);
            cell = cell.Right();
            cell.SetValue((object)first);
            cell = cell.Right();
            cell.SetValue((object)(second / 60d));
            cell = cell.Right();
            cell.SetValue((object)(third / 60d));
        }
    }
}
