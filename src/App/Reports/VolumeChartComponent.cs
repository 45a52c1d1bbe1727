/*
 * Writes and reads chart workbooks made of VolumeRow series. WriteRecord puts one summary entry
 * per series in the totals section and keeps its place in recordCell between calls. WriteTable
 * lays out a header, a labels cell and one cell per x index, starting from CachedText1124 on the
 * nmx row. ReadRecord reads a workbook back into a VolumeRow from the oyc and oyd cells, and stops
 * at the first repeated x value. Each VolumeRow's x and y groups pair up by index, which
 * WriteTable assumes.
 */
namespace App.Reports {
    [System.ComponentModel.ToolboxItem(false)]
    public class VolumeChartComponent: Views.ReportBase {
        /// <summary>
        /// Next summary cell. It is looked up the first time WriteRecord runs and moved one cell
        /// right after each record.
        /// </summary>
        private Configuration.SheetCell recordCell = null;
        public VolumeChartComponent(System.ComponentModel.IContainer container, string filePath):base(container, filePath, Controls.LocalizedResources.GetResourceBytes13()) {
            this.Title(Strings.StringTable.ous());
            Subtitle(Strings.StringTable.oya());
        }
        /// <summary>
        /// The file name is oyb, the current timestamp and otd, combined with folder as given.
        /// </summary>
        public static string BuildFilePath(string folder) {
            string directory = folder;
            string timestamp = Interop.DateFormatter.FormatTimestamp(System.DateTime.Now);
            string fileName = Strings.StringTable.oyb() + timestamp + Strings.StringTable.otd();
            return System.IO.Path.Combine(directory, fileName);
        }
        /// <summary>
        /// Puts the name, label and unit, with GetString67 in two columns, into a SummaryGroup and
        /// writes its Tags into the current cell.
        /// </summary>
        public void WriteRecord(VolumeRow row) {
            if(recordCell == null) {
                recordCell = GetTotalsSection().FindCell(Strings.StringTable.SummaryStartCell());
            }
            Allocation.MeasurementGroup group = new Allocation.MeasurementGroup(Strings.StringTable.SummaryGroup());
            group.AddOrReplace(new Allocation.Setting(Strings.StringTable.SummaryColumn1(), row.Name(), Allocation.ReportFlags.None));
            group.AddOrReplace(new Allocation.Setting(Strings.StringTable.SummaryColumn2(), Strings.StringTable.GetString67(), Allocation.ReportFlags.None));
            group.AddOrReplace(new Allocation.Setting(Strings.StringTable.SummaryColumn3(), row.Label(), Allocation.ReportFlags.None));
            group.AddOrReplace(new Allocation.Setting(Strings.StringTable.SummaryColumn4(), Strings.StringTable.GetString67(), Allocation.ReportFlags.None));
            group.AddOrReplace(new Allocation.Setting(Strings.StringTable.SummaryColumn8(), row.Unit(), Allocation.ReportFlags.None));
            recordCell.SetValue((object)group.Tags);
            recordCell = recordCell.Right();
        }
        /// <summary>
        /// Writes in list order. An empty list writes nothing and never looks up recordCell.
        /// </summary>
        public void WriteRecords(System.Collections.Generic.List<VolumeRow> rows) {
            foreach(VolumeRow row in rows) this.WriteRecord(row);
        }
        /// <summary>
        /// rows must not be empty, and each row needs at least as many YValues as rows[0] has
        /// XValues. The x column is taken only from rows[0], and every row is read at index i.
        /// </summary>
        public void WriteTable(System.Collections.Generic.List<VolumeRow> rows) {
            Allocation.MeasurementGroup header = new Allocation.MeasurementGroup(Strings.StringTable.ovv());
            header.AddOrReplace(new Allocation.Setting(Strings.StringTable.oxu(), Strings.StringTable.CachedText982(), Strings.StringTable.GetString598(), Allocation.ReportFlags.None));
            int column = 0;
            string title;
            Allocation.Setting setting;
            // Series k gets key ToKey(k) and the title name + GetString40 + label; the first
            // header setting, oxu, covers the x column.
            for(int i = 0; i < rows.Count; i++) {
                title = rows[i].Name() + Strings.StringTable.GetString40() + rows[i].Label();
                setting = new Allocation.Setting(Interop.NumberFormatter2.ToKey(column), title, Strings.StringTable.GetString600(), Allocation.ReportFlags.None);
                header.AddOrReplace(setting);
                column++;
            }
            // Tags and then Labels take the first two cells, so data lines start two cells to the
            // right.
            Configuration.SheetCell cell = GetRows().Row(Strings.StringTable.nmx()).Cell(Strings.StringTable.CachedText1124());
            cell.SetValue((object)header.Tags);
            cell = cell.Right();
            cell.SetValue((object)header.Labels);
            cell = cell.Right();
            // Each cell holds the x value at index i from rows[0], then each series' y value at i
            // under its ToKey key. Two series with five x values give five cells of three
            // settings.
            for(int i = 0; i < rows[0].XValues().Count; i++) {
                Allocation.MeasurementGroup line = new Allocation.MeasurementGroup(Strings.StringTable.nmy());
                column = 0;
                line.AddOrReplace(new Allocation.Setting(Strings.StringTable.oxu(), rows[0].XValues()[i].ValueAsDouble(), Allocation.ReportFlags.None));
                foreach(VolumeRow row in rows) {
                    setting = new Allocation.Setting(Interop.NumberFormatter2.ToKey(column), row.YValues()[i].ValueAsDouble(), Allocation.ReportFlags.None);
                    line.AddOrReplace(setting);
                    column++;
                }
                cell.SetValue((object)line.Tags);
                cell = cell.Right();
            }
        }
        /// <summary>
        /// Name and label come from the nmz row through an as cast, which gives null for a
        /// non-string cell. The unit is the workbook's file name.
        /// </summary>
        public static VolumeRow ReadRecord(Configuration.Workbook workbook) {
            Configuration.SheetRow infoRow = workbook.GetRows().Row(Strings.StringTable.nmz());
            string name = infoRow.Cell(Strings.StringTable.InfoCell1()).GetValue() as string;
            string label = infoRow.Cell(Strings.StringTable.InfoCell3()).GetValue() as string;
            string unit = workbook.FileName();
            VolumeRow record = new VolumeRow(name, label, unit);
            Configuration.SheetRow dataRow = workbook.GetRows().Row(Strings.StringTable.nmx());
            // Unlike the other readers, this one takes x from oyc and y from oyd.
            Configuration.SheetCell xCell = dataRow.Cell(Strings.StringTable.oyc());
            Configuration.SheetCell yCell = dataRow.Cell(Strings.StringTable.oyd());
            // Reads right until the y cell is empty or an x value repeats. A non-double y, or an
            // empty x beside a filled y, makes the unboxing cast throw.
            while(yCell.GetValue() != null) {
                double y = (double)yCell.GetValue();
                double x = (double)xCell.GetValue();
                // x and y share a key made by formatting x with ValueKeyFormat.
                Allocation.Setting ySetting = new Allocation.Setting(string.Format(Strings.StringTable.ValueKeyFormat(), x), y, Allocation.ReportFlags.None);
                record.YValues().AddOrReplace(ySetting);
                Allocation.Setting xSetting = new Allocation.Setting(string.Format(Strings.StringTable.ValueKeyFormat(), x), x, Allocation.ReportFlags.None);
                // A repeated x key ends the read. For x cells holding 1, 2, 3, 1, three x settings
                // are kept and the loop stops at the fourth column. The y setting for that column
                // has already been passed to AddOrReplace under the repeated key.
                if(record.XValues().HasCode(string.Format(Strings.StringTable.ValueKeyFormat(), x)))
                    break;
                record.XValues().AddOrReplace(xSetting);
                yCell = yCell.Right();
                xCell = xCell.Right();
            }
            return record;
        }
        /// <summary>
        /// Read-only series record whose x and y groups start empty and are filled through XValues
        /// and YValues.
        /// </summary>
        public class VolumeRow {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private readonly string name;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private readonly string label;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private readonly string unit;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private readonly Allocation.MeasurementGroup xValues;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private readonly Allocation.MeasurementGroup yValues;
            public VolumeRow(string name,string label,string unit) {
                this.name = name;
                this.label = label;
                this.unit = unit;
                xValues = new Allocation.MeasurementGroup(Strings.StringTable.pao());
                yValues = new Allocation.MeasurementGroup(Strings.StringTable.ovs());
            }
            [System.Runtime.CompilerServices.SpecialName]
            public string Name() {
                return name;
            }
            [System.Runtime.CompilerServices.SpecialName]
            public string Label() {
                return label;
            }
            [System.Runtime.CompilerServices.SpecialName]
            public string Unit() {
                return unit;
            }
            [System.Runtime.CompilerServices.SpecialName]
            public Allocation.MeasurementGroup XValues() {
                return xValues;
            }
            [System.Runtime.CompilerServices.SpecialName]
            public Allocation.MeasurementGroup YValues() {
                return yValues;
            }
        }
    }
}
