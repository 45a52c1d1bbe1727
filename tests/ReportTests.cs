using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Allocation;
using App.Interop;
using App.Reports;
using App.Strings;
using ClosedXML.Excel;
using Configuration;
using Xunit;

namespace Tests
{
    /// <summary>The measurement reports as a script makes them: from their templates, through the spreadsheet helper
    /// that Workbook loads beside the program, read back with ClosedXML and with the reports' own readers.</summary>
    public class ReportTests
    {
        private readonly string folder;

        public ReportTests()
        {
            AppHost.RootFolderName = "Tests-" + Guid.NewGuid().ToString("N");
            folder = AppHost.LogsFolder();
        }

        /// <summary>Puts the helper where Workbook looks for it: beside the program as it sees itself (under the test
        /// runner, which has no entry assembly, that is the work folder).</summary>
        internal static void InstallHelper()
        {
            Directory.CreateDirectory(AppHost.ExecutableDirectory());
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SpreadsheetHelper.dll"),
                Path.Combine(AppHost.ExecutableDirectory(), "SpreadsheetHelper.dll"), true);
        }

        /// <summary>The values of a sheet's cells by address, as ClosedXML reads the file.</summary>
        internal static Dictionary<string, object> Cells(string path, string sheet)
        {
            using (var workbook = new XLWorkbook(path))
                return workbook.Worksheet(sheet).CellsUsed().ToDictionary(c => c.Address.ToString(),
                    c => c.Value.IsNumber ? (object)c.Value.GetNumber() : c.Value.ToString());
        }

        private static Setting Value(string name, double value, string unit = "") => new Setting(name, value, unit);

