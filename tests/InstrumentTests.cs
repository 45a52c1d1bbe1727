using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Allocation;
using App.Controls;
using App.Interop;
using App.Reports;
using App.Strings;
using App.Views;
using Instruments;
using InstrumentStandIn;
using Xunit;

namespace Tests
{
    /// <summary>The serial instrument drivers, called as a script calls them, against their stand-ins.</summary>
    public class InstrumentTests
    {
        private static readonly string Folder = ConfigurationManager.AppSettings["SerialPortFolder"];

        private static double Value(MeasurementGroup group, string name) => group.First(s => s.Name() == name).ValueAsDouble();

        [Fact]
        public void TheExampleScriptReadsThePowerMeterAndTheHeaterOnTheScriptPage()
        {
            AppHost.RootFolderName = "Tests-" + Guid.NewGuid().ToString("N");
            using (new SerialLine(Folder, "PowerMeter", "COM42"))
            using (new SerialLine(Folder, "TemperatureController", "COM43"))
                Ui.RunProgram(form =>
                {
                    var page = Ui.OpenPage<ScriptEditorForm>(form);
                    ScriptPageTests.SetScript(page, Path.Combine(ScriptPageTests.FindRoot(), "examples", "ReadInstruments.cs"));
                    Ui.OnUi(page, () => Ui.Field<Button>(page, "btnCommand").PerformClick());
                    Ui.WaitFor(() => form.StatusText == StringTable.FinishedMessage() ? form : null);
                    Ui.OnUi(page, () =>
                    {
                        Assert.Contains("Power meter, serial PM-0042 via COM42: Beam power 0.0", Ui.Field<LogTextBox>(page, "txtEvents").Text);
                        Assert.Contains("Heater controller, serial via COM43: Setting no. 1 10.000 V, Reading no. 1 12.000 V", Ui.Field<LogTextBox>(page, "txtEvents").Text);
                        Assert.Equal(new[] { "Beam power [W]", "Sensor head temp. [°C]", "Reading no. 1 [V]", "Reading no. 2 [A]" },
                            Enumerable.Range(1, 4).Select(i => Ui.Field<Label>(page, "lblName" + i).Text));
                        Assert.InRange(double.Parse(Ui.Field<Label>(page, "lblValue1").Text, CultureInfo.InvariantCulture), 0.048, 0.052);
                        Assert.Equal("12.000", Ui.Field<Label>(page, "lblValue3").Text);
                        Assert.Equal("1.500", Ui.Field<Label>(page, "lblValue4").Text);
                    });
                });
        }

        [Fact]
        public void SerialInstrumentIdentifiesItselfAndMeasuresItsChannelsInTheirResolutionAndUnits()
        {
            using (new SerialLine(Folder, "SerialInstrument", "COM41"))
            {
                var meter = SerialInstrument.Create(null);
                Assert.Equal("COM41", meter.ConnectionName());
                meter.Reconnect();
                Assert.Equal("Norvane,DMM-3000,SN40312,1.4.2", meter.Settings().Code());

                double thermocouple = meter.MeasureChannel(2, SerialInstrument.ChannelSelection.Primary);
                double resistanceThermometer = meter.MeasureChannel(2, SerialInstrument.ChannelSelection.Secondary);
                Assert.InRange(thermocouple, 22, 23.2);
                Assert.InRange(thermocouple - resistanceThermometer, 0.2, 0.4);
                Assert.InRange(meter.MeasureChannelAlt(1), 22.8, 23.2);
                double coarse = meter.MeasureCoarse(2);
                Assert.Equal(Math.Round(coarse, 2), coarse);
                Assert.Contains(Enumerable.Range(0, 5).Select(i => meter.MeasureFine(2)), fine => Math.Round(fine, 3) != fine);   // 4 digits, one in ten ends in 0
                Assert.InRange(meter.QueryValueFor(2, "K") - meter.QueryValueFor(2, "C"), 272.5, 273.8);

                Assert.InRange(meter.MeasureFirstPair(1), 110.1, 110.3);
                Assert.InRange(meter.MeasureSecondPair(3), 129.5, 129.7);
                Assert.Equal(42, meter.MeasureClamped(5, 42));

                meter.Send("BOGUS:COMMAND");
                Assert.Contains("-113", Assert.Throws<Exception>(() => meter.CheckError()).Message);
                Assert.Equal("Unknown temperature unit 'F'", Assert.Throws<Exception>(() => meter.QueryValueFor(2, "F")).Message);
                meter.CheckError();
                meter.Close();
            }
        }

