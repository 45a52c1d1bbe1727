// STAND-IN for the serial instruments that the drivers talk to, which can't be had here. It plays one instrument's side of
// its protocol on the far end of a socat pty pair, from its own state: a value that a command sets is what the next query
// returns, and its readings change with time. The wire strings are the program's own (StringTable), so both sides agree.
//   mono InstrumentStandIn.exe NAME...   (each NAME one of Names, on the port COM41 + its place in Names, e.g. PowerMeter COM42)
// makes each instrument's line (SerialLine) in the folder that the program's setting SerialPortFolder names and plays it
// until it is stopped (Ctrl+C, or kill %job: the job's socat processes end with it).
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using App.Controls;
using App.Strings;

namespace InstrumentStandIn
{
    public sealed class StandIn : IDisposable
    {
        public static readonly string[] Names = { "SerialInstrument", "PowerMeter", "TemperatureController", "TelemetryReader",
            "SerialChannel", "MeasurementChannel", "InstrumentClient", "PrimaryInstrument", "SecondaryInstrument" };

        private const double Load = 8;
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
        private readonly string name;
        private readonly FileStream port;
        private readonly Stopwatch clock = Stopwatch.StartNew();
        private readonly Random random = new Random();
        private readonly Dictionary<string, string> settings = new Dictionary<string, string>();
        private readonly List<string> errors = new List<string>();
        private readonly bool[] switches = new bool[4];
        private readonly double[] flows = new double[4];
        private Dictionary<string, string> held;
        private int channel = 1;
        private double level = 20, bath = 20, volts, updated;
        private volatile bool running = true;