        [Fact]
        public void TheReadmeScriptWritesATimedReportWithTheDeviceAndTheValuesItWasGiven()
        {
            InstallHelper();
            var script = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(script, "examples"))) script = Path.GetDirectoryName(script);
            script = Path.Combine(script, "examples", "ReportJob.cs");
            using (new DeviceStandIn.Device(App.Controls.PortNumbers.GetPortNumber()))
                Ui.RunProgram(form =>
                {
                    var page = ScriptPageTests.OpenScripts(form);
                    ScriptPageTests.SetScript(page, script);
                    Ui.OnUi(page, () => Ui.Field<System.Windows.Forms.Button>(page, "btnCommand").PerformClick());
                    Ui.WaitFor(() => form.StatusText == StringTable.FinishedMessage() ? form : null);
                });

            string path = Directory.GetFiles(Path.Combine(folder, "DC-100"), "*.xlsx").Single();
            Assert.Equal("'SN0001-www.norvane.example-_SN0001_", Path.GetFileName(path).Substring(0, 36));
            var header = Cells(path, "Section");
            Assert.Equal(("Measurement Report", "Field load over time", "Device Control (", "ReportJob"),
                (header["A1"], header["A2"], ((string)header["B5"]).Substring(0, 16), header["B6"]));
            Assert.Equal(("DC-100", "SN0001", "1.2.3", "Norvane", "SN0001", "+49 30 5550100"),
                (header["B8"], header["B9"], header["B10"], header["B11"], header["C15"], header["C16"]));
            var data = Cells(path, "Data");
            Assert.Equal(("Time", "temperature", "pressure", "[s]", "[C]", "[hPa]"), (data["A1"], data["B1"], data["C1"], data["A2"], data["B2"], data["C2"]));
            Assert.Equal((0d, 21d, 1001.5, 22d, 1002.5, 23d, 1003.5), (data["A3"], data["B3"], data["C3"], data["B4"], data["C4"], data["B5"], data["C5"]));
            Assert.InRange((double)data["A5"], 2, 3);
        }

        [Fact]
        public void EachLoggerReadsBackTheRecordsAndTablesItWrote()
        {
            InstallHelper();
            var channel = new ChannelLogger.ChannelRecord("Channel 1", "Flow", "run 1");
            var pair = new PairLogger.PairRecord("Gauge 1", "mm", ">= 0.5", "run 1");
            var range = new RangeLogger.RangeRecord("Gap 1", "mm", ">= 1", "run 1");
            var value = new ValueLogger.ValueRecord("Load 1", "kN", ">= 2", "run 1");
            for (int i = 0; i < 3; i++)
            {
                string key = "x" + i;
                channel.GetValues().AddOrReplace(Value(key, 10 * (i + 1)));
                channel.GetPrimaryValues().AddOrReplace(Value(key, 1.5 + i));
                channel.GetSecondaryValues().AddOrReplace(Value(key, 0.25 * i));
                pair.GetLowValues().AddOrReplace(Value(key, -i - 0.5));
                pair.GetHighValues().AddOrReplace(Value(key, i + 0.5));
                range.GetLowValues().AddOrReplace(Value(key, 100 + i));
                range.GetHighValues().AddOrReplace(Value(key, 1234.5 + i));
                value.GetValues().AddOrReplace(Value(key, 5 * i));
                value.GetAuxiliaryValues().AddOrReplace(Value(key, 0.125 * i));
            }

            string channelPath = ChannelLogger.BuildFilePath(folder);
            using (var logger = new ChannelLogger(null, channelPath))
            {
                logger.WriteRecords(new List<ChannelLogger.ChannelRecord> { channel });
                logger.WriteRowsWithBounds(new List<ChannelLogger.ChannelRecord> { channel });
                logger.WriteRowsWithoutBounds(new List<ChannelLogger.ChannelRecord> { channel });
            }
            string pairPath = PairLogger.BuildFilePath(folder);
            using (var logger = new PairLogger(null, pairPath))
            {
                logger.WriteRecord(pair);
                logger.WritePairRows(new List<PairLogger.PairRecord> { pair });
            }
            string rangePath = RangeLogger.BuildFilePath(folder);
            using (var logger = new RangeLogger(null, rangePath))
            {
                logger.WriteRecord(range);
                logger.WriteRangeRows(new List<RangeLogger.RangeRecord> { range });
            }
            string valuePath = ValueLogger.BuildFilePath(folder);
            using (var logger = new ValueLogger(null, valuePath))
            {
                logger.WriteRecord(value);
                logger.WriteValueRows(new List<ValueLogger.ValueRecord> { value });
            }

            var primary = Cells(channelPath, "Primary");
            Assert.Equal(("Flow", "Channel 1", "[ml/min]", "[mV]", 10d, 1.5, 30d, 3.5),
                (primary["A1"], primary["B1"], primary["A2"], primary["B2"], primary["A3"], primary["B3"], primary["A5"], primary["B5"]));
            Assert.False(primary.ContainsKey("A6"));
            Assert.Equal(("Channel 1", "Flow", "run 1"), (Cells(channelPath, "Section")["A21"], Cells(channelPath, "Section")["C21"], Cells(channelPath, "Section")["E21"]));

            ChannelLogger.ChannelRecord channelBack;
            using (var workbook = new Workbook(null, channelPath)) channelBack = ChannelLogger.ReadRecord(workbook);
            Assert.Equal(("Channel 1", "Flow", Path.GetFileName(channelPath)), (channelBack.GetTitle(), channelBack.GetCategory(), channelBack.GetDescription()));
            Assert.Equal(channel.GetValues().Numbers, channelBack.GetValues().Numbers);
            Assert.Equal(channel.GetPrimaryValues().Numbers, channelBack.GetPrimaryValues().Numbers);
            Assert.Equal(channel.GetSecondaryValues().Numbers, channelBack.GetSecondaryValues().Numbers);

            PairLogger.PairRecord pairBack;
            using (var workbook = new Workbook(null, pairPath)) pairBack = PairLogger.ReadRecord(workbook);
            Assert.Equal(("Gauge 1", "mm", ">= 0.5"), (pairBack.GetName(), pairBack.GetUnit(), pairBack.GetLowerValue()));
            Assert.Equal(pair.GetLowValues().Numbers, pairBack.GetLowValues().Numbers);
            Assert.Equal(pair.GetHighValues().Numbers, pairBack.GetHighValues().Numbers);

            RangeLogger.RangeRecord rangeBack;
            using (var workbook = new Workbook(null, rangePath)) rangeBack = RangeLogger.ReadRecord(workbook);
            Assert.Equal(("Gap 1", "mm", ">= 1"), (rangeBack.GetName(), rangeBack.GetUnit(), rangeBack.GetLowerBound()));
            Assert.Equal(range.GetLowValues().Numbers, rangeBack.GetLowValues().Numbers);
            Assert.Equal(range.GetHighValues().Numbers, rangeBack.GetHighValues().Numbers);

            ValueLogger.ValueRecord valueBack;
            using (var workbook = new Workbook(null, valuePath)) valueBack = ValueLogger.ReadRecord(workbook);
            Assert.Equal(("Load 1", "kN", ">= 2"), (valueBack.GetName(), valueBack.GetUnit(), valueBack.GetLowerBound()));
            Assert.Equal(value.GetValues().Numbers, valueBack.GetValues().Numbers);
            Assert.Equal(value.GetAuxiliaryValues().Numbers, valueBack.GetAuxiliaryValues().Numbers);
        }

        [Fact]
        public void ChartComponentsWriteTheirSeriesGridThresholdsAndStatus()
        {
            InstallHelper();
            var curve = new PriceChartComponent.PriceRow("Curve 1", "rising", "V");
            for (int i = 0; i < 4; i++)
            {
                curve.XValues().AddOrReplace(Value("p" + i, i));
                curve.YValues().AddOrReplace(Value("p" + i, 2.5 * i));
            }
            string curvePath = PriceChartComponent.BuildFilePath(folder);
            using (var chart = new PriceChartComponent(null, curvePath))
            {
                chart.WriteRecord(curve);
                chart.WriteTable(new List<PriceChartComponent.PriceRow> { curve });
            }
            PriceChartComponent.PriceRow curveBack;
            using (var workbook = new Workbook(null, curvePath)) curveBack = PriceChartComponent.ReadRecord(workbook);
            Assert.Equal(("Curve 1", "rising"), (curveBack.Name(), curveBack.Label()));
            Assert.Equal(curve.XValues().Numbers, curveBack.XValues().Numbers);
            Assert.Equal(curve.YValues().Numbers, curveBack.YValues().Numbers);

            string statusPath = Path.Combine(folder, "status.xlsx");
            using (var chart = new StatusChartComponent(null, statusPath))
            {
                chart.AppendStatusValues(1, 20, new MeasurementGroup("m", Value("status.a", 5).WithRange(4.5, 5.5)));
                chart.ShowStatus();
                Assert.True(chart.AllValid());
                chart.Save();
                Assert.Equal("OK", Cells(statusPath, "Section")["B17"]);
                chart.AppendStatusRecord(2, 21, new MeasurementGroup("m", new Setting("status.a", 7d, "V", ReportFlags.OutOfRange)));
                chart.ShowStatus();
            }
            var status = Cells(statusPath, "Data");
            Assert.Equal(("Set point", "Low", "High", "Valid", "status a"), (status["A1"], status["C1"], status["D1"], status["E1"], status["F1"]));
            Assert.Equal((1d, 20d, 4.5, 5.5, "true", 5d), (status["A3"], status["B3"], status["C3"], status["D3"], status["E3"], status["F3"]));
            Assert.Equal((2d, "false", 7d), (status["A4"], status["E4"], status["F4"]));
            Assert.Equal("NG", Cells(statusPath, "Section")["B17"]);

            string gridPath = Path.Combine(folder, "grid.xlsx");
            using (var chart = new ForecastChartComponent(null, gridPath))
            {
                chart.UpdateCursors(new MeasurementGroup("m", Value("column", 30), Value("row", 1), Value("value", 0.5)));
                chart.UpdateCursors(new MeasurementGroup("m", Value("column", 40), Value("row", 2), Value("value", 0.75)));
                chart.AppendTotals(1, 2, 3, new MeasurementGroup("m", Value("flow", 4)));
            }
            var grid = Cells(gridPath, "Grid");
            Assert.Equal((30d, 40d, 1d, 2d, 0.5, 0.75), (grid["B2"], grid["C2"], grid["A3"], grid["A4"], grid["B3"], grid["C4"]));
            Assert.Equal(("Current value", "Humidity", "Temperature", "flow", 1d, 4d),
                (Cells(gridPath, "Data")["A1"], Cells(gridPath, "Data")["B1"], Cells(gridPath, "Data")["C1"], Cells(gridPath, "Data")["D1"], Cells(gridPath, "Data")["A3"], Cells(gridPath, "Data")["D3"]));

            string thresholdPath = Path.Combine(folder, "threshold.xlsx");
            using (var chart = new ThresholdChartComponent(null, thresholdPath))
            {
                chart.AppendThresholds(50, 90, 150);
                chart.AppendSeries(12.5, new MeasurementGroup("m", Value("flow", 3)));
                chart.AppendTotalRow(new MeasurementGroup("m", Value("flow", 3)));
                chart.AppendTotalRow(new MeasurementGroup("m", Value("flow", 4)));
            }
            var thresholds = Cells(thresholdPath, "Thresholds");
            Assert.Equal((50d, 1.5, 2.5), (thresholds["B2"], thresholds["B3"], thresholds["B4"]));
            var totals = Cells(thresholdPath, "Totals");
            Assert.Equal(("Time", "[s]", 0d, 4d, 0d, 3d, 4d), (totals["A1"], totals["A2"], totals["A3"], totals["B3"], totals["A4"], totals["B4"], totals["B5"]));
            Assert.Equal(12.5, Cells(thresholdPath, "Data")["A3"]);
        }

        [Fact]
        public void ExperimentGridIsBuiltFromASampleWorkbookAndTheSummaryAddsItsTotals()
        {
            InstallHelper();
            // a sample workbook as the program writes it: the sample's line, then humidity, current, temperature,
            // pressure, norm and flow rows
            string samplePath = ExperimentReport.BuildOutputPath(folder);
            using (var report = new ExperimentReport(null, samplePath))
            {
                report.AppendSampleRow(new ExperimentReport.Sample("S1", "Chamber A", "Ada", "first run"));
                foreach (var row in new[] { new[] { 20d, 0, 25, 100, 1, 10 }, new[] { 20d, 1, 26, 110, 1, 11 }, new[] { 40d, 0, 27, 120, 1, 12 }, new[] { 40d, 1, 28, 130, 1, 13 } })
                    report.AppendRow(new MeasurementGroup("sample", Value("humidity", row[0], "%"), Value("current", row[1], "A"), Value("temperature", row[2], "C"),
                        Value("pressure", row[3], "kPa"), Value("norm", row[4]), Value("flow", row[5], "l/min")));
            }
            ExperimentReport.Sample sample;
            using (var workbook = new Workbook(null, samplePath)) sample = ExperimentReport.LoadSample(workbook);
            Assert.Equal(("S1", "Chamber A", "Ada"), (sample.SampleId, sample.Location, sample.OperatorName));

            string gridPath = Path.Combine(folder, "experiment.xlsx");
            using (var report = new ExperimentReport(null, gridPath))
            {
                report.BuildReport(new List<ExperimentReport.Sample> { sample });
                report.AppendStatus(true);
            }
            // the flows at each humidity across, the temperature at each current down, the pressures relative to
            // the one at 20 % and 0 A inside
            var grid = Cells(gridPath, "Grid");
            Assert.Equal((2d, 2d), (grid["B1"], grid["D1"]));
            Assert.Equal((10.5, 12.5, 26d, 1d, 0.833, 27d, 0.909, 0.769),
                (grid["B3"], grid["C3"], grid["A4"], grid["B4"], grid["C4"], grid["A5"], grid["B5"], grid["C5"]));
            Assert.Equal("Passed", Cells(gridPath, "Section")["B17"]);

            string summaryPath = Path.Combine(folder, "summary.xlsx");
            using (var report = new SummaryReport(null, summaryPath))
            {
                report.AddSummaryRow(1.5, 40, 25, new MeasurementGroup("m", Value("flow", 10)));
                report.AppendTotalRow(new MeasurementGroup("m", Value("flow", 10)));
                report.AppendTotalRow(new MeasurementGroup("m", Value("flow", 12)));
            }
            var totals = Cells(summaryPath, "Totals");
            Assert.Equal(("Time", "flow", 12d, 10d, 12d), (totals["A1"], totals["B1"], totals["B3"], totals["B4"], totals["B5"]));
            var data = Cells(summaryPath, "Data");
            Assert.Equal((1.5, 40d, 25d, 10d), (data["A3"], data["B3"], data["C3"], data["D3"]));
        }

        [Fact]
        public void RangeReportsJudgeValuesInsideAndOutsideAndTheOthersWriteTheirTimesAndCounts()
        {
            InstallHelper();
            var tolerance = new NominalRangeReport.ToleranceRange(10, 10.1, 0.2, 0.5);
            string nominalPath = Path.Combine(folder, "nominal.xlsx");
            using (var report = new NominalRangeReport(null, nominalPath))
            {
                report.WriteRangeResults(tolerance, new MeasurementGroup("m", Value("value", 10.25)));
                report.UpdateStatus();
                report.Save();
                Assert.Equal("OK", Cells(nominalPath, "Section")["B17"]);
                report.WriteRangeResults(tolerance, new MeasurementGroup("m", Value("value", 10.75)));
                report.UpdateStatus();
            }
            var nominal = Cells(nominalPath, "Data");
            Assert.Equal(("Nominal", "Mean", "Scale", "Lower", "Upper", "Judgement"), (nominal["A1"], nominal["B1"], nominal["C1"], nominal["D1"], nominal["E1"], nominal["F1"]));
            Assert.Equal((10d, 10.1, 0.2, 9.5, 10.5, "true", 10.25), (nominal["A3"], nominal["B3"], nominal["C3"], nominal["D3"], nominal["E3"], nominal["F3"], nominal["G3"]));
            Assert.Equal(("false", 10.75), (nominal["F4"], nominal["G4"]));
            Assert.Equal("NG", Cells(nominalPath, "Section")["B17"]);

            string rangePath = Path.Combine(folder, "range.xlsx");
            using (var report = new ValueRangeReport(null, rangePath))
            {
                report.WriteRangeResults(new ValueRangeReport.ValueRange(10, 9.8, 0.5), new MeasurementGroup("m", Value("value", 9.25)));
                report.UpdateStatus();
            }
            var range = Cells(rangePath, "Data");
            Assert.Equal(("Scale", 0.5, 9.5, 10.5, "false"), (range["B1"], range["B3"], range["C3"], range["D3"], range["E3"]));
            Assert.Equal("NG", Cells(rangePath, "Section")["B17"]);

            string timingPath = Path.Combine(folder, "timing.xlsx");
            using (var report = new TimingReport(null, timingPath))
                report.WriteTimes(3, 60, 90, 120);
            var timing = Cells(timingPath, "Timing");
            Assert.Equal((3d, 1d, 1.5, 2d), (timing["B2"], timing["B3"], timing["B4"], timing["B5"]));

            string countPath = Path.Combine(folder, "count.xlsx");
            using (var report = new CountReport(null, countPath))
            {
                report.WriteCount(7, new MeasurementGroup("m", Value("flow", 1.25)));
                report.WriteCount(8, new MeasurementGroup("m", Value("flow", 1.5)));
            }
            var count = Cells(countPath, "Data");
            Assert.Equal(("Count", "flow", 7d, 1.25, 8d, 1.5), (count["A1"], count["B1"], count["A3"], count["B3"], count["A4"], count["B4"]));
        }

        [Fact]
        public void TheDevicesJobsAreListedAndRunAndSummaryReport3WritesABlockOfLinesForEach()
        {
            InstallHelper();
            string path = Path.Combine(folder, "jobs.xlsx");
            using (new DeviceStandIn.Device(App.Controls.PortNumbers.GetPortNumber()))
            {
                var device = new Controller("127.0.0.1");
                device.Start();
                device.Items.Discover();
                var jobs = device.Items.Nodes.ToList();
                Assert.Equal(new[] { "Alarm test - check.", "Pressure zero - zero.", "Flow sweep - sweep." }, jobs.Select(job => job.Key()).ToArray());

                var error = Assert.Throws<Exception>(() => jobs[0].WaitForResult());
                Assert.Equal("The job 'Alarm test' could not be launched.", error.Message);
                jobs[1].WaitForResult();
                jobs[2].WaitForResult();
                Assert.Equal(("last", "final"), (jobs[1].Result(), jobs[2].Result()));
                Assert.Equal(new[] { "offset 0.02 bar", "span 6.48 bar" }, jobs[1].Entries().Select(entry => entry.Extra()).ToArray());
                Assert.Equal(new[] { "10", "60", "120" }, jobs[2].Entries().Select(entry => entry.Name()).ToArray());
                using (var report = new SummaryReport3(null, path))
                    report.FillLines(device.Items);
            }
            // a block a job: its line and state, its key, tag, address, kind (and "final" when flagged) and entries
            var lines = Cells(path, "Results");
            Assert.Equal(("NG", "Line 0: Alarm test", "OK", "Line 1: Pressure zero", "OK", "Line 2: Flow sweep", "NG"),
                (lines["E2"], lines["A4"], lines["E4"], lines["A10"], lines["E10"], lines["A18"], lines["E18"]));
            Assert.Equal(("pressure.max @ port.a", "1.1.0.0", "sensor", "Entries", "offset 0.02 bar", "span 6.48 bar"),
                (lines["C12"], lines["C13"], lines["C14"], lines["A15"], lines["C15"], lines["C16"]));
            Assert.Equal(("final", "Incomplete", "limit at 112 l/min"), (lines["A21"], lines["C21"], lines["C26"]));
        }

        [Fact]
        public void WithoutTheHelperAReportGivesWorkbooksOwnMessage()
        {
            var error = Assert.Throws<NotSupportedException>(() => new TimedLogger(null, Path.Combine(folder, "timed.xlsx")));
            Assert.Equal(StringTable.WorkbookHelperMissing(), error.Message);
        }
    }
}