        [Fact]
        public void PowerMeterReadsItsIdentityAndItsSettingsChangeWhatItMeasures()
        {
            using (new SerialLine(Folder, "PowerMeter", "COM42"))
            {
                var meter = PowerMeter.Create(null);
                meter.Reconnect();
                Assert.Equal("PM-0042", meter.Settings().Unit());
                Assert.Equal("2.1.0", meter.Settings().Note());
                Assert.InRange(meter.ReadTimestamp(), DateTime.Now.AddSeconds(-5), DateTime.Now.AddSeconds(5));
                Assert.InRange(meter.ReadFirstValue(), 0.48, 0.52);

                meter.SendValue(0.8);
                meter.SendLevel(10);
                var series = meter.Measurements().LoadSeries();
                Assert.Equal("Power meter, serial PM-0042 via COM42", series.Name);
                Assert.InRange(Value(series, "Beam power"), 0.048, 0.052);
                Assert.InRange(Value(series, "Sensor head temp."), 24, 26);
                Assert.Equal(0.8, Value(series, "Set wavelength"));
                meter.SendIndex(1);
                Assert.Equal(0.01, meter.ReadFirstValue());
                meter.Close();
            }
        }

        [Fact]
        public void TemperatureControllerRampsItsOutputAtTheRateToTheLimitItWasGiven()
        {
            using (new SerialLine(Folder, "TemperatureController", "COM43"))
            {
                var controller = TemperatureController.Create(null);
                controller.Reconnect();
                Assert.Equal("The current limit 7 A is outside 0 to 5 A.", Assert.Throws<Exception>(() => controller.SetLimit(7)).Message);
                controller.SetLimit(1.15);
                controller.SetRate(2.36);   // the instrument takes tenths
                var series = controller.Measurements().LoadSeries();
                Assert.Equal(2.4, Value(series, "Setting no. 1"));
                Assert.Equal(1.15, Value(series, "Setting no. 2"));
                Assert.Equal(0, Value(series, "Reading no. 1"));
                controller.SetRate(10);

                controller.SetPower(true);
                Thread.Sleep(500);
                double rising = Value(controller.Measurements().LoadSeries(), "Reading no. 1");
                Assert.InRange(rising, 3, 10);
                Thread.Sleep(1000);
                series = controller.Measurements().LoadSeries();
                Assert.Equal(9.2, Value(series, "Reading no. 1"));
                Assert.Equal(1.15, Value(series, "Reading no. 2"));
                Assert.Equal(8, Value(series, "Ratio 1 / 2"));
                controller.SetPower(false);
                controller.Close();
            }
        }

        [Fact]
        public void TelemetryReaderTakesTheFourTemperaturesFromTheLinesItReadsInTheBackground()
        {
            using (new SerialLine(Folder, "TelemetryReader", "COM44"))
            {
                var reader = TelemetryReader.Create(null);
                reader.Reconnect();
                for (int i = 0; i < 50 && reader.Measurements().LoadSeries().First().ValueAsDouble() == 0; i++) Thread.Sleep(100);
                var series = reader.Measurements().LoadSeries();
                reader.Close();
                Assert.InRange(Value(series, "Probe no.1"), 67.9, 72.1);
                Assert.InRange(Value(series, "Second probe"), 20.9, 22.1);
                Assert.Equal(Value(series, "Second probe") + 273.15, Value(series, "Second in K"), 6);
                Assert.InRange(Value(series, "3rd probe"), 36.2, 37);
                Assert.InRange(Value(series, "Probe no.4"), 3.7, 4.3);
            }
        }