        public StandIn(string name, string farEnd)
        {
            if (!Names.Contains(name)) throw new ArgumentException("no stand-in for '" + name + "'; one of: " + string.Join(", ", Names));
            this.name = name;
            port = new FileStream(farEnd, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            new Thread(name == "TelemetryReader" ? (ThreadStart)Stream : Serve) { IsBackground = true, Name = name }.Start();
        }

        public static void Main(string[] args)
        {
            string folder = ConfigurationManager.OpenExeConfiguration(typeof(AddressHelper).Assembly.Location).AppSettings.Settings["SerialPortFolder"].Value;
            foreach (string instrument in args)
            {
                if (!Names.Contains(instrument)) throw new ArgumentException("no stand-in for '" + instrument + "'; one of: " + string.Join(", ", Names));
                var line = new SerialLine(folder, instrument, "COM" + (41 + Array.IndexOf(Names, instrument)));
                AppDomain.CurrentDomain.ProcessExit += (sender, e) => line.Dispose();
                Console.WriteLine(instrument + ": " + line.Near);
            }
            Thread.Sleep(Timeout.Infinite);
        }

        public void Dispose() => running = false;

        private double Seconds => clock.Elapsed.TotalSeconds;

        private double Wave(double amplitude, double period) => amplitude * Math.Sin(2 * Math.PI * Seconds / period);

        private double Noise(double amplitude) => amplitude * (2 * random.NextDouble() - 1);

        private static string Text(double value) => value.ToString("R", Invariant);

        private static string Head(string line) => line.Split(' ')[0];

        private static string Rest(string line) => line.Contains(' ') ? line.Substring(line.IndexOf(' ') + 1) : string.Empty;

        private double Number(string key, double fallback) => settings.TryGetValue(key, out var text) ? double.Parse(text, Invariant) : fallback;

        /// <summary>The end of a command line, which the instrument's replies end with too (the heater's replies excepted).</summary>
        private string End()
        {
            switch (name)
            {
                case "TemperatureController": case "InstrumentClient": case "PrimaryInstrument": return StringTable.GetString60();
                case "MeasurementChannel": return StringTable.GetString58();
                default: return StringTable.GetString501();
            }
        }

        private void Send(byte[] data)
        {
            port.Write(data, 0, data.Length);
            port.Flush();
        }

        private void Serve()
        {
            var received = new List<byte>();
            var buffer = new byte[256];
            try
            {
                int count;
                while (running && (count = port.Read(buffer, 0, buffer.Length)) > 0)
                {
                    received.AddRange(buffer.Take(count));
                    lock (settings)
                    {
                        if (name == "SerialChannel")
                        {
                            Switch(received);
                            continue;
                        }
                        string text = Encoding.ASCII.GetString(received.ToArray());
                        for (int at; (at = text.IndexOf(End(), StringComparison.Ordinal)) >= 0; text = text.Substring(at + End().Length))
                        {
                            string reply = Answer(text.Substring(0, at));
                            if (reply != null) Send(Encoding.ASCII.GetBytes(reply));
                        }
                        received = new List<byte>(Encoding.ASCII.GetBytes(text));
                    }
                }
            }
            catch (IOException)
            {
            }
            finally
            {
                port.Dispose();
            }
        }

        private string Answer(string line)
        {
            switch (name)
            {
                case "SerialInstrument": return Multimeter(line);
                case "PowerMeter": return PowerMeter(line);
                case "TemperatureController": return Heater(line);
                case "MeasurementChannel": return Scope(line);
                case "InstrumentClient": return Bath(line);
                case "PrimaryInstrument": return MixFlow(line);
                default: return MixSet(line);
            }
        }

        /// <summary>A multimeter with a scanner: each command may name its channel ("…,(@2)"); errors wait in a queue.</summary>
        private string Multimeter(string line)
        {
            var addressed = Regex.Match(line, @"^(.*?)[, ]?\(@(\d+)\)$");
            if (addressed.Success)
            {
                line = addressed.Groups[1].Value;
                channel = int.Parse(addressed.Groups[2].Value);
            }
            string head = Head(line), end = End();
            if (line == StringTable.ResetCommand())
                settings.Clear();
            else if (line == StringTable.ClearCommand())
                errors.Clear();
            else if (line == StringTable.IdentifyCommand())
                return "Norvane,DMM-3000,SN40312,1.4.2" + end;
            else if (line == StringTable.ErrorQueryCommand())
            {
                string error = errors.FirstOrDefault() ?? "+0,\"" + StringTable.NoErrorMarker() + "\"";
                errors.Remove(error);
                return error + end;
            }
            else if (line == StringTable.ValueQueryCommand())
                return Reading(null) + end;
            else if (head.StartsWith(StringTable.UnitQueryFormat().Split('{')[0]) && head.EndsWith("?"))
                return Reading(head.Substring(head.LastIndexOf(':') + 1).TrimEnd('?')) + end;
            else if (head.StartsWith("CONF"))
                settings[channel + " CONF"] = line;
            else if (head.StartsWith("SENS"))
                settings[channel + " " + head] = Rest(line);
            else
                errors.Add("-113,\"Undefined header\"");
            return null;
        }

        /// <summary>The reading of the addressed channel by its function (temperature, 2- or 4-wire resistance), to the digits its NPLC gives.</summary>
        private string Reading(string unit)
        {
            settings.TryGetValue(channel + " CONF", out string function);
            settings.TryGetValue(channel + " " + Head(StringTable.ChannelSelectPrefix()), out string sensor);
            function = function ?? string.Empty;
            double value = 0;
            bool reference = function.StartsWith(StringTable.AltChannelCommandPrefix());
            if (reference)
                value = 23 + Wave(0.1, 60);
            else if (unit != null || function.StartsWith(StringTable.ChannelCommandPrefix()))
                value = 21 + 0.8 * channel + Wave(0.2, 20) + ((sensor ?? function).Contains(StringTable.SecondaryChannelLabel()) ? -0.3 : 0);
            else if (channel <= 3 && function == StringTable.SecondPairCommandA())
                value = 99.6 + 10 * channel + Noise(0.0005);
            else if (channel <= 3 && function == StringTable.FirstPairCommandA())
                value = 100.2 + 10 * channel + Noise(0.005);
            if (unit == StringTable.CachedText1193()) value += 273.15;
            double nplc = Number(channel + " " + Head(StringTable.ResolutionCommandFormat()), 1);
            return Text(Math.Round(value + Noise(0.00005), 1 + (int)Math.Log10(nplc * 10)));
        }

        /// <summary>A power meter: "OK", then the value of a query or of a setting just made.</summary>
        private string PowerMeter(string line)
        {
            string end = End(), ok = StringTable.ReplyPrefix() + end, head = Head(line);
            double attenuation = Number(Head(StringTable.LevelCommandFormat()), 0), range = Number(Head(StringTable.IndexCommandFormat()), 3);
            double power = Math.Round(Math.Min(0.5 * (1 + Wave(0.02, 10)) * Math.Pow(10, -attenuation / 10), Math.Pow(10, range - 3)), 6);
            double sensor = Math.Round(25 + Wave(0.5, 30), 2);
            if (line == StringTable.SerialQuery()) return ok + "PM-0042" + end;
            if (line == StringTable.VersionQuery()) return ok + "2.1.0" + end;
            if (line == StringTable.TimestampQuery()) return ok + DateTime.Now.ToString("s", Invariant) + end;
            if (line == StringTable.FirstValueQuery()) return ok + Text(power) + end;
            if (line == StringTable.SecondValueQuery()) return ok + Text(sensor) + end;
            if (line == StringTable.CachedText1157())
                return ok + Text(power) + ", " + Text(sensor) + ", " + Text(Number(Head(StringTable.ValueCommandFormat()), 1.064)) + end;
            if (head == Head(StringTable.IndexCommandFormat()))
            {
                settings[head] = Rest(line);
                return ok;
            }
            if (head != Head(StringTable.ValueCommandFormat()) && head != Head(StringTable.LevelCommandFormat())) return "ER" + end;
            settings[head] = Rest(line);
            return ok + Rest(line) + end;
        }

        /// <summary>A heater driver: its output rises at the ramp rate to the current limit times the load while it is on.</summary>
        private string Heater(string line)
        {
            double now = Seconds, rate = Number("rate", 2), limit = Number("limit", 1);
            double target = settings.ContainsKey("on") ? limit * Load : 0, step = rate * (now - updated);
            volts = rate == 0 || Math.Abs(target - volts) <= step ? target : volts + Math.Sign(target - volts) * step;
            updated = now;
            string head = Head(line), end = StringTable.ControllerReplyEnd();
            if (line == StringTable.PowerOnCommand()) settings["on"] = "1";
            else if (line == StringTable.PowerOffCommand()) settings.Remove("on");
            else if (head == Head(StringTable.LimitCommandFormat())) settings["limit"] = Text(int.Parse(Rest(line)) / 100d);
            else if (head == Head(StringTable.RateCommandFormat())) settings["rate"] = Text(int.Parse(Rest(line)) / 10d);
            else if (line == StringTable.CachedText1180()) return Math.Round(volts * 100).ToString("0000") + Math.Round(volts / Load * 1000).ToString("0000") + end;
            else if (line == StringTable.CachedText1186()) return Math.Round(rate * 10).ToString("000") + Math.Round(limit * 100).ToString("000") + end;
            else return "ERR" + end;
            return "OK" + end;
        }

        /// <summary>A four-probe thermometer that sends a line of its temperatures five times a second.</summary>
        private void Stream()
        {
            try
            {
                for (; running; Thread.Sleep(200))
                    Send(Encoding.ASCII.GetBytes(string.Format(Invariant, "{0}{1,5:0.0} T2:{2,5:0.0} C, T3:{3,5:0.0} C, T4:{4,5:0.0} C\r\n",
                        StringTable.nqi(), 70 + Wave(2, 30), 21.5 + Wave(0.5, 20), 36.6 + Wave(0.3, 40), 4 + Wave(0.2, 50))));
            }
            catch (IOException)
            {
            }
            finally
            {
                port.Dispose();
            }
        }

        /// <summary>A four-relay board: {FF, n, 0|1} switches relay n; {FF, 9, 0} answers the four states.</summary>
        private void Switch(List<byte> received)
        {
            while (received.Count >= 3)
            {
                if (received[0] != 0xFF)
                {
                    received.RemoveAt(0);
                    continue;
                }
                int what = received[1], how = received[2];
                received.RemoveRange(0, 3);
                if (what >= 1 && what <= 4) switches[what - 1] = how == 1;
                if (what == 9) Send(switches.Select(on => (byte)(on ? 1 : 0)).ToArray());
            }
        }

        /// <summary>An oscilloscope on a 1 kHz, 2 V square wave, clipped to eight divisions of its channel scale; STOP and SINGle hold the measurements.</summary>
        private string Scope(string line)
        {
            string head = Head(line);
            if (line == StringTable.CachedText2044()) settings.Clear();
            else if (line == StringTable.CachedText2057()) held = null;
            else if (line == StringTable.CachedText2058() || line == StringTable.CachedText2063()) held = Measure();
            else if (head.EndsWith("?"))
                return ((held ?? Measure()).TryGetValue(head, out var value) || settings.TryGetValue(head.TrimEnd('?'), out value) ? value : string.Empty) + End();
            else settings[head] = Rest(line);
            return null;
        }

        private Dictionary<string, string> Measure()
        {
            double period = 1e-3 * (1 + Noise(0.002)), scale = Number(StringTable.CachedText2049().Trim(), 1);
            return new Dictionary<string, string>
            {
                [Head(StringTable.CachedText1223())] = Text(Math.Round(period, 9)),
                [Head(StringTable.CachedText1224())] = Text(Math.Round(Math.Min(2 + Noise(0.02), 8 * scale), 4)),
                [StringTable.CachedText2064()] = Math.Round(1 / period).ToString(Invariant),
                [StringTable.CachedText2070()] = Text(Math.Round(period / 2, 9))
            };
        }

        /// <summary>A temperature bath: "SP level,… RUN|STOP"; it settles towards its level while it runs, else to 20 °C.</summary>
        private string Bath(string line)
        {
            double now = Seconds;
            bath += ((settings.ContainsKey("run") ? level : 20) - bath) * (1 - Math.Exp(-(now - updated) / 5));
            updated = now;
            if (Head(line) == StringTable.LevelCommand())
            {
                level = double.Parse(Rest(line).Split(',')[0], Invariant);
                if (line.EndsWith(" " + StringTable.OnFlag())) settings["run"] = "1";
                else settings.Remove("run");
                return "OK" + End();
            }
            return line == StringTable.CachedText1153() ? Text(level) + " " + Text(Math.Round(bath, 2)) + End() : "ERR" + End();
        }

        private double Flow(int index) => flows[index] == 0 ? 0 : Math.Round(flows[index] + Noise(0.2), 1);

        /// <summary>A four-channel mix flow system: all setpoints in one command, all flows in one reply.</summary>
        private string MixFlow(string line)
        {
            if (line == StringTable.otp()) return Head(StringTable.otp()).TrimEnd('?') + " " + StringTable.otq() + End();
            if (line == StringTable.otn()) return "FLOW " + string.Join(",", Enumerable.Range(0, 4).Select(i => Text(Flow(i)))) + End();
            if (Head(line) != Head(StringTable.oto())) return "ERR" + End();
            var values = Rest(line).Split(',');
            for (int i = 0; i < 4; i++) flows[i] = double.Parse(values[i], Invariant);
            return "OK" + End();
        }

        /// <summary>A universal mix set: four channels, each with its device id, setpoint and on/off.</summary>
        private string MixSet(string line)
        {
            string head = Head(line), end = End();
            var words = Rest(line).Split(' ');
            int index = int.TryParse(words[0], out int number) && number >= 1 && number <= 4 ? number - 1 : -1;
            if (index < 0) return "ERR" + end;
            if (head == Head(StringTable.ots())) return (index == 3 ? "5" : "9") + end;
            if (head == Head(StringTable.otr())) return Text(switches[index] ? Flow(index) : 0) + end;
            if (head == Head(StringTable.otu())) flows[index] = double.Parse(words[1], Invariant);
            else if (head == Head(StringTable.otv()) || head == Head(StringTable.otw())) switches[index] = head == Head(StringTable.otw());
            else return "ERR" + end;
            return "OK" + end;
        }
    }
}
