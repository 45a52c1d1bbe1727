using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using App.Controls;
using App.Strings;

namespace App.Shell
{
    /// <summary>A device port found by a search: a serial port when its name is a port name, else a UDP peer.</summary>
    public class DeviceFinder : SerialTransport
    {
        public DeviceFinder(IContainer container, string key, int baud) : base(container, key, (uint)baud) { }

        /// <summary>A port for each serial port of this machine, at the given baud rate.</summary>
        public static List<DeviceDescriptor> Find(ConnectionOptions address, uint baud)
        {
            return PortNames.Select(name => (DeviceDescriptor)new DeviceFinder(null, name, (int)baud)).ToList();
        }

        /// <summary>The names of the serial ports whose device name contains the pattern (AddressHelper.PortEntries), in order.</summary>
        public static List<string> FindPorts(string pattern)
        {
            return AddressHelper.PortEntries().Select(Path.GetFileName).Where(entry => entry.Contains(pattern) && entry.EndsWith(")"))
                .Select(entry => entry.Substring(entry.LastIndexOf('(') + 1).TrimEnd(')')).OrderBy(name => name).ToList();
        }

        /// <summary>The keys of the devices that the discovery finds whose maker's name contains the pattern (all with none).</summary>
        public static List<string> FindNames(string pattern)
        {
            var peers = UdpTransport.DiscoverPeers(ConnectionOptions.Default);
            foreach (var peer in peers)
            {
                peer.Open();
                DeviceRegistry.AddRecords(peer);
                peer.Close();
            }
            return peers.Where(peer => pattern == null || peer.ToString().Contains(pattern)).Select(peer => peer.Key).ToList();
        }

        public bool UsesSerialPort() => !System.Net.IPAddress.TryParse(AddressHelper.GetAddressText(Key), out _);
    }

    /// <summary>The ports that drivers have found, each under an id of its own.</summary>
    public static class DeviceRegistry
    {
        private static readonly List<string> names = new List<string>();
        private static readonly SortedList<string, Record> records = new SortedList<string, Record>();

        /// <summary>A slot of a chassis (slot "sltNN") and the address of the device in it.</summary>
        public class Record
        {
            public string Chassis { get; set; }
            public string Slot { get; set; }
            public string Address { get; set; }
        }

        /// <summary>Keeps the slot definitions that a chassis gives ("chassis;slot;address" in its list SlotRecordKey).</summary>
        public static void AddRecords(DeviceDescriptor chassis)
        {
            for (int index = 0; ; index++)
            {
                string text = chassis.Request(new FramedMessage(ConnectionOptions.Default, StringTable.SlotRecordKey() + index)).Value2;
                if (text == StringTable.GetString819()) return;
                string[] fields = text.Split(';');
                lock (records) records[fields[0] + " " + fields[1]] = new Record { Chassis = fields[0], Slot = fields[1], Address = fields[2] };
            }
        }

        public static IReadOnlyList<Record> GetRecords() { lock (records) return records.Values.ToList(); }

        /// <summary>The id of the port, which it gets when it is first asked for.</summary>
        public static int GetId(string portName)
        {
            lock (names)
            {
                if (!names.Contains(portName)) names.Add(portName);
                return names.IndexOf(portName);
            }
        }

        public static bool TryGetName(int id, ref string name)
        {
            lock (names)
            {
                if (id < 0 || id >= names.Count) return false;
                name = names[id];
                return true;
            }
        }
    }
}
