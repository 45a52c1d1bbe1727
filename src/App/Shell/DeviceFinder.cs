using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using App.Controls;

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

        public bool UsesSerialPort() => !System.Net.IPAddress.TryParse(AddressHelper.GetAddressText(Key), out _);
    }

    /// <summary>The ports that drivers have found, each under an id of its own.</summary>
    public static class DeviceRegistry
    {
        private static readonly List<string> names = new List<string>();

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
