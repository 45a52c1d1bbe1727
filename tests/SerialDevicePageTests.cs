using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using App.Controls;
using App.Editor;
using App.Interop;
using App.Strings;
using App.Views;
using App.Xml;
using DeviceStandIn;
using Xunit;

namespace Tests
{
    /// <summary>The logger, sampling and device settings pages against the device stand-in, in the program as its start runs it.</summary>
    public class SerialDevicePageTests : IDisposable
    {
        private readonly Device device = new Device(PortNumbers.GetPortNumber());

        public SerialDevicePageTests()
        {
            AppHost.RootFolderName = "Tests-" + Guid.NewGuid().ToString("N");
            // as in a new process, no page has opened a session yet
            typeof(SessionSettingsForm).GetMethod("SetActiveSession", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { null });
        }

        public void Dispose() => device.Dispose();

        private string Tag(string key) => device.Answer(new FramedMessage(key)).Value2;

        private static string Text(Control control) => (string)control.Invoke(new Func<string>(() => control.Text));

        private static T Shown<T>(int seconds = 30) where T : Form => Ui.WaitFor(() => Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible), seconds);

        /// <summary>The page's Open button, then the device the search found.</summary>
        private static void OpenDevice(SessionSettingsForm page)
        {
            page.BeginInvoke(new Action(Ui.Field<ExtendedButton>(page, "openButton").PerformClick));
            var dialog = Shown<LoadingDialog>();
            Ui.WaitFor(() => dialog.Items.Count == 1 && Ui.Field<ExtendedButton>(dialog, "refreshButton").Enabled ? dialog : null);
            Ui.OnUi(dialog, () => Ui.Field<OwnerDrawListBox>(dialog, "itemListBox").SelectedIndexPosition = 0);
            var ok = Ui.WaitFor(() => Ui.Field<ExtendedButton>(dialog, "okButton") is var button && button.Enabled ? button : null);
            Ui.OnUi(dialog, ok.PerformClick);
        }

        /// <summary>Answers the message box that is shown next.</summary>
        private static void Answer(DialogResult result, int seconds = 30)
        {
            var box = Shown<ConfirmDialog2>(seconds);
            Ui.OnUi(box, () => box.DialogResult = result);
            Ui.WaitFor(() => box.Visible ? null : box);
        }

        [Fact]
        public void TheLoggerChartsAndLogsTheDeviceAndKeepsItsSettings()
        {
            string folder = Path.Combine(Path.GetTempPath(), "Logger-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Ui.RunProgram(form =>
            {
                var page = Ui.OpenPage<LoggerForm>(form);
                Ui.OnUi(page, () =>
                {
                    LoggerForm.LogFolder = folder;
                    Ui.Field<StyledCheckBox>(page, "_chkC1").Checked = false;
                    Ui.Field<StyledCheckBox>(page, "_chkC2").Checked = true;
                    Ui.Field<StyledCheckBox>(page, "_chkC4").Checked = true;
                });
                OpenDevice(page);
                var chart = Ui.Field<ChartPanel>(page, "dcpCurve");
                Ui.WaitFor(() => Ui.Field<IList>(chart, "points").Count >= 3 ? chart : null);
                string[] lines = null;
                Ui.OnUi(page, () => lines = File.ReadAllLines(Directory.GetFiles(folder, "log_SN0001_*.csv").Single()));
                Assert.Equal("Time;Current value;Zeroing;Minimum (rel.);Upper value;Accuracy;Samples;State;Alpha;Beta;Gamma", lines[0]);
                Assert.EndsWith(";1.5;2.500;3.500", lines[2]);
                var open = Ui.Field<ExtendedButton>(page, "openButton");
                Ui.WaitFor(() => Text(open) == StringTable.oil() ? open : null);

                Assert.True(Convert.ToInt32(Tag("count"), 16) >= 3);
                Ui.OnUi(page, () => page.GetType().GetMethod("_Machine_Setup", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { null, null }));
                Assert.True(Convert.ToInt32(Tag("count"), 16) <= 1);

                page.BeginInvoke(new Action(Ui.Field<ExtendedButton>(page, "openButton").PerformClick));
                Ui.WaitFor(() => Tag("armed") == "true" ? page : null);
                Ui.WaitFor(() => Text(open) == StringTable.obu() ? open : null);

                // closing the window while the logger runs asks first: OK keeps it open, Abort stops and closes it
                OpenDevice(page);
                Ui.WaitFor(() => LoggerForm.GetIsRunning() ? page : null);
                form.BeginInvoke(new Action(form.Close));
                Answer(DialogResult.OK);
                Assert.True((bool)form.Invoke(new Func<bool>(() => form.Visible)));
                form.BeginInvoke(new Action(form.Close));
                Answer(DialogResult.Abort);
                Ui.WaitFor(() => form.IsDisposed ? form : null);
                Assert.False(LoggerForm.GetIsRunning());
            });

            LoggerForm.LogFolder = Path.GetTempPath();
            Ui.RunProgram(form =>
            {
                var page = Ui.OpenPage<LoggerForm>(form);
                Ui.OnUi(page, () =>
                {
                    Assert.Equal(folder, LoggerForm.LogFolder);
                    Assert.False(Ui.Field<StyledCheckBox>(page, "_chkC1").Checked);
                    Assert.True(Ui.Field<StyledCheckBox>(page, "_chkC2").Checked);
                });
            });
        }

