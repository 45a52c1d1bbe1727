// STAND-IN part: the virtual serial line of one instrument stand-in, a socat pty pair in the folder of serial ports
// (the setting SerialPortFolder): the near end is named as the driver looks for its port ("<device> (<port>)"), the far end
// is played by the stand-in (none: nothing answers on the line).
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using App.Reports;
using Instruments;

namespace InstrumentStandIn
{
    public sealed class SerialLine : IDisposable
    {
        private readonly Process socat;
        private readonly StandIn standIn;

        public SerialLine(string folder, string instrument, string device, string port)
        {
            Directory.CreateDirectory(folder);
            string near = Path.Combine(folder, device + " (" + port + ")"), far = Path.Combine(folder, port + ".far");
            File.Delete(near);
            File.Delete(far);
            socat = Process.Start(new ProcessStartInfo("socat", $"pty,raw,echo=0,link=\"{near}\" pty,raw,echo=0,link=\"{far}\"") { UseShellExecute = false });
            for (int i = 0; i < 100 && !(File.Exists(near) && File.Exists(far)); i++) Thread.Sleep(50);
            standIn = instrument == null ? null : new StandIn(instrument, far);
            Near = near;
        }

        /// <summary>The line of the instrument as its driver finds it: its device name and the port.</summary>
        public SerialLine(string folder, string instrument, string port) : this(folder, instrument, DeviceName(instrument), port)
        {
        }

        public string Near { get; }

        /// <summary>The device name that the instrument's driver looks for among the serial ports.</summary>
        public static string DeviceName(string instrument)
        {
            switch (instrument)
            {
                case "SerialInstrument": return SerialInstrument.PortPattern;
                case "PowerMeter": return PowerMeter.ResourceName();
                case "TemperatureController": return TemperatureController.ResourceName();
                case "TelemetryReader": return TelemetryReader.ResourceName();
                case "MeasurementChannel": return MeasurementChannel.ResourceKey();
                case "InstrumentClient": return InstrumentClient.DefaultPortName;
                case "PrimaryInstrument": return PrimaryInstrument.ConfigPattern();
                case "SecondaryInstrument": return SecondaryInstrument.ConfigPattern();
                default: return "relay board";
            }
        }

        public void Dispose()
        {
            standIn?.Dispose();
            if (!socat.HasExited) Process.Start("kill", socat.Id.ToString()).WaitForExit();
            socat.WaitForExit();
        }
    }
}
