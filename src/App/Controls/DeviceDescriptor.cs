using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using App.Interop;
using App.Shell;
using App.Strings;

namespace App.Controls
{
    /// <summary>
    /// A port to a device: a serial port (SerialTransport) or a UDP peer (UdpTransport), named by its key
    /// (a port name or an IP address). Exchange sends a FramedMessage and waits up to Interval ms for the answer.
    /// </summary>
    public abstract class DeviceDescriptor : Component
    {
        protected SerialPort m_CommPort;
        protected ConcurrentQueue<byte> m_BytesQueue;
        protected string m_BytesBuffer;
        protected UdpClient socketInternal;

        protected DeviceDescriptor(IContainer container, string key)
        {
            Key = key;
            container?.Add(this);
            Status = new CallStatistics(this);
        }

        public string Key { get; }

        public string PortName => Key;

        public string GetName() => Key;

        public string GetServerName() => Key;

        /// <summary>The value the port was created with: the baud rate of a serial port.</summary>
        public uint Timeout { get; protected set; }

        public uint GetTimeout() => Timeout;

        /// <summary>How long an exchange waits for the device's answer, in ms.</summary>
        public uint Interval { get; set; } = 1000;

        public uint Baudrate { get; private set; }

        public uint ConnectionTimeoutLength => Interval;

        public CallStatistics Status { get; }

        public Dictionary<string, string> Attributes { get; } = new Dictionary<string, string>();

        public CommTimes CommDevice { get; } = new CommTimes();

        protected byte[] ExeCmds { get; set; }

        protected byte[] ResponseBytes { get; set; }

        public abstract bool IsOpen { get; }

        public abstract void Open();

        public abstract void Close2();

        public abstract void ClearBuffers();

        public abstract byte[] ReceiveBytes();

        public abstract void SendBytes(params byte[] bytes);

        public abstract FramedMessage ReceiveFrame();

        public abstract void SendFrame(FramedMessage message);

        public abstract string ReadText(string terminator = null);

        public abstract void WriteText(string message);

        public abstract void Describe(ConnectionOptions options, bool full = true);

        protected void SetBaud(uint baud)
        {
            Baudrate = baud;
            Timeout = baud;
        }

        public void Close() => Close2();

        public void Connect() => Open();

        public void Disconnect() => Close2();

        public void Send(FramedMessage message) => SendFrame(message);

        public void Send(byte[] bytes) => SendBytes(bytes);

        public void PopulateDeviceAttributes(ConnectionOptions options, bool full) => Describe(options, full);

        /// <summary>The device's address and its maker's name, as Describe read them.</summary>
        public string Host => Attributes.TryGetValue(StringTable.KeyAttribute(), out var key) ? key : null;

        public string Chassis => Attributes.TryGetValue(StringTable.GetString754(), out var maker) ? maker : Key;

        /// <summary>The key, and the device's manufacturer and firmware where Describe read them.</summary>
        public override string ToString()
        {
            return Attributes.TryGetValue(StringTable.GetString754(), out var maker) && Attributes.TryGetValue(StringTable.GetString753(), out var firmware)
                ? Key + " (" + maker + " " + firmware + ")" : Key;
        }

        /// <summary>
        /// Sends a request and waits for its answer; throws TimeoutException when none comes in Interval ms. One exchange
        /// runs at a time, so that threads that share the port (a page's timer and its worker) each get their own answer.
        /// </summary>
        public void Exchange(FramedMessage request, out FramedMessage answer)
        {
            lock (this) ExchangeOne(request, out answer);
        }

        private void ExchangeOne(FramedMessage request, out FramedMessage answer)
        {
            var watch = Stopwatch.StartNew();
            Status.Total2++;
            ClearBuffers();
            SendFrame(request);
            answer = null;
            while (answer == null)
            {
                answer = ReceiveFrame();
                if (answer != null) break;
                if (watch.ElapsedMilliseconds > Interval)
                {
                    Status.ErrorCount2++;
                    throw new TimeoutException(Key + ": no answer to '" + request.Pair + "' in " + Interval + " ms");
                }
                Thread.Sleep(1);
            }
            Status.Attempts2++;
            Status.OkCount2++;
            Status.Last2 = watch.Elapsed.TotalMilliseconds;
            Status.LastSeen2 = DateTime.Now;
        }

        public FramedMessage Request(FramedMessage request)
        {
            Exchange(request, out var answer);
            return answer;
        }

        /// <summary>Reads and drops every frame that is waiting.</summary>
        public void ReceiveAll()
        {
            while (ReceiveFrame() != null) { }
        }

        /// <summary>A serial port for a port name, a UDP peer for an IP address.</summary>
        public static DeviceDescriptor Create(string portName, uint timeout)
        {
            if (IPAddress.TryParse(AddressHelper.GetAddressText(portName), out _))
                return new UdpTransport(portName) { Timeout = timeout };
            return new SerialTransport(portName, timeout);
        }