        [Fact]
        public void SamplingRunsBothPhasesAndWritesTheSampleIntoTheDevicesExtent()
        {
            Ui.RunProgram(form =>
            {
                var page = Ui.OpenPage<SamplingForm>(form);
                OpenDevice(page);
                var input = Shown<InputDialog>();
                Assert.Equal("100", input.Input);
                Ui.OnUi(input, () => { input.Input = "80"; input.DialogResult = DialogResult.OK; });
                Answer(DialogResult.OK);
                var started = DateTime.Now;
                Answer(DialogResult.OK, 140);
                Assert.InRange((DateTime.Now - started).TotalSeconds, 120, 130);
                var status = Ui.Field<StyledLabel2>(page, "labelLimit_");
                Ui.WaitFor(() => Text(status) == StringTable.StatusPrefix() + StringTable.FinishedStatus() ? status : null, 200);
                Assert.InRange((DateTime.Now - started).TotalSeconds, 300, 320);
                Ui.WaitFor(() => Tag("armed") == "true" ? page : null);

                var extent = Extent.Parse(Tag("extent"));
                Assert.Equal(new[] { 0d, 80d }, new[] { extent.MinY, extent.MaxY });
                Assert.InRange(extent.MinX, 40, 60);
                Assert.Equal(Tag("extent"), Tag("range"));
            });
        }

        [Fact]
        public void SamplingRefusesATargetBelowOneAndCancelRestoresTheExtent()
        {
            Ui.RunProgram(form =>
            {
                var page = Ui.OpenPage<SamplingForm>(form);
                var status = Ui.Field<StyledLabel2>(page, "labelLimit_");
                OpenDevice(page);
                var input = Shown<InputDialog>();
                Ui.OnUi(input, () => { input.Input = "0.5"; input.DialogResult = DialogResult.OK; });
                Ui.WaitFor(() => Text(status) == StringTable.StatusPrefix() + StringTable.InvalidInputStatus() ? status : null);
                Ui.WaitFor(() => Tag("armed") == "true" ? page : null);

                OpenDevice(page);
                input = Shown<InputDialog>();
                Ui.OnUi(input, () => { input.Input = "90"; input.DialogResult = DialogResult.OK; });
                Answer(DialogResult.OK);
                Ui.WaitFor(() => Text(status) == StringTable.StatusPrefix() + StringTable.FirstPhaseStatus() ? status : null);
                device.Answer(new FramedMessage("extent", "1;2;3;4"));
                Ui.OnUi(page, Ui.Field<ExtendedButton>(page, "openButton").PerformClick);
                Ui.WaitFor(() => Text(status) == StringTable.StatusPrefix() + StringTable.CancelledStatus() ? status : null);
                Assert.Equal("0;100;0;100", Tag("extent"));
            });
        }

        /// <summary>Clicks the item of the context menu that is shown (Mono keeps every tool strip in ToolStripManager).</summary>
        private static void ClickMenuItem(string text)
        {
            var strips = (IEnumerable)typeof(ToolStripManager).GetField("toolstrips", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            var menu = strips.Cast<object>().Select(s => s is WeakReference weak ? weak.Target : s).OfType<ContextMenuStrip>().Last(m => m.Visible);
            menu.Items.Cast<ToolStripItem>().Single(item => item.Text == text).PerformClick();
        }

        /// <summary>Types a path into the file dialog that is shown and accepts it.</summary>
        private static void ChooseFile(string path)
        {
            var form = Ui.WaitFor(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "DialogForm"));
            var dialog = Ui.Field<FileDialog>(form, "owner");
            Ui.OnUi(form, () =>
            {
                Ui.Field<ComboBox>(dialog, "fileNameComboBox").Text = path;
                Ui.Field<Button>(dialog, "openSaveButton").PerformClick();
            });
        }

