using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Allocation;
using App.Controls;
using App.Shell;
using DeviceStandIn;
using Xunit;

namespace Tests
{
    public class DeviceSessionTests
    {
        [Fact]
        public void FramesKeepTheirPairAndKindAndRefuseBadOnes()
        {
            var message = new FramedMessage(new ConnectionOptions(0, 1, 2, 3), "pressure.max", "6.5");
            var bytes = message.ToByteArray();
            Assert.Equal(FramedMessage.SohByte, bytes[0]);
            Assert.Equal(FramedMessage.EotByte, bytes[bytes.Length - 1]);
            var parsed = FramedMessage.FromByteArray(bytes);
            Assert.Equal(("pressure.max", "6.5", "0.1.2.3"), (parsed.Key2, parsed.Value2, parsed.Kind2.ToCode()));

            Assert.Throws<FormatException>(() => new FramedMessage("").ToByteArray());
            Assert.Throws<FormatException>(() => new FramedMessage("k", new string('v', 300)).ToByteArray());
            var corrupt = (byte[])bytes.Clone();
            corrupt[12] ^= 0x20;
            Assert.Throws<FormatException>(() => FramedMessage.FromByteArray(corrupt));
            var badKind = Encoding.ASCII.GetBytes("\u00010.1.2\u0002k\u000300000000\u0004");
            Assert.Throws<FormatException>(() => FramedMessage.FromByteArray(badKind));
        }

        [Fact]
        public void AddressesParseOnlyFourHexDigits()
        {
            Assert.True(ConnectionOptions.TryParse("0.1.A.f", out var options));
            Assert.Equal("0.1.A.F", options.ToCode());
            Assert.True(ConnectionOptions.Unspecified == ConnectionOptions.CreateDefault());
            foreach (var bad in new[] { "0.1.0", "0.1.0.10", "a.b.c.g", "", null })
                Assert.False(ConnectionOptions.TryParse(bad, out _));
        }

        [Fact]
        public void SessionReadsTheDeviceAndRetriesUntilItsTimeout()
        {
            using (var device = new Device(PortNumbers.GetPortNumber()))
            {
                var session = new Controller("127.0.0.1");
                session.Start();
                Assert.Equal("DC-100", session.Identity().ProductName());
                Assert.Equal("SN0001", session.Identity().SerialNumber());

                var all = session.Cache().ReadByPrefix();
                Assert.Equal(4, all.Count);
                var pressure = session.Cache().ReadByPrefix("pressure");
                Assert.Equal(new[] { "pressure.max" }, pressure.Select(s => s.Name()).ToArray());

                session.WriteText("pressure.max", "7.5");
                session.Cache().Invalidate();
                Assert.Equal(7.5, session.Cache().ReadByPrefix("pressure").Single().ValueAsDouble());
            }

            var silent = new Controller("127.0.0.1");
            silent.Prepare();
            silent.Interval = 100;
            var started = DateTime.Now;
            Assert.Throws<TimeoutException>(() => silent.ReadTag("product", 3));
            Assert.InRange((DateTime.Now - started).TotalMilliseconds, 280, 2000);
            Assert.Equal(3, silent.Status.Total2);
            Assert.False(silent.TrySendRequest(new FramedMessage("product"), out _, 1));
        }
    }
}
