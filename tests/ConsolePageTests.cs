using System;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Allocation;
using App.Controls;
using App.Editor;
using App.Interop;
using App.Shell;
using App.Strings;
using App.Views;
using App.Xml;
using DeviceStandIn;
using Xunit;

namespace Tests
{
    /// <summary>The session and console pages against the device stand-in, in the program as its start runs it.</summary>
    public class ConsolePageTests : IDisposable
    {
        private readonly Device device = new Device(PortNumbers.GetPortNumber());

        public ConsolePageTests()
        {
            AppHost.RootFolderName = "Tests-" + Guid.NewGuid().ToString("N");
        }

        public void Dispose() => device.Dispose();

        private static ConsoleForm OpenConsole(MainForm form)
        {
            ConsoleForm page = null;
            Ui.OnUi(form, () =>
            {
                var bar = Ui.Find<ItemSelectorBar>(form);
                Ui.Find<Button>(bar, b => b.Tag is ConsoleForm).PerformClick();
                page = (ConsoleForm)form.ActivePage;
            });
            return page;
        }

        private static string Log(ConsoleForm page) => (string)page.Invoke(new Func<string>(() => Ui.Field<LogTextBox>(page, "logTextBox").Text));

        private static string Identity(ConsoleForm page) => (string)page.Invoke(new Func<string>(() => Ui.Field<AddressTextBox>(page, "identityTextBox").Text));

        [Fact]
        public void OpenFindsTheDeviceAndStartsASession()
        {
            Ui.RunProgram(form =>
            {
                var page = OpenConsole(form);
                form.BeginInvoke(new Action(Ui.Field<Button>(page, "openButton").PerformClick));
                var dialog = Ui.WaitFor(() => Application.OpenForms.OfType<ScanDialog>().FirstOrDefault(f => f.Visible));
                Func<ScanDialog> idle = () => dialog.StatusText.Length != 0 && Ui.Field<ExtendedButton>(dialog, "btnSearch").Enabled ? dialog : null;
                Ui.WaitFor(idle);

                Ui.OnUi(dialog, () =>
                {
                    Ui.Field<AddressTextBox>(dialog, "txtAddress").Text = "0.1.0";
                    Ui.Field<ExtendedButton>(dialog, "btnSearch").PerformClick();
                });
                Ui.WaitFor(() => dialog.StatusText == StringTable.InvalidAddressMessage() ? dialog : null);
                Ui.WaitFor(idle);

                Ui.OnUi(dialog, () =>
                {
                    Ui.Field<AddressTextBox>(dialog, "txtAddress").Text = "0.1.0.0";
                    dialog.ModeOneChecked = false;
                    dialog.ModeThreeChecked = true;
                    Ui.Field<ExtendedButton>(dialog, "btnSearch").PerformClick();
                });
                Ui.WaitFor(() => dialog.FoundDevices.Count == 1 && dialog.StatusText == string.Format(StringTable.DevicesFoundFormat(), 1) ? dialog : null);
                Ui.OnUi(dialog, () =>
                {
                    var list = Ui.Field<OwnerDrawListBox>(dialog, "plbPorts");
                    list.SelectedIndexPosition = 0;
                    Assert.StartsWith("127.0.0.1 (Norvane", list.SelectedItemText);
                    Ui.Field<AddressTextBox>(dialog, "txtAddress").Text = "0.1.x";
                    Ui.Field<ExtendedButton>(dialog, "btnSearch").PerformClick();
                });
                Ui.WaitFor(() => dialog.StatusText == StringTable.InvalidAddressMessage() ? dialog : null);
                var connect = Ui.WaitFor(() => Ui.Field<ExtendedButton>(dialog, "btnConnect") is var button && button.Enabled ? button : null);
                Ui.OnUi(dialog, connect.PerformClick);

                Ui.WaitFor(() => form.StatusText == StringTable.GetConnectedMessage() ? form : null);
                Ui.WaitFor(() => Identity(page) == "DC-100 SN0001" ? page : null);

                form.BeginInvoke(new Action(Ui.Field<Button>(page, "openButton").PerformClick));
                dialog = Ui.WaitFor(() => Application.OpenForms.OfType<ScanDialog>().FirstOrDefault(f => f.Visible));
                Ui.WaitFor(() => dialog.StatusText == StringTable.InvalidAddressMessage() ? dialog : null);
                Ui.OnUi(dialog, () => Assert.Equal("0.1.0.0", dialog.Address.ToText()));
                Ui.OnUi(dialog, dialog.Close);
                Ui.WaitFor(() => dialog.IsHandleCreated ? null : form);
                Ui.WaitFor(() => GetSession(page).IsConnected() ? page : null);   // the dialog closed the port; cancelled, it opens it again
            });
            Assert.Equal("0.1.0.0", AppHost.PrimaryStateStore.ReadString(XmlSettingsStore.SettingsTitle() + "/" + StringTable.GetOptionsKey()));
        }