        [Fact]
        public void TheDeviceSettingsAreReadWrittenSavedAndOpened()
        {
            string storage = Path.Combine(Path.GetTempPath(), "Settings-" + Guid.NewGuid().ToString("N"));
            string file = Path.Combine(storage, "settings.xml");
            Ui.RunProgram(form =>
            {
                Ui.OpenPage<ConsoleForm>(form);   // it connects a plain Controller by itself
                var page = Ui.OpenPage<DocumentEditorForm>(form);
                AddressTextBox Box(string name) => Ui.Field<AddressTextBox>(page, name);
                Ui.WaitFor(() => Text(Box("addressBox")) == "10" ? page : null);
                // the search dialog closes the port; cancelled, the page reads the device again
                var opening = page.BeginInvoke(new Action(Ui.Field<ExtendedButton>(page, "openButton").PerformClick));
                var search = Shown<LoadingDialog>();
                Ui.WaitFor(() => Ui.Field<ExtendedButton>(search, "refreshButton").Enabled ? search : null);
                Ui.OnUi(search, search.Close);
                Ui.WaitFor(() => opening.IsCompleted ? search : null);
                Ui.OnUi(page, () => Ui.Click(Ui.Field<StyledLinkLabel>(page, "readLink")));
                Assert.Equal(StringTable.SettingsReadMessage(), form.StatusText);
                Directory.CreateDirectory(storage);
                Ui.OnUi(page, () =>
                {
                    DocumentEditorForm.StoragePath = storage;
                    Assert.Equal(new[] { "RS232", "NORM", "115200 baud", "Off", "CH1", "1", "0", "100" },
                        new[] { "fontBox", "modeBox", "baudRateBox", "logBox", "idBox", "scaleBox", "offsetBox", "spanBox" }.Select(name => Box(name).Text));
                    Ui.Click(Ui.Field<IconButton>(page, "baudRateButton"));
                    ClickMenuItem("9600 baud");
                    Box("addressBox").Text = "300";
                    Assert.True(Ui.Field<IconButton>(page, "addressError").Visible);
                    Ui.Click(Ui.Field<StyledLinkLabel>(page, "writeLink"));
                    Assert.Equal(StringTable.InvalidSettingsMessage(), form.StatusText);
                    Box("addressBox").Text = "20";
                    Box("idBox").Text = "LAB7";
                    Box("scaleBox").Text = "2.5";
                    Box("offsetBox").Text = "5";
                    Box("spanBox").Text = "80";
                });
                var write = Ui.WaitFor(() => Ui.Field<StyledLinkLabel>(page, "writeLink") is var link && link.Enabled ? link : null);
                Ui.OnUi(page, () => Ui.Click(write));
                Assert.Equal(StringTable.SettingsWrittenMessage(), form.StatusText);
                Assert.Equal(new[] { "RS232;norm;20;9600;false", "5;80", "standard;2.5;true;LAB7" }, new[] { Tag("header"), Tag("span"), Tag("label") });

                Ui.OnUi(page, () =>
                {
                    Box("idBox").Text = "X";
                    Ui.Click(Ui.Field<StyledLinkLabel>(page, "readLink"));
                    Assert.Equal(new[] { "20", "9600 baud", "LAB7", "2.5", "5", "80" },
                        new[] { "addressBox", "baudRateBox", "idBox", "scaleBox", "offsetBox", "spanBox" }.Select(name => Box(name).Text));
                });

                page.BeginInvoke(new Action(() => Ui.Click(Ui.Field<StyledLinkLabel>(page, "saveLink"))));
                ChooseFile(file);
                Ui.WaitFor(() => File.Exists(file) ? file : null);
                Assert.Equal("20", XDocument.Load(file).Root.Element("port").Element("address").Value);
                Ui.OnUi(page, () => Box("idBox").Text = "OTHER");
                page.BeginInvoke(new Action(() => Ui.Click(Ui.Field<StyledLinkLabel>(page, "openLink"))));
                ChooseFile(file);
                Ui.WaitFor(() => Text(Box("idBox")) == "LAB7" ? page : null);

                // the console page connects from its Open dialog: the hidden settings page does not refresh, and shown again reads the device
                var console = Ui.OpenPage<ConsoleForm>(form);
                form.BeginInvoke(new Action(Ui.Field<Button>(console, "openButton").PerformClick));
                var scan = Shown<ScanDialog>();
                Ui.WaitFor(() => scan.StatusText.Length != 0 && Ui.Field<ExtendedButton>(scan, "btnSearch").Enabled ? scan : null);
                Ui.OnUi(scan, () => { scan.ModeOneChecked = false; scan.ModeThreeChecked = true; Ui.Field<ExtendedButton>(scan, "btnSearch").PerformClick(); });
                Ui.WaitFor(() => scan.FoundDevices.Count == 1 ? scan : null);
                Ui.OnUi(scan, () => Ui.Field<OwnerDrawListBox>(scan, "plbPorts").SelectedIndexPosition = 0);
                var connect = Ui.WaitFor(() => Ui.Field<ExtendedButton>(scan, "btnConnect") is var button && button.Enabled ? button : null);
                Ui.OnUi(scan, connect.PerformClick);
                Ui.WaitFor(() => form.StatusText == StringTable.GetConnectedMessage() ? form : null);
                System.Threading.Thread.Sleep(3000);
                Assert.True((bool)form.Invoke(new Func<bool>(() => form.Visible)));
                device.Answer(new FramedMessage("label", "standard;2.5;true;LAB9"));
                Assert.Same(page, Ui.OpenPage<DocumentEditorForm>(form));
                Ui.OnUi(page, () => Ui.Click(Ui.Field<StyledLinkLabel>(page, "readLink")));
                Assert.Equal(new[] { StringTable.SettingsReadMessage(), "LAB9" }, new[] { form.StatusText, Text(Box("idBox")) });

                // a read that fails leaves no settings, and the settings can't be edited
                device.Answer(new FramedMessage("header", "x"));
                Ui.OnUi(page, () => Ui.Click(Ui.Field<StyledLinkLabel>(page, "readLink")));
                Ui.OnUi(page, () => Assert.False(Ui.Field<TableLayoutPanel>(page, "settingsLayout").Enabled));
                device.Answer(new FramedMessage("header", "RS232;norm;20;9600;false"));
            });

            DocumentEditorForm.StoragePath = Path.GetTempPath();
            Ui.RunProgram(form =>
            {
                Ui.OpenPage<LoggerForm>(form);
                var page = Ui.OpenPage<DocumentEditorForm>(form);
                Assert.Equal(storage, DocumentEditorForm.StoragePath);
                Assert.Equal("20", Text(Ui.Field<AddressTextBox>(page, "addressBox")));
            });
        }