        /// <summary>The devices that answer the discovery of the arguments' address on the network, then on the serial ports.</summary>
        public static List<DeviceDescriptor> FindAll(ArgumentList arguments)
        {
            var found = new List<DeviceDescriptor>(UdpTransport.DiscoverPeers(arguments.Address));
            if (arguments.Access == AccessFlags.All)
                found.AddRange(SerialTransport.ProbePorts(arguments.Address, 0));
            return found;
        }

        /// <summary>Times of the last traffic of a port.</summary>
        public class CommTimes
        {
            public DateTime LastRXTime { get; set; }

            public DateTime LastResponseTime { get; set; }

            public void Reset()
            {
                LastRXTime = DateTime.MinValue;
                LastResponseTime = DateTime.MinValue;
            }
        }
    }

    /// <summary>A device address of four numbers 0-15, written "a.b.c.d"; it is also the kind code of a FramedMessage.</summary>
    public sealed class ConnectionOptions : IEquatable<ConnectionOptions>
    {
        private readonly byte[] parts;

        public ConnectionOptions(byte a, byte b, byte c, byte d)
        {
            parts = new[] { a, b, c, d };
            if (parts.Any(p => p > 15)) throw new ArgumentOutOfRangeException(nameof(a), "each part of an address is 0 to 15");
        }

        public ConnectionOptions(int a, int b, int c, int d) : this((byte)a, (byte)b, (byte)c, (byte)d) { }

        public ConnectionOptions(byte[] bytes) : this(bytes[0], bytes[1], bytes[2], bytes[3]) { }

        /// <summary>No address: a message of this kind goes to the session's own address.</summary>
        public static ConnectionOptions Unspecified => new ConnectionOptions(0, 0, 0, 0);

        public static ConnectionOptions Default => new ConnectionOptions(0, 1, 0, 0);

        /// <summary>Every device: the discovery address.</summary>
        public static ConnectionOptions Any => new ConnectionOptions(15, 15, 15, 15);

        public static ConnectionOptions Dic_Parameters_For_Default_Pattern => Default;

        public static ConnectionOptions Dic_Parameters_For_ACS_Pattern => Any;

        public static ConnectionOptions CreateDefault() => Unspecified;

        public static ConnectionOptions GetDefault() => Default;

        public static int CodeLength() => 7;

        public byte[] GetBytes() => (byte[])parts.Clone();

        public void SetSubAddress(byte value) => parts[3] = value;

        public string ToCode() => string.Join(".", parts.Select(p => p.ToString("X1")));

        public string ToText() => ToCode();

        public string ToDisplayText() => ToCode();

        public string Dictionary => ToCode();

        public string GetDescription() => $"group {parts[0]}, device {parts[1]}, channel {parts[2]}, sub-address {parts[3]}";

        public static ConnectionOptions Parse(string text)
        {
            if (!TryParse(text, out var options)) throw new FormatException("'" + text + "' is not an address of four numbers 0-F, such as 0.1.0.0");
            return options;
        }

        public static void Parse(string text, out ConnectionOptions options) => options = Parse(text);

        public static bool TryParse(string text, out ConnectionOptions options)
        {
            options = null;
            var tokens = (text ?? string.Empty).Trim().Split('.');
            if (tokens.Length != 4) return false;
            var bytes = new byte[4];
            for (int i = 0; i < 4; i++)
                if (tokens[i].Length != 1 || !byte.TryParse(tokens[i], System.Globalization.NumberStyles.HexNumber, null, out bytes[i])) return false;
            options = new ConnectionOptions(bytes);
            return true;
        }

        public bool Equals(ConnectionOptions other) => !(other is null) && parts.SequenceEqual(other.parts);

        public override bool Equals(object obj) => Equals(obj as ConnectionOptions);

        public override int GetHashCode() => BitConverter.ToInt32(parts, 0);

        public static bool operator ==(ConnectionOptions a, ConnectionOptions b) => a is null ? b is null : a.Equals(b);

        public static bool operator !=(ConnectionOptions a, ConnectionOptions b) => !(a == b);

        public override string ToString() => ToCode();
    }

    /// <summary>CRC-32 (IEEE 802.3) of FramedMessage checksums.</summary>
    public static class Crc32
    {
        private static readonly uint[] Table = Enumerable.Range(0, 256).Select(n =>
        {
            uint c = (uint)n;
            for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
            return c;
        }).ToArray();

        public static uint Compute(byte[] bytes, int offset, uint count, int seed)
        {
            uint crc = ~(uint)seed;
            for (int i = offset; i < offset + count; i++) crc = Table[(crc ^ bytes[i]) & 0xFF] ^ (crc >> 8);
            return ~crc;
        }
    }

