using System;
using System.ComponentModel;
using System.Linq;
using Allocation;
using App.Controls;
using App.Interop;
using App.Shell;
using App.Strings;
using DeviceStandIn;
using Xunit;

namespace Tests
{
    /// <summary>The loadout (LoadoutManager, LoadoutDocument, LoadoutService) as a script calls it, against the stand-in's chassis.</summary>
    public class LoadoutTests : IDisposable
    {
        private readonly Device device = new Device(PortNumbers.GetPortNumber());

        public LoadoutTests()
        {
            AppHost.RootFolderName = "Tests-" + Guid.NewGuid().ToString("N");
        }

        public void Dispose() => device.Dispose();

        [Fact]
        public void TheChassisSlotsPageShowLockAndKeepLimitsAndTheServiceStartsTheDevices()
        {
            var container = new Container();
            var manager = (LoadoutManager)Assert.Single(LoadoutManager.LoadAll(container));
            manager.RebuildSlots(manager.ReadSlotDefinitions(), LoadoutManager.LoadEntries(container));
            Assert.Equal(12, manager.Slots.Count(slot => slot != null));
            Assert.Equal(new[] { 0, 1, 3, 4, 6, 7, 9 }, manager.FilledSlots.Select(slot => slot.Index).ToArray());
            Assert.True(manager.TryGetPage(0, out var first));
            Assert.Equal(new[] { 0, 1, 3 }, first.Select(slot => slot.Index).ToArray());
            Assert.True(manager.TryGetPage(2, out var third));
            Assert.Equal(9, Assert.Single(third).Index);
            Assert.False(manager.TryGetPage(3, out _));

            manager.ShowOnlyAndRefresh(first);
            Assert.Equal(1 + 2 + 8, manager.SlotMask);
            Assert.True(manager.Slots[3].IsChecked);
            Assert.False(manager.Slots[4].IsChecked);
            manager.Locked = true;
            Assert.True(manager.Locked);

            manager.Document.Name = "bench";
            manager.Document.Entries.Add2(new MeasurementGroup(StringTable.GetString664(), new Setting("pressure", 5.0, "bar", 0.0, 10.0, ReportFlags.None)));
            string xml = manager.Document.ToXml().ToString();
            var copy = new LoadoutDocument(manager, xml);
            Assert.Equal("bench", copy.Name);
            Assert.Equal(ReportFlags.None, copy.GetFirstValue(0).Mode());
            Assert.Equal(ReportFlags.OutOfRange, copy.SetFirstValue(0, 12.5).Mode());
            var error = Assert.Throws<Exception>(() => new LoadoutDocument(manager, xml.Replace("SN0001", "SN0002")));
            Assert.Equal(StringTable.GetString658(), error.Message);

            string log = RecordsTests.RunScript("log.WriteLine(\"chassis \" + App.Controls.LoadoutService.LoadAndPopulate(this).Count);");
            Assert.Contains("SN0001 at 127.0.0.1.", log);
            Assert.Contains("chassis 1", log);
            Assert.Contains("slt01: DC-100 SN0001 at 127.0.0.1", log);
            Assert.Contains("slt03 (no instrument here).", log);
        }
    }
}
