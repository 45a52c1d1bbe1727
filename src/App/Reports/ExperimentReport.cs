/*
 * Builds experiment and summary reports on sheet-based workbooks. LoadSample reads one workbook
 * into a Sample made of parallel series, where every entry of a data row shares one
 * humidity/current key. The ExperimentReport methods then write a header group and data groups
 * into sheet cells, moving one cell to the right after each group. DifferenceSeries is empty until
 * NormalizeFlows fills it from PressureSeries, so BuildReport, AddFlowDiffTable and
 * AddHumidityBands normalize before they read it. SummaryReport stamps each total row with the
 * whole seconds elapsed since its first total row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.IO;

using Allocation;
using MathNet.Numerics.Statistics;
using App.Controls;
using App.Editor;
using App.Interop;
using App.Shell;
using App.Strings;
using App.Views;
using Configuration;

namespace App.Reports
{
    /// <summary>
    /// Report over a list of Samples; AppendSampleRow keeps its write position in sampleCell, while
    /// the table, band and grid methods each start again at a fixed cell of a named sheet.
    /// </summary>
    [ToolboxItem(false)]
    public class ExperimentReport : ReportBase
    {
        /// <summary>
        /// Writes a grid into one sheet row: a header cell with one flow statistic per humidity,
        /// then one cell per current with a temperature statistic and one difference statistic per
        /// humidity. When primaryStatistic is true each statistic is a mean, otherwise a standard
        /// deviation; every statistic pools the matching points of all samples.
        /// </summary>
        public void BuildReport(List<ExperimentReport.Sample> samples, bool primaryStatistic = true)
        {
            // The difference statistics read DifferenceSeries, which stays empty until
            // NormalizeFlows fills it.
            foreach (Sample sample in samples) sample.NormalizeFlows();

            SheetRow row = GetRows().Row(StringTable.oug());
            SheetCell cell = row.Cell(StringTable.ouh());

            // The grid axes come only from the first sample, so the list must not be empty, and
            // values that occur only in other samples get no column.
            List<double> humidities = samples[0].DistinctHumidities;
            List<double> currents = samples[0].DistinctCurrents;

            // Records the grid size in the row, so the number of cells written to the right equals
            // the current count plus one header cell.
            row.SetValue(StringTable.oui(), NumberFormatter2.ToKey(humidities.Count));
            row.SetValue(StringTable.ouj(), NumberFormatter2.ToKey(currents.Count));

            MeasurementGroup header = new MeasurementGroup(StringTable.ouk());

            header.AddOrReplace(new Setting(StringTable.oul(), StringTable.GetString67(), ReportFlags.None));

            foreach (double humidity in humidities)
            {
                double flow = 0d;

                ComputeFlowAtHumidity(samples, humidity, ref flow, primaryStatistic);

                header.AddOrReplace(new Setting(string.Format(StringTable.oum(), humidity), flow, StringTable.GetString602(), ReportFlags.None));
            }

            // The header group takes the starting cell, and the loop below fills the cells to its
            // right, one per current.
            cell.SetValue((object)header.Tags);
            cell = cell.Right();

            foreach (double current in currents)
            {
                MeasurementGroup line = new MeasurementGroup(StringTable.oun());

                double temperature = 0d;

                ComputeTemperatureAtCurrent(samples, current, ref temperature, primaryStatistic);

                line.AddOrReplace(new Setting(string.Format(StringTable.ouo(), current), temperature, StringTable.GetString602(), ReportFlags.None));

                foreach (double humidity in humidities)
                {
                    double difference = 0d;
                    // Keeps only points inside both the humidity window and the current window, so
                    // each grid cell covers one humidity/current pair.
                    ComputeDifferenceAt(samples, humidity, current, ref difference, primaryStatistic);

                    Setting setting = new Setting(string.Format(StringTable.oum(), humidity), difference, StringTable.GetString67(), ReportFlags.None);
                    line.AddOrReplace(setting);
                }

                cell.SetValue((object)line.Tags);
                cell = cell.Right();
            }

        }

        /// <summary>
        /// Pools FlowSeries values from every sample whose humidity lies within ±0.1 of the target,
        /// ends included. For humidity 50 a point at 49.95 counts and a point at 50.2 does not. The
        /// result is returned through result, which replaces the value passed in.
        /// </summary>
        private static void ComputeFlowAtHumidity(List<ExperimentReport.Sample> samples, double humidity, ref double result, bool primaryStatistic)
        {
            List<double> values = new List<double>();

            foreach (Sample sample in samples)
            {
                Sample filtered = sample.FilterByRange(StringTable.ouq(), humidity - 0.1, humidity + 0.1);
                values.AddRange((IEnumerable<double>)filtered.FlowSeries.Numbers);
            }

            result = primaryStatistic ? Statistics.Mean(values) : Statistics.StandardDeviation(values);
        }

        /// <summary>
        /// Same pooling as ComputeFlowAtHumidity, but it windows on CurrentSeries and collects
        /// TemperatureSeries values.
        /// </summary>
        private static void ComputeTemperatureAtCurrent(List<ExperimentReport.Sample> samples, double current, ref double result, bool primaryStatistic)
        {
            List<double> values = new List<double>();

            foreach (Sample sample in samples)
            {
                Sample filtered = sample.FilterByRange(StringTable.our(), current - 0.1, current + 0.1);
                values.AddRange((IEnumerable<double>)filtered.TemperatureSeries.Numbers);
            }

            result = primaryStatistic ? Statistics.Mean(values) : Statistics.StandardDeviation(values);
        }

        /// <summary>
        /// The second filter runs on the output of the first, so a point must pass both ±0.1
        /// windows before its DifferenceSeries value is pooled.
        /// </summary>
        private static void ComputeDifferenceAt(List<ExperimentReport.Sample> samples, double humidity, double current, ref double result, bool primaryStatistic)
        {
            List<double> values = new List<double>();

            foreach (Sample sample in samples)
            {
                Sample byHumidity = sample.FilterByRange(StringTable.ouq(), humidity - 0.1, humidity + 0.1);
                Sample byCurrent = byHumidity.FilterByRange(StringTable.our(), current - 0.1, current + 0.1);

                values.AddRange((IEnumerable<double>)byCurrent.DifferenceSeries.Numbers);
            }

            result = primaryStatistic ? Statistics.Mean(values) : Statistics.StandardDeviation(values);
        }

        /// <summary>
        /// Write position for AppendSampleRow; it is null until the first call and then moves one
        /// cell right per appended sample.
        /// </summary>
        private SheetCell sampleCell = null;

        public ExperimentReport(System.ComponentModel.IContainer container, string name)
            : base(container, name, LocalizedResources.GetResourceBytes01())
        {
            this.Title(StringTable.ous());
            Subtitle(StringTable.ouu());
        }

        /// <summary>
        /// The folder is only combined with the file name here; nothing creates or checks it.
        /// </summary>
        public static string BuildOutputPath(string folder)
        {
            //logs directory

            string directory = folder;

            //current date, as string

            string date = DateFormatter.FormatTimestamp(DateTime.Now);

            //results file name

            string fileName = (StringTable.ouv() + date + StringTable.otd());

            //final path

            return Path.Combine(directory, fileName);
        }

        /// <summary>
        /// Writes one sample's identity as a group into the next free cell of the totals section.
        /// Calls fill consecutive cells, so their order is the order the samples appear in.
        /// </summary>
        public void AppendSampleRow(ExperimentReport.Sample sample)
        {
            if (sampleCell == null)
            {
                // The start cell is looked up once, on the first call, and every later call
                // continues from the cached position.
                sampleCell = GetTotalsSection().FindCell(StringTable.SummaryStartCell());
            }

            MeasurementGroup group = new MeasurementGroup(StringTable.SummaryGroup());

            group.AddOrReplace(new Setting(StringTable.SummaryColumn1(), sample.SampleId, ReportFlags.None));
            group.AddOrReplace(new Setting(StringTable.SummaryColumn2(), StringTable.GetString67(), ReportFlags.None));
            group.AddOrReplace(new Setting(StringTable.SummaryColumn3(), sample.OperatorName, ReportFlags.None));
            group.AddOrReplace(new Setting(StringTable.SummaryColumn4(), StringTable.GetString67(), ReportFlags.None));
            group.AddOrReplace(new Setting(StringTable.SummaryColumn5(), sample.Location, ReportFlags.None));
            group.AddOrReplace(new Setting(StringTable.SummaryColumn6(), StringTable.GetString67(), ReportFlags.None));
            group.AddOrReplace(new Setting(StringTable.SummaryColumn7(), StringTable.GetString67(), ReportFlags.None));
            group.AddOrReplace(new Setting(StringTable.SummaryColumn8(), sample.Remarks, ReportFlags.None));

            sampleCell.SetValue((object)group.Tags);
            sampleCell = sampleCell.Right();
        }

        public void AppendSamples(List<ExperimentReport.Sample> samples)
        {
            foreach (Sample sample in samples) this.AppendSampleRow(sample);
        }

        /// <summary>
        /// Writes one of two fixed strings into a single totals cell: ovj when passed is true, ovi
        /// otherwise. Calling it again overwrites that cell.
        /// </summary>
        public void AppendStatus(bool passed)
        {
            SheetCell cell = GetTotalsSection().FindCell(StringTable.ovh());
            cell.SetValue((object)(passed ? StringTable.ovj() : StringTable.ovi()));
        }

        /// <summary>
        /// Plots FlowSeries against HumiditySeries, which are the series GetSeries returns for ovl
        /// and ouq.
        /// </summary>
        public void AddHumidityTable(List<ExperimentReport.Sample> samples)
        {
            TableSpec spec = new TableSpec(StringTable.ovk(), StringTable.GetString602(), null, StringTable.GetString602(), StringTable.ouq(), null, StringTable.ovl());

            this.AddTable(samples, spec);
        }

        public void AddTemperatureTable(List<ExperimentReport.Sample> samples)
        {
            TableSpec spec = new TableSpec(StringTable.ovm(), StringTable.GetString604(), null, StringTable.GetString604(), StringTable.our(), null, StringTable.ovn());

            this.AddTable(samples, spec);
        }

        /// <summary>
        /// Plots NormSeries (ovp) against HumiditySeries.
        /// </summary>
        public void AddCurrentTable(List<ExperimentReport.Sample> samples)
        {
            TableSpec spec = new TableSpec(StringTable.ovo(), StringTable.GetString602(), null, StringTable.GetString606(), StringTable.ouq(), null, StringTable.ovp());

            this.AddTable(samples, spec);
        }

        public void AddCurrentNormTable(List<ExperimentReport.Sample> samples)
        {
            TableSpec spec = new TableSpec(StringTable.ovq(), StringTable.GetString602(), null, StringTable.GetString604(), StringTable.ouq(), null, StringTable.ovn());

            this.AddTable(samples, spec);
        }

        /// <summary>
        /// Plots PressureSeries (ovs) against FlowSeries, with TemperatureSeries as a second x
        /// column.
        /// </summary>
        public void AddFlowTable(List<ExperimentReport.Sample> samples)
        {
            TableSpec spec = new TableSpec(StringTable.ovr(), StringTable.GetString602(), StringTable.GetString604(), StringTable.GetString600(), StringTable.ovl(), StringTable.ovn(), StringTable.ovs());

            this.AddTable(samples, spec);
        }

        public void AddFlowDiffTable(List<ExperimentReport.Sample> samples)
        {
            // Plots DifferenceSeries (ovu), so the samples are normalized first.
            TableSpec spec = new TableSpec(
                StringTable.ovt(), StringTable.GetString602(), StringTable.GetString604(), StringTable.GetString67(), StringTable.ovl(), StringTable.ovn(), StringTable.ovu());

            foreach (Sample sample in samples) sample.NormalizeFlows();
            this.AddTable(samples, spec);
        }

        /// <summary>
        /// Writes a header cell, a labels cell, then one data cell per point position. The number
        /// of data cells is the shortest XColumn length among the samples, and the x values come
        /// only from the first sample.
        /// </summary>
        private void AddTable(List<ExperimentReport.Sample> samples, TableSpec spec)
        {
            MeasurementGroup header = new MeasurementGroup(StringTable.ovv());
            header.AddOrReplace(new Setting(StringTable.ovw(), spec.XColumn, spec.Title, ReportFlags.None));
            if (spec.SecondaryXColumn != null)
                header.AddOrReplace(new Setting(StringTable.ovx(), spec.SecondaryXColumn, spec.Subtitle, ReportFlags.None));

            // Header keys 0..n-1 label the n samples with their SampleId followed by their
            // Location.
            int index = 0;
            foreach (Sample sample in samples)
            {
                string label = sample.SampleId + StringTable.GetString40() + sample.Location;
                Setting setting = new Setting(NumberFormatter2.ToKey(index), label, spec.RowLabel, ReportFlags.None);
                header.AddOrReplace(setting);
                index++;
            }

            SheetCell cell = GetRows().Row(spec.SheetName).Cell(StringTable.CachedText1124());
            cell.SetValue((object)header.Tags); cell = cell.Right();
            cell.SetValue((object)header.Labels); cell = cell.Right();

            // index is reset and then keeps counting across rows, so with 2 samples row 0 uses
            // keys 0 and 1 and row 1 uses keys 2 and 3.
            index = 0;
            // Taking the minimum keeps position inside the x series of every sample; it is assumed
            // that each sample's value series is at least that long.
            for (int count = samples.Min(s => s.GetSeries(spec.XColumn).Count), position = 0; position < count; position++)
            {
                MeasurementGroup line = new MeasurementGroup(StringTable.nmy());
                string xName = spec.XColumn;
                Setting x = samples[0].GetSeries(xName)[position];
                line.AddOrReplace(new Setting(xName, x.ValueAsDouble(), ReportFlags.None));

                string secondaryName = spec.SecondaryXColumn;
                if (secondaryName != null)
                {
                    Setting secondary = samples[0].GetSeries(secondaryName)[position];
                    line.AddOrReplace(new Setting(secondaryName, secondary.ValueAsDouble(), ReportFlags.None));
                }

                foreach (Sample sample in samples)
                {
                    string valueName = spec.ValueColumn;
                    Setting value = sample.GetSeries(valueName)[position];
                    double number = value.ValueAsDouble();
                    Setting entry = new Setting(NumberFormatter2.ToKey(index), number, ReportFlags.None);
                    line.AddOrReplace(entry);

                    index++;
                }

                cell.SetValue((object)line.Tags); cell = cell.Right();
            }
        }

        /// <summary>
        /// Six sheets of width 10, from 5 to 65, each filtered on FlowSeries values and showing
        /// PressureSeries.
        /// </summary>
        public void AddTemperatureBands(List<ExperimentReport.Sample> samples)
        {
            AddBand(samples, StringTable.ovy(), StringTable.ovs(), 05, 15, StringTable.GetString600());
            AddBand(samples, StringTable.ovz(), StringTable.ovs(), 15, 25, StringTable.GetString600());
            AddBand(samples, StringTable.owa(), StringTable.ovs(), 25, 35, StringTable.GetString600());
            AddBand(samples, StringTable.owb(), StringTable.ovs(), 35, 45, StringTable.GetString600());
            AddBand(samples, StringTable.owc(), StringTable.ovs(), 45, 55, StringTable.GetString600());
            AddBand(samples, StringTable.owd(), StringTable.ovs(), 55, 65, StringTable.GetString600());
        }

        /// <summary>
        /// Six sheets of the same bands that show DifferenceSeries, which is why the samples are
        /// normalized first.
        /// </summary>
        public void AddHumidityBands(List<ExperimentReport.Sample> samples)
        {
            foreach (Sample sample in samples) sample.NormalizeFlows();

            AddBand(samples, StringTable.owe(), StringTable.ovu(), 05, 15, StringTable.GetString67());
            AddBand(samples, StringTable.owf(), StringTable.ovu(), 15, 25, StringTable.GetString67());
            AddBand(samples, StringTable.owg(), StringTable.ovu(), 25, 35, StringTable.GetString67());
            AddBand(samples, StringTable.owh(), StringTable.ovu(), 35, 45, StringTable.GetString67());
            AddBand(samples, StringTable.owi(), StringTable.ovu(), 45, 55, StringTable.GetString67());
            AddBand(samples, StringTable.owj(), StringTable.ovu(), 55, 65, StringTable.GetString67());
        }

        /// <summary>
        /// Writes three columns per sample (FlowSeries, TemperatureSeries, the value series) for
        /// every position whose FlowSeries value lies in [min, max]. Both ends are inclusive, so a
        /// value of exactly 15 appears in the 5–15 sheet and in the 15–25 sheet.
        /// </summary>
        private void AddBand(
            List<ExperimentReport.Sample> samples, string sheetName, string valueColumn, double min, double max, string unit)
        {
            SheetCell cell = GetRows().Row(sheetName).Cell(StringTable.CachedText1124());

            int index = 0;

            // The row count comes from the first sample's FlowSeries; each other sample must have
            // at least as many points.
            int count = samples[0].GetSeries(StringTable.ovl()).Count;

            MeasurementGroup titles = new MeasurementGroup(StringTable.ovv());
            MeasurementGroup units = new MeasurementGroup(StringTable.owk());

            // One index counter runs through titles and units in turn. With 2 samples the titles
            // get keys 0–2 and 6–8, the units get 3–5 and 9–11, and data keys start at 12.
            foreach (Sample sample in samples)
            {
                string id = sample.SampleId;

                titles.AddOrReplace(new Setting(NumberFormatter2.ToKey(index++), StringTable.owl() + id, ReportFlags.None));
                titles.AddOrReplace(new Setting(NumberFormatter2.ToKey(index++), StringTable.owm() + id, ReportFlags.None));
                titles.AddOrReplace(new Setting(NumberFormatter2.ToKey(index++), StringTable.own() + id, ReportFlags.None));

                units.AddOrReplace(new Setting(NumberFormatter2.ToKey(index++), StringTable.ojk(), ReportFlags.None));
                units.AddOrReplace(new Setting(NumberFormatter2.ToKey(index++), StringTable.owo(), ReportFlags.None));
                units.AddOrReplace(new Setting(NumberFormatter2.ToKey(index++), StringTable.GetString64() + unit + StringTable.GetString66(), ReportFlags.None));
            }

            cell.SetValue((object)titles.Tags); cell = cell.Right();
            cell.SetValue((object)units.Tags); cell = cell.Right();

            for (int position = 0; position < count; position++)
            {
                MeasurementGroup line = new MeasurementGroup(StringTable.nmy());

                foreach (Sample sample in samples)
                {
                    MeasurementGroup keySeries = sample.GetSeries(StringTable.ovl());
                    MeasurementGroup secondSeries = sample.GetSeries(StringTable.ovn());
                    MeasurementGroup valueSeries = sample.GetSeries(valueColumn);

                    Setting setting = keySeries[position];
                    double keyValue = setting.ValueAsDouble();

                    setting = secondSeries[position]; double secondValue = setting.ValueAsDouble();
                    setting = valueSeries[position]; double value = setting.ValueAsDouble();

                    // A sample out of range at this position adds nothing, so the other samples'
                    // columns shift left within the row.
                    if (keyValue < min) continue;
                    if (keyValue > max) continue;

                    line.AddOrReplace(new Setting(NumberFormatter2.ToKey(index++), keyValue, ReportFlags.None));
                    line.AddOrReplace(new Setting(NumberFormatter2.ToKey(index++), secondValue, ReportFlags.None));
                    line.AddOrReplace(new Setting(NumberFormatter2.ToKey(index++), value, ReportFlags.None));
                }

                // A position where no sample falls in the band writes no cell, so the rows stay
                // packed without gaps.
                if (line.Count == 0) continue;

                cell.SetValue((object)line.Tags); cell = cell.Right();
            }
        }

        /// <summary>
        /// Reads the identity cells, then calls LoadRow once for each data cell, starting at ows
        /// and moving right until a cell's value is null. Remarks is set to the workbook's file
        /// name, not read from a cell.
        /// </summary>
        public static ExperimentReport.Sample LoadSample(Workbook workbook)
        {
            SheetRow info = workbook.GetRows().Row(StringTable.nmz());
            string sampleId = info.Cell(StringTable.InfoCell1()).GetValue() as string;
            string location = info.Cell(StringTable.InfoCell2()).GetValue() as string;
            string operatorName = info.Cell(StringTable.InfoCell3()).GetValue() as string;
            string remarks = workbook.FileName();

            Sample sample = new Sample(sampleId, location, operatorName, remarks);

            SheetRow data = workbook.GetRows().Row(StringTable.nmx());

            for (SheetCell cell = data.Cell(StringTable.ows()); cell.GetValue() != null; cell = cell.Right())
            {
                sample.LoadRow(data, cell.Row());
            }

            return sample;
        }

        public static readonly string[] FileFilters = new[] { StringTable.ndr() };

        /// <summary>
        /// One measurement run, held as parallel series where the entry at position i of each
        /// series comes from the same data row.
        /// </summary>
        public class Sample
        {
            public const string HumiditiesSet = "HumiditiesSet";
            public const string Humidities = "Humidities";

            public const string TemperaturesSet = "TemperaturesSet";
            public const string Temperatures = "Temperatures";

            public const string Currents = "Currents";
            public const string CurrentsNorm = "CurrentsNorm";

            public const string FlowsDiffNorm = "FlowsDiffNorm";

            public string SampleId { get; private set; }

            public string Location { get; private set; }

            public string OperatorName { get; private set; }

            public string Remarks { get; private set; }

            public MeasurementGroup CurrentSeries { get; private set; }

            public MeasurementGroup TemperatureSeries { get; private set; }

            public MeasurementGroup HumiditySeries { get; private set; }

            public MeasurementGroup FlowSeries { get; private set; }

            public MeasurementGroup PressureSeries { get; private set; }

            /// <summary>
            /// Unlike the other series it is not created in the constructor; it is empty until
            /// NormalizeFlows adds entries.
            /// </summary>
            public MeasurementGroup DifferenceSeries { get; private set; } = new MeasurementGroup(StringTable.ovu());

            public MeasurementGroup NormSeries { get; private set; }

            /// <summary>
            /// Lists the distinct humidity values in first-seen order, compared by exact double
            /// equality, so 50 and 50.0000001 count as two values.
            /// </summary>
            public List<double> DistinctHumidities
            {
                get
                {
                    List<double> values = new List<double>();

                    foreach (Setting setting in HumiditySeries)
                    {
                        double value = setting.ValueAsDouble();

                        if (values.Contains(value)) continue;

                        values.Add(value);
                    }

                    return values;
                }
            }

            public List<double> DistinctCurrents
            {
                get
                {
                    List<double> values = new List<double>();

                    foreach (Setting setting in CurrentSeries)
                    {
                        double value = setting.ValueAsDouble();

                        if (values.Contains(value)) continue;

                        values.Add(value);
                    }

                    return values;
                }
            }

            /// <summary>
            /// Creates every series except DifferenceSeries empty, each named with the key
            /// GetSeries matches it by.
            /// </summary>
            public Sample(string sampleId, string location, string operatorName, string remarks)
            {
                this.SampleId = sampleId;
                Location = location;
                OperatorName = operatorName;
                Remarks = remarks;
                this.CurrentSeries = new MeasurementGroup(StringTable.our());
                TemperatureSeries = new MeasurementGroup(StringTable.ovn());
                HumiditySeries = new MeasurementGroup(StringTable.ouq());
                FlowSeries = new MeasurementGroup(StringTable.ovl());
                PressureSeries = new MeasurementGroup(StringTable.ovs());
                NormSeries = new MeasurementGroup(StringTable.ovp());
            }

            /// <summary>
            /// Returns the pressure whose entry key is FormatKey(20, 0), meaning the row recorded
            /// at humidity 20 and current 0. It throws when no such entry exists, which makes
            /// NormalizeFlows fail too.
            /// </summary>
            public double FindReferenceValue()
            {
                string key = FormatKey(20d, 0d);
                foreach (Setting setting in PressureSeries)
                {
                    // Value() is unboxed straight to double, so a value stored under another
                    // numeric type throws InvalidCastException.
                    if (setting.Name() == key) return (double)setting.Value();
                }

                throw new Exception(StringTable.paa() + key);
            }

            /// <summary>
            /// Adds, for each pressure entry, reference divided by that pressure under the entry's
            /// key plus the pab suffix. With a reference of 2.0 and a pressure of 4.0 the stored
            /// value is 0.5; a pressure of 0 gives infinity.
            /// </summary>
            public void NormalizeFlows()
            {
                double reference = FindReferenceValue();

                foreach (Setting setting in PressureSeries)
                {
                    double ratio = reference / setting.ValueAsDouble();
                    DifferenceSeries.AddOrReplace(new Setting(setting.Name() + StringTable.pab(), ratio, StringTable.GetString67(), ReportFlags.None));
                }
            }

            /// <summary>
            /// Returns a new Sample holding only the positions whose value in the chosen series
            /// lies in [min, max], ends included. All seven series are copied by position, so each
            /// must have an entry at every kept position; for DifferenceSeries that means
            /// NormalizeFlows has already run.
            /// </summary>
            public ExperimentReport.Sample FilterByRange(string column, double min, double max)
            {
                Sample result = new Sample(this.SampleId, Location, OperatorName, Remarks);

                MeasurementGroup series = GetSeries(column);
                int count = series.Count;

                for (int position = 0; position < count; position++)
                {
                    Setting setting = series[position];
                    double value = setting.ValueAsDouble();

                    if (value < min) continue;
                    if (value > max) continue;

                    result.HumiditySeries.AddOrReplace(HumiditySeries[position]);
                    result.CurrentSeries.AddOrReplace(CurrentSeries[position]);
                    result.TemperatureSeries.AddOrReplace(TemperatureSeries[position]);
                    result.FlowSeries.AddOrReplace(FlowSeries[position]);
                    result.PressureSeries.AddOrReplace(PressureSeries[position]);
                    result.NormSeries.AddOrReplace(NormSeries[position]);
                    result.DifferenceSeries.AddOrReplace(DifferenceSeries[position]);
                }

                return result;
            }

            /// <summary>
            /// min and max are compared with their incoming values, so the caller must seed them,
            /// for example with double.MaxValue and double.MinValue. On an empty series mean
            /// becomes NaN, because the sum is divided by zero as a double.
            /// </summary>
            public void ComputeStatistics(string column, ref double min, ref double max, ref double mean, ref double spread)
            {
                MeasurementGroup series = GetSeries(column);

                double sum = 0d;
                foreach (Setting setting in series)
                {
                    double value = setting.ValueAsDouble();

                    if (value <= min) min = value;
                    if (value >= max) max = value;

                    sum += value;
                }

                mean = sum / series.Count;
                spread = Statistics.StandardDeviation(series.Numbers);
            }

            /// <summary>
            /// Maps a column key to its series; any other key throws. FilterByRange, AddTable and
            /// AddBand all pick their series through this method.
            /// </summary>
            public MeasurementGroup GetSeries(string name)
            {
                if (name == StringTable.our()) return CurrentSeries;
                if (name == StringTable.ovn()) return TemperatureSeries;
                if (name == StringTable.ouq()) return HumiditySeries;
                if (name == StringTable.ovl()) return FlowSeries;
                if (name == StringTable.ovs()) return PressureSeries;
                if (name == StringTable.ovp()) return NormSeries;
                if (name == StringTable.ovu()) return DifferenceSeries;

                throw new Exception(StringTable.pac() + name + StringTable.pad());
            }

            /// <summary>
            /// Builds the shared entry key from humidity and current; FindReferenceValue relies on
            /// this same format for its lookup.
            /// </summary>
            private static string FormatKey(double humidity, double current)
            {
                return string.Format(StringTable.pae(), humidity, current);
            }

            /// <summary>
            /// Reads six cells whose addresses are built from index + 1, and adds one entry to each
            /// series under a key built from the row's humidity and current.
            /// </summary>
            public void LoadRow(SheetRow row, int index)
            {
                SheetCell humidityCell = row.Cell(string.Format(StringTable.paf(), index + 1));
                SheetCell currentCell = row.Cell(string.Format(StringTable.pag(), index + 1));
                SheetCell flowCell = row.Cell(string.Format(StringTable.GetString15(), index + 1));
                SheetCell temperatureCell = row.Cell(string.Format(StringTable.pah(), index + 1));
                SheetCell pressureCell = row.Cell(string.Format(StringTable.pai(), index + 1));
                SheetCell normCell = row.Cell(string.Format(StringTable.paj(), index + 1));

                // Each cell must hold a boxed double, since any other type or an empty cell throws
                // on unboxing.
                double humidity = (double)humidityCell.GetValue();
                double current = (double)currentCell.GetValue();
                double temperature = (double)temperatureCell.GetValue();
                double flow = (double)flowCell.GetValue();
                double pressure = (double)pressureCell.GetValue();
                double norm = (double)normCell.GetValue();

                string key = FormatKey(humidity, current);

                Setting humiditySetting = new Setting(key, humidity, StringTable.GetString602(), ReportFlags.None);
                Setting currentSetting = new Setting(key, current, StringTable.GetString604(), ReportFlags.None);
                Setting temperatureSetting = new Setting(key, temperature, StringTable.GetString604(), ReportFlags.None);
                Setting flowSetting = new Setting(key, flow, StringTable.GetString602(), ReportFlags.None);
                Setting pressureSetting = new Setting(key, pressure, StringTable.GetString600(), ReportFlags.None);
                Setting normSetting = new Setting(key, norm, StringTable.GetString606(), ReportFlags.None);

                HumiditySeries.AddOrReplace(humiditySetting);
                CurrentSeries.AddOrReplace(currentSetting);
                TemperatureSeries.AddOrReplace(temperatureSetting);
                FlowSeries.AddOrReplace(flowSetting);
                PressureSeries.AddOrReplace(pressureSetting);
                NormSeries.AddOrReplace(normSetting);
            }
        }

        /// <summary>
        /// Describes one AddTable output: the sheet, the header texts, the x column, an optional
        /// second x column (null to omit it) and the value column.
        /// </summary>
        private class TableSpec
        {
            public readonly string Title;
            public readonly string Subtitle;
            public readonly string RowLabel;
            public readonly string SheetName;
            public readonly string XColumn;
            public readonly string SecondaryXColumn;
            public readonly string ValueColumn;

            /// <summary>
            /// The parameters start with sheetName, which differs from the field order, so call
            /// sites pass the sheet name first.
            /// </summary>
            public TableSpec(
                string sheetName, string title, string subtitle, string rowLabel, string xColumn,
                string secondaryXColumn, string valueColumn)
            {
                this.SheetName = sheetName;
                this.Title = title;
                this.Subtitle = subtitle;
                this.RowLabel = rowLabel;
                this.XColumn = xColumn;
                this.SecondaryXColumn = secondaryXColumn;
                this.ValueColumn = valueColumn;
            }
        }
    }

    /// <summary>
    /// Report that adds an elapsed-seconds value to each total row and prepends reading, humidity
    /// and temperature to each summary row.
    /// </summary>
    [ToolboxItem(false)]
    public class SummaryReport : ReportBase
    {
        public SummaryReport(System.ComponentModel.IContainer container, string name)
            : base(container, name, LocalizedResources.GetResourceBytes07())
        {
            this.Title(StringTable.ous());
            Subtitle(StringTable.owt());
            Notes(StringTable.owu());
        }

        /// <summary>
        /// The file goes into a subfolder of the logs folder named after the instrument's product
        /// name. The name joins the instrument's and its channel's SerialNumber with the current
        /// timestamp.
        /// </summary>
        public static string BuildReportPath(Instrument instrument)
        {
            string folder = Path.Combine(AppHost.LogsFolder(), instrument.Identity().ProductName());
            string date = DateFormatter.FormatTimestamp(DateTime.Now);
            string website = instrument.Identity().Website;
            string email = instrument.Identity().SerialNumber();
            string channelEmail = instrument.GetChannel().Identity().SerialNumber();

            // An empty or null Website is replaced by GetString40; otherwise the website is
            // wrapped in GetString135 on both sides.
            string suffix = string.IsNullOrEmpty(website) ? StringTable.GetString40() : StringTable.GetString135() + website + StringTable.GetString135();

            string fileName = (StringTable.GetString589()
                + email + suffix + StringTable.FileNameJoiner() + channelEmail + StringTable.oww() + date + StringTable.otd());

            return Path.Combine(folder, fileName);
        }

        /// <summary>
        /// The first call sets StartTime to the current time, so that row shows 0 and later rows
        /// show whole seconds since then.
        /// </summary>
        public override void AppendTotalRow(MeasurementGroup records)
        {
            if (DateTime.MinValue == StartTime) StartTime = DateTime.Now;

            TimeSpan elapsed = DateTime.Now - StartTime;

            MeasurementGroup group = new MeasurementGroup(StringTable.nmy());
            // The cast to int truncates, so 2.9 elapsed seconds is recorded as 2.
            group.AddOrReplace(new Setting(StringTable.CachedText973(), (int)elapsed.TotalSeconds, StringTable.SecondsUnit(), ReportFlags.None));
            group.AddRange((IEnumerable<Setting>)records);

            base.AppendTotalRow(group);
        }

        public void AddSummaryRow(double reading, double humidity, double temperature, MeasurementGroup records)
        {
            MeasurementGroup group = new MeasurementGroup(StringTable.nmy());
            group.AddOrReplace(new Setting(StringTable.CachedText982(), reading, StringTable.GetString598(), ReportFlags.None));
            group.AddOrReplace(new Setting(StringTable.owy(), humidity, StringTable.GetString602(), ReportFlags.None));
            group.AddOrReplace(new Setting(StringTable.owz(), temperature, StringTable.GetString604(), ReportFlags.None));
            group.AddRange((IEnumerable<Setting>)records);

            base.AppendRow(group);
        }

        public new static readonly string[] FileFilters = new[] { StringTable.ndr() };
    }
}