    /// <summary>Hexadecimal texts of bytes, and byte searches.</summary>
    public static class ByteCodec
    {
        public static string ToHex(byte[] bytes) => string.Concat(bytes.Select(b => b.ToString("X2")));

        public static byte[] FromHex(string hex) => Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();

        /// <summary>Where the bytes after each match of the pattern start: a device reply's field follows its marker.</summary>
        public static List<int> IndexesOf(byte[] bytes, byte[] pattern)
        {
            var found = new List<int>();
            for (int i = 0; i + pattern.Length <= bytes.Length; i++)
                if (!pattern.Where((b, k) => bytes[i + k] != b).Any()) found.Add(i + pattern.Length);
            return found;
        }
    }

    /// <summary>Port names and IP address texts of device keys.</summary>
    public static class AddressHelper
    {
        public static string GetFormattedPortName(string portName) => portName.Trim();

        /// <summary>The file of the port that the key names, where the folder of the setting SerialPortFolder has one.</summary>
        public static string GetRestoredPortName(string key) => PortEntries().FirstOrDefault(entry => entry.EndsWith("(" + key.Trim() + ")")) ?? key.Trim();

        /// <summary>
        /// The serial ports in the folder that the setting SerialPortFolder of the program's .config file names: each entry is
        /// a port or a link to one, named by its device and its port name as Windows shows a port, e.g. "Norvane PM-100 USB
        /// (COM21)"; none without the setting.
        /// </summary>
        public static string[] PortEntries()
        {
            string folder = ConfigurationManager.AppSettings["SerialPortFolder"];
            return Directory.Exists(folder) ? Directory.GetFileSystemEntries(folder) : new string[0];
        }

        public static string GetAddressText(string key) => (key ?? string.Empty).Trim();

        public static string GetIPv4String(IPAddress address) => address.MapToIPv4().ToString();
    }

    /// <summary>
    /// The local IPv4 addresses that device discovery uses: those named by the setting DeviceAdapters of the
    /// program's .config file (comma-separated; this machine's loopback in the shipped file), or every adapter's.
    /// </summary>
    public static class Adapters
    {
        public static IEnumerable<UnicastIPAddressInformation> GetUnicastAddresses(AddressFamily family)
        {
            var chosen = (ConfigurationManager.AppSettings["DeviceAdapters"] ?? string.Empty)
                .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(a => IPAddress.Parse(a.Trim())).ToList();
            return NetworkInterface.GetAllNetworkInterfaces()
                .Where(ni => ni.OperationalStatus != OperationalStatus.Down)
                .SelectMany(ni => ni.GetIPProperties().UnicastAddresses)
                .Where(u => u.Address.AddressFamily == family && (chosen.Count == 0 || chosen.Contains(u.Address)));
        }

        /// <summary>The local address on the remote address's subnet, or loopback for a loopback peer.</summary>
        public static IPAddress GetLocalAddressFor(IPAddress remote)
        {
            if (IPAddress.IsLoopback(remote)) return IPAddress.Loopback;
            foreach (var unicast in GetUnicastAddresses(remote.AddressFamily))
            {
                var mask = unicast.IPv4Mask.GetAddressBytes();
                var local = unicast.Address.GetAddressBytes();
                var other = remote.GetAddressBytes();
                if (Enumerable.Range(0, 4).All(i => (local[i] & mask[i]) == (other[i] & mask[i]))) return unicast.Address;
            }
            return IPAddress.Any;
        }
    }

    /// <summary>Broadcast addresses of local subnets.</summary>
    public static class AddressConverter
    {
        public static IPAddress GetBroadcastAddress(UnicastIPAddressInformation unicast)
        {
            var address = unicast.Address.GetAddressBytes();
            var mask = unicast.IPv4Mask.GetAddressBytes();
            return new IPAddress(Enumerable.Range(0, 4).Select(i => (byte)(address[i] | ~mask[i])).ToArray());
        }
    }

    /// <summary>The UDP port of the devices.</summary>
    public static class PortNumbers
    {
        public static int GetPortNumber() => 50123;
    }

    /// <summary>What a device search may open.</summary>
    public enum AccessFlags
    {
        Write = 1, Exclusive = 2, All = Write | Exclusive,
    }

    /// <summary>The arguments of a device search.</summary>
    public class ArgumentList
    {
        public string Resource { get; set; }

        public void Add(string resource) => Resource = resource;

        public void Add(uint timeout) => Timeout = (int)timeout;

        public void Add(ConnectionOptions address) => Address = address;

        public void Add(AccessFlags access) => Access = access;

        public void Add(bool enabled) => Enabled = enabled;

        public bool GetEnabled() => Enabled;

        public int Timeout { get; set; }

        public ConnectionOptions Address { get; set; } = ConnectionOptions.Default;

        public AccessFlags Access { get; set; }

        public bool Enabled { get; set; }

        public uint GetTimeout() => (uint)Timeout;
    }
}
