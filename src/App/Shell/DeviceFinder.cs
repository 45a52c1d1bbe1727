using System.Collections.Generic;
using System.ComponentModel;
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

        public bool UsesSerialPort() => !System.Net.IPAddress.TryParse(AddressHelper.GetAddressText(Key), out _);
    }
}