        [Fact]
        public void CommandsGoToTheDeviceAndTheHistoryAndPortAreKept()
        {
            Ui.RunProgram(form =>
            {
                var page = OpenConsole(form);
                Ui.WaitFor(() => Identity(page) == "DC-100 SN0001" ? page : null);
                Ui.OnUi(page, () =>
                {
                    Ui.Field<CommandComboBox>(page, "commandComboBox").Text = "  info.serial  ";
                    Ui.Field<Button>(page, "sendButton").PerformClick();
                    Ui.Field<CommandComboBox>(page, "commandComboBox").Text = "";
                    Ui.Field<Button>(page, "sendButton").PerformClick();
                    page.GetType().GetMethod("OnCommandMenuItemClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(page, new object[] { new ToolStripMenuItem(Controller.Protocols.Last()), EventArgs.Empty });
                    Ui.Click(Ui.Field<StyledLinkLabel>(page, "refreshSourcesLink"));
                    page.GetType().GetMethod("OnAlarmsLinkClicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(page, new object[] { null, null });
                });
                var lines = Log(page).Split('\n');
                Assert.Contains("info.serial SN0001", lines[0]);
                Assert.StartsWith(StringTable.GetString235(), lines[1]);
                Assert.Contains(Controller.Protocols.Last() + " DC-100", lines[2]);
                Assert.Contains("High pressure at inlet", lines[3]);
                Ui.OnUi(page, () => Assert.Equal(new object[] { "port.a", "port.b" }, Ui.Field<OwnerDrawListBox>(page, "sourcesListBox").ItemList.Cast<object>().ToArray()));
            });

            Ui.RunProgram(form =>
            {
                var page = OpenConsole(form);
                Ui.WaitFor(() => Identity(page) == "DC-100 SN0001" ? page : null);
                Ui.OnUi(page, () => Assert.Equal(new[] { Controller.Protocols.Last(), "info.serial" }, Ui.Field<BoundedStringSet>(page, "commandHistory").toArray()));
                var store = AppHost.PrimaryStateStore;
                Assert.Equal("127.0.0.1", store.ReadString(XmlSettingsStore.SettingsTitle() + "/" + StringTable.GetServerNameKey()));
            });
        }

        [Fact]
        public void ReconnectAndTheSettingsDialogWorkOnTheDevice()
        {
            Ui.RunProgram(form =>
            {
                var page = OpenConsole(form);
                Ui.WaitFor(() => Identity(page) == "DC-100 SN0001" ? page : null);
                form.BeginInvoke(new Action(() => form.ToggleSidePanel()));
                Ui.OnUi(form, () => Ui.Click(Ui.Find<LinkLabel>(form, l => l.Text == StringTable.GetCommandText())));
                Ui.WaitFor(() => form.StatusText == StringTable.GetReconnectedMessage() ? form : null);

                form.BeginInvoke(new Action(() => typeof(SessionSettingsForm).GetMethod("OnHelpLinkClicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(page, new object[] { null, null })));
                var closed = Ui.WaitFor(() => Application.OpenForms.OfType<SettingsForm>().FirstOrDefault(f => f.Visible));
                Ui.OnUi(closed, closed.Close);
                Ui.WaitFor(() => Application.OpenForms.OfType<SettingsForm>().Any() ? null : form);
                Assert.Equal("0", device.Answer(new FramedMessage(ContactRecord.ModeKey)).Value2);

                SettingsForm settings = null;
                Ui.OnUi(form, () =>
                {
                    settings = new SettingsForm(GetSession(page));
                    settings.Show();
                    var grid = Ui.Find<DataGridView>(settings);
                    Assert.Equal(4, grid.Rows.Count);
                    grid.Rows[0].Cells[1].Value = "8.25";
                    settings.Save();
                    settings.Close();
                });
                Assert.Equal("8.25", device.Answer(new FramedMessage("pressure.max")).Value2);

                var cache = GetSession(page).Cache();
                cache.ReadByPrefix();
                Assert.Equal(4, cache.Values.Count);
                Ui.OnUi(form, () => Ui.Click(Ui.Find<LinkLabel>(form, l => l.Text == StringTable.GetClearCacheText())));
                Assert.Equal(0, cache.Values.Count);
            });
        }

        private static Controller GetSession(ConsoleForm page) =>
            (Controller)typeof(SessionSettingsForm).GetMethod("GetActiveSession", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).Invoke(null, null);

        [Fact]
        public void TheSerialSearchListsThePorts()
        {
            var found = DeviceFinder.Find(ConnectionOptions.Default, 115200).Select(d => d.Key);
            Assert.Equal(SerialPort.GetPortNames().Select(AddressHelper.GetFormattedPortName), found);
        }
    }
}