        [Fact]
        public void AScriptWritesPortProfilesToXmlAndReadsThemBack()
        {
            string script = Path.Combine(Path.GetTempPath(), "Profiles" + Guid.NewGuid().ToString("N") + ".cs");
            File.WriteAllText(script, @"using System.Linq;
using System.Xml.Linq;
using Allocation;
using App.Xml;
using Configuration;

public class Profiles : JobHost
{
    protected override void OnSetup()
    {
        var xml = XElement.Parse(""<Presets><Preset name='line' description='Line A' status='9600'><status><final name='start' value='100'/><final name='stop' value='250'/></status>""
            + ""<value><value name='parameter' value='7' unit='bar'/></value></Preset></Presets>"");
        string saved = new TagList(xml).Save().ToString();
        PortProfile profile = new TagList(XElement.Parse(saved)).Items()[0];
        Log().WriteLine(profile.Name() + '|' + profile.Description() + '|' + profile.BaudRate() + '|'
            + string.Join("","", profile.Framing().Select(section => section.Name() + '=' + section.Timeout())) + '|'
            + profile.FindParameter().Name2() + ' ' + profile.FindParameter().Title() + '|' + (saved == new TagList(XElement.Parse(saved)).Save().ToString()));
    }
}
");
            Ui.RunProgram(form =>
            {
                var page = Ui.OpenPage<ScriptEditorForm>(form);
                ScriptPageTests.SetScript(page, script);
                Ui.OnUi(page, () => Ui.Field<Button>(page, "btnCommand").PerformClick());
                Ui.WaitFor(() => form.StatusText == StringTable.FinishedMessage() ? form : null);
                Assert.Contains("line|Line A|9600|start=100,stop=250|7 bar|True", Text(Ui.Field<LogTextBox>(page, "txtEvents")));
            });
        }
    }

    /// <summary>The rules of a serial device's settings that the device settings page rests on.</summary>
    public class SerialSettingsTests
    {
        [Fact]
        public void SettingsKeepTheirValuesInXmlAndTheirLimits()
        {
            var settings = new SerialSettings { SlaveAddress = 247, Offset = 1.5, Span = 1.7, LogEnabled = true, FlowControl = Allocation.ExportMode.Usb, Parity = Allocation.OutputMode.Extended };
            settings.PortConfig = new ChannelSettings(DisplayMode.Numeric, "A;B", 100, false);
            var copy = new SerialSettings();
            copy.LoadXml(settings.ToXml());
            Assert.True(copy.SameAs(settings));
            Assert.True(settings.IsValid());

            foreach (Action<SerialSettings> change in new Action<SerialSettings>[]
            {
                s => s.SlaveAddress = 0, s => s.SlaveAddress = 248, s => s.Offset = -1, s => s.Span = 1.55,
                s => s.PortConfig.Label = "", s => s.PortConfig.Label = new string('x', 16), s => s.PortConfig.Level = 100.5, s => s.PortConfig.Level = 0.005,
            })
            {
                var broken = new SerialSettings();
                broken.CopyFrom(settings);
                change(broken);
                Assert.False(broken.IsValid());
            }
            Assert.Throws<FormatException>(() => ChannelSettingsText.ParseSettings(copy.PortConfig, "numeric;1;maybe;A"));
        }
    }
}
