using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Allocation;
using App.Controls;
using App.Editor;
using App.Interop;
using App.Strings;
using DeviceStandIn;
using Xunit;

namespace Tests
{
    /// <summary>The network and bus devices as a script on the script page reads them, against the device stand-in.</summary>
    public class NetworkDeviceTests : IDisposable
    {
        private readonly Device device = new Device(PortNumbers.GetPortNumber());

        public NetworkDeviceTests()
        {
            AppHost.RootFolderName = "Tests-" + Guid.NewGuid().ToString("N");
        }

        public void Dispose() => device.Dispose();

        private static string RunExample()
        {
            string log = null;
            Ui.RunProgram(form =>
            {
                var page = ScriptPageTests.OpenScripts(form);
                ScriptPageTests.SetScript(page, Path.Combine(ScriptPageTests.FindRoot(), "examples", "NetworkDevicesJob.cs"));
                Ui.OnUi(page, () => Ui.Field<Button>(page, "btnCommand").PerformClick());
                Ui.WaitFor(() => form.StatusText == StringTable.FinishedMessage() ? form : null, 60);
                log = (string)page.Invoke(new Func<string>(() => Ui.Field<LogTextBox>(page, "txtEvents").Text));
            });
            return log;
        }

        [Fact]
        public void TheExampleScriptReadsTheDevicesAndShowsTheirValues()
        {
            var log = RunExample();
            Assert.Contains("Server ZL-Loopback at 127.0.0.1:4196 (ZL), address 7F000001, MAC 02005A4C0001 answers: dc100-0001", log);
            Assert.Contains("Timeout from 127.0.0.1:4196 - query: identifier; got back: ", log);
            Assert.Contains("Queries: 2, answered: 1, timed out: 1", log);
            Assert.Contains("Modbus status: 1", log);
            Assert.Matches(@"Modbus requests: [1-9]", log);
            Assert.Matches(@"Modbus reading: (4\d|5\d|60)\.\d{3}", log);
            Assert.Contains("Modbus name: DC-100 SN0001", log);
            Assert.Contains("Modbus register 17: 1234", log);
            Assert.Contains("refused function 4 with exception code 2", log);
            Assert.Contains("CeboStick pins 0-3: True False True False", log);
            Assert.Matches(@"Analog in #1: [0-9.]+ Volt", log);
            Assert.Matches(@"Analog in #4: [0-9.]+ Volt", log);
            Assert.Contains("CeboStick CS000417: CeboStick, firmware 1.4", log);
        }

        [Fact]
        public void WithoutAReplyToTheSearchTheNetworkClientSaysSo()
        {
            device.Dispose();
            var error = Assert.Throws<Exception>(() => new DeviceClient().Connect());
            Assert.Equal(StringTable.CachedText1129(), error.Message);
        }

        [Fact]
        public void ABadModbusFrameIsRefused()
        {
            var request = new ModbusMessage(1, 4);
            request.SetWord(0, 3);
            request.SetWord(2, 2);
            var tcp = request.ToTcpFrame();
            Assert.Equal(3, ModbusMessage.FromTcpFrame(tcp).GetUInt16(0));
            Assert.Throws<FormatException>(() => ModbusMessage.FromTcpFrame(tcp.Take(tcp.Count - 1).ToList()));
            var rtu = request.ToRtuFrame();
            Assert.Equal(2, ModbusMessage.FromRtuFrame(rtu).GetUInt16(2));
            rtu[3] ^= 1;
            Assert.Throws<FormatException>(() => ModbusMessage.FromRtuFrame(rtu));
        }
    }
}