        [Fact]
        public void RelayBoardSwitchesItsChannelsReadsTheirStatusAndSwitchesThemOffWhenClosed()
        {
            using (new SerialLine(Folder, "SerialChannel", "COM45"))
            {
                var board = new SerialChannel(null, "COM45");
                board.Reconnect();
                board.EnableChannel(0);
                board.EnableChannel(2);
                var status = board.Status().ReadStatus();
                Assert.Equal(new[] { "on", "off", "on", "off" }, status.Select(s => s.ValueAsString()));
                Assert.Equal("No such relay channel: 4", Assert.Throws<Exception>(() => board.EnableChannel(4)).Message);
                board.Close();

                var again = new SerialChannel(null, "COM45");
                again.Reconnect();
                Assert.All(again.Status().ReadStatus(), s => Assert.Equal("off", s.ValueAsString()));
                again.Close();
            }
        }

        [Fact]
        public void OscilloscopeChannelIsConfiguredSwitchesModesKeepsItsLimitsAndReadsTheSignal()
        {
            using (new SerialLine(Folder, "MeasurementChannel", "COM46"))
            {
                var scope = MeasurementChannel.Create(null);
                scope.Reconnect();
                scope.Configure(50, 100);
                Assert.Equal(MeasurementChannel.DisplayMode.Frequency, scope.Mode());
                var status = scope.Measurement().ReadStatus();
                Assert.InRange(Value(status, "Reading no. 1"), 0.99, 1.01);
                Assert.Equal(800, Value(status, "Reading no. 2"), 6);
                Assert.InRange(scope.ReadValue(), 995, 1005);

                scope.SetUpperLimit(20);
                Assert.Equal(MeasurementChannel.DisplayMode.Amplitude, scope.Mode());
                scope.SetLowerLimit(5);
                Assert.Equal(MeasurementChannel.DisplayMode.Frequency, scope.Mode());
                scope.ShowValue(500);
                status = scope.Measurement().ReadStatus();
                Assert.Equal(20, Value(status, "Setting no. 1"));
                Assert.Equal(5, Value(status, "Setting no. 2"));
                Assert.InRange(Value(status, "Reading no. 2"), 1980, 2020);
                scope.Close();
            }
        }

        [Fact]
        public void TemperatureBathGoesToTheLevelItIsSetToAndBackToTheDefaultLevelWhenClosed()
        {
            using (new SerialLine(Folder, "InstrumentClient", "COM47"))
            {
                var bath = InstrumentClient.Create(null);
                bath.Reconnect();
                bath.SetLevel(25, true);
                Thread.Sleep(1000);
                var record = bath.Reader.ReadMeasurements();
                Assert.Equal("Bath readings via COM47", record.Name);
                Assert.Equal(25, Value(record, "Target [C]"));
                Assert.InRange(Value(record, "Actual [C]"), 20.5, 24);
                bath.Close();

                var again = InstrumentClient.Create(null);
                again.Reconnect();
                Assert.Equal(20, Value(again.Reader.ReadMeasurements(), "Target [C]"));
                again.Dispose();
            }
        }

        [Fact]
        public void MixFlowSystemsSetTheirFlowsThroughTheCalibrationAndTheSplittersAndSampleThem()
        {
            using (new SerialLine(Folder, "PrimaryInstrument", "COM48"))
            {
                var mix = PrimaryInstrument.Create(null);
                mix.Reconnect();
                mix.SetFlows(100, 200);
                var sample = mix.Sampler().Sample();
                Assert.InRange(Value(sample, "Flow 0 (act)"), 99.7, 100.3);
                Assert.InRange(Value(sample, "Flow 1 (act)"), 199.7, 200.3);
                Assert.Equal(200, Value(sample, "Flow 1 (set)"));

                mix.Correction().LoadXml("<device><channel0><datapoint>0;0</datapoint><datapoint>1000;900</datapoint></channel0></device>");
                mix.PairSplitter().Split(2, 400, 25);
                Assert.Equal(new[] { 300d, 0, 100, 0 }, mix.CurrentValues());
                double[] flows = mix.ReadValues();
                Assert.InRange(flows[0], 329.7, 330.3);
                Assert.InRange(flows[2], 99.7, 100.3);
                mix.Close();
                var again = PrimaryInstrument.Create(null);
                again.Reconnect();
                Assert.Equal(new[] { 0d, 0, 0, 0 }, again.ReadValues());
                again.Dispose();
            }
            using (new SerialLine(Folder, "SecondaryInstrument", "COM49"))
            {
                var mix = SecondaryInstrument.Create(null);
                mix.Reconnect();
                Assert.Equal(new[] { 1000d, 1000, 1000, 0 }, mix.Limits());
                mix.FourWaySplitter().Split(200, 100, 50, 10);
                double[] flows = mix.ReadValues();
                Assert.InRange(flows[0], 89.7, 90.3);
                Assert.InRange(flows[1], 9.7, 10.3);
                Assert.InRange(flows[2], 99.7, 100.3);
                Assert.Equal(0, flows[3]);
                mix.Close();
            }
        }

