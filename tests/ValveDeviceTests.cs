using System;
using System.ComponentModel;
using System.Linq;
using App.Controls;
using App.Interop;
using App.Strings;
using App.Views.Valves;
using DeviceStandIn;
using Xunit;

namespace Tests
{
    /// <summary>The valve device (ChartPanel) as a script calls it, against the device stand-in's valve instruments.</summary>
    public class ValveDeviceTests : IDisposable
    {
        private readonly Device device = new Device(PortNumbers.GetPortNumber(), "valve");

        public ValveDeviceTests()
        {
            AppHost.RootFolderName = "Tests-" + Guid.NewGuid().ToString("N");
        }

        public void Dispose() => device.Dispose();

        [Fact]
        public void CreateAllFindsTheValveAndItsChartsComeFromTheZerosAndTheLayout()
        {
            var valve = Assert.Single(ChartPanel.CreateAll(new Container()));

            var primary = valve.BuildPrimaryChart();
            Assert.Equal("Valve DC-100", primary.Name);
            Assert.Equal(new[] { "clamp", "rotate" }, primary.Select(s => s.Name()).ToArray());
            Assert.Equal(12.5 * 0.378, primary[0].ValueAsDouble(), 9);
            Assert.Equal(0.8, primary[1].ValueAsDouble(), 9);

            valve.State().LoadGeometry("2;42;0;21");
            valve.State().ApplyGeometry();
            var full = valve.BuildFullChart();
            Assert.Equal(new[] { "retract", "clamp", "rotate" }, full.Select(s => s.Name()).ToArray());
            Assert.Equal(new[] { 12.5, (12.5 - 2) * 21 / 40, 0.8 }, full.Select(s => Math.Round(s.ValueAsDouble(), 9)).ToArray());

            valve.State().SetLabel("Line 3");
            valve.State().SaveToServer();
            var again = new ChartPanel(null, "127.0.0.1", 0);
            again.Start();
            again.State().LoadFromServer();
            Assert.Equal("Line 3", again.State().Label());
            Assert.Equal("2;42;0;21", again.State().Geometry().Format());
        }

        [Fact]
        public void AValveWithoutAStoredLayoutOrWithAnotherDriveIsRefused()
        {
            var valve = Assert.Single(ChartPanel.CreateAll(new Container()));
            var error = Assert.Throws<Exception>(() => valve.State().LoadFromServer());
            Assert.Equal(StringTable.MissingRecordMessage() + "DC-100", error.Message);

            device.Answer(new FramedMessage(ConnectionOptions.Parse("2.0.0.0"), "kind", "other"));
            error = Assert.Throws<Exception>(() => valve.VerifyName());
            Assert.Equal(StringTable.MismatchMessage() + "other", error.Message);
        }
    }
}