        [Fact]
        public void ScenarioCurvesInterpolateBetweenTheirPointsAndRoundTripAsXml()
        {
            var config = new ChannelConfig();
            config.LoadXml("<device><channel1><datapoint>0;0</datapoint><datapoint>100;120</datapoint><datapoint>200;200</datapoint></channel1></device>");
            Assert.Equal(40, config.ReadChannel(0, 40));
            Assert.Equal(40, config.ReadChannel(1, 50), 6);
            Assert.Equal(140, config.ReadChannel(1, 150), 6);
            var xml = config.ToXml("mix", "Ada", "lab 2");
            var again = new ChannelConfig();
            again.Load(xml);
            Assert.Equal(140, again.ReadChannel(1, 150), 6);
            Assert.Equal("Channel must be a number below 4", Assert.Throws<Exception>(() => config.ReadChannel(4, 1)).Message);
        }

        [Fact]
        public void FirmwareUpdateChecksItsToolFirmwareAndTargetFilesEachWithItsOwnMessage()
        {
            string folder = Path.Combine(Path.GetTempPath(), "update-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string firmware = Path.Combine(folder, "fw.fwpack"), target = Path.Combine(folder, "board.json");
            var options = new UpdateOptions("/bin/true");
            string Fails(string tool, string fw, string to)
            {
                options.SetToolPath(tool);
                options.SetFirmwarePath(fw);
                options.SetTargetPath(to);
                return Assert.ThrowsAny<Exception>(() => FirmwareUpdater.RunUpdate(options)).Message;
            }
            Assert.Equal("The update tool was not found; install it first.", Fails(Path.Combine(folder, "missing"), firmware, target));
            Assert.Equal("No firmware file has been chosen.", Fails("/bin/true", "", target));
            Assert.Equal("The firmware file is missing.", Fails("/bin/true", firmware, target));
            File.WriteAllText(firmware, "image");
            File.WriteAllText(Path.Combine(folder, "fw.bin"), "image");
            Assert.Equal("The firmware file is not a .fwpack package.", Fails("/bin/true", Path.Combine(folder, "fw.bin"), target));
            Assert.Equal("No target description has been chosen.", Fails("/bin/true", firmware, ""));
            Assert.Equal("The target description is missing.", Fails("/bin/true", firmware, target));
            File.WriteAllText(target, "{}");
            File.WriteAllText(Path.Combine(folder, "board.xml"), "<a/>");
            Assert.Equal("The target description should be a .json file.", Fails("/bin/true", firmware, Path.Combine(folder, "board.xml")));
            Assert.Equal("The update tool quit with exit code 1", Fails("/bin/false", firmware, target));
            options.SetToolPath("/bin/true");
            FirmwareUpdater.RunUpdate(options);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void APortThatNoInstrumentAnswersTimesOutWithTheDriversOwnMessage()
        {
            using (new SerialLine(Folder, null, PowerMeter.ResourceName(), "COM50"))
            {
                var meter = PowerMeter.Create(null);
                var error = Assert.Throws<TimeoutException>(() => meter.Reconnect());
                Assert.Equal("COM50 did not answer 'SN?' in time (read: '')", error.Message);
                Assert.StartsWith("Timeout on port COM50, sent: SN?", error.InnerException.Message);
                meter.Close();
            }
        }
    }
}
