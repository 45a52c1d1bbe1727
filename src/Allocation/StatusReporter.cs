using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using App.Strings;

namespace Allocation
{
    /// <summary>
    ///     Represents the status of the device a <see cref="DeviceClient"/> is connected to
    /// </summary>
    [SuppressMessage("ReSharper", "ConvertToAutoPropertyWithPrivateSetter")]
    public class StatusReporter
    {
        #region Properties

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly DeviceClient client;

        /// <summary>
        ///     The device name.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string name;

        /// <summary>
        ///     The MAC address of the device.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string macAddress;

        /// <summary>
        ///     The IP address of the device.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string ipAddress;

        internal StatusReporter(DeviceClient client)
        {
            this.client = client;
        }

        /// <summary>
        ///     Gets the client.
        /// </summary>
        public DeviceClient Client => this.client;

        /// <summary>
        ///     Gets the name of the device.
        /// </summary>
        public string DeviceName
        {
            get => this.name;
            private set => this.name = value;
        }

        /// <summary>
        ///     Gets the MAC address of the device.
        /// </summary>
        public string MacAddress
        {
            get => this.macAddress;
            private set => this.macAddress = value;
        }

        /// <summary>
        ///     Gets the IP address of the device.
        /// </summary>
        public string IpAddress
        {
            get => this.ipAddress;
            private set => this.ipAddress = value;
        }

        #endregion Properties

        #region Status

        /// <summary>
        ///     Reads the status from the selected device
        /// </summary>
        public void Refresh()
        {
            if (this.Client.socket == null)
            {
                this.DeviceName = StringTable.GetString819();
                this.MacAddress = StringTable.CachedText1148();
                this.IpAddress = StringTable.GetString819();
            }
            else
            {
                this.DeviceName = this.Client.selectedDevice.Name;
                this.MacAddress = this.Client.selectedDevice.MacAddress;
                this.IpAddress = this.Client.selectedDevice.Address;
            }
        }

        /// <summary>
        ///     Gets the identity of the device.
        /// </summary>
        public string Identity => this.Client.selectedDevice.EndPoint.ToString() + StringTable.CachedText1149();

        /// <summary>
        ///     Gets a record with the status values.
        /// </summary>
        public MeasurementGroup BuildRecord
        {
            get
            {
                Setting nameSetting = new Setting(StringTable.GetString481(), this.DeviceName, ReportFlags.None);
                Setting macSetting = new Setting(StringTable.CachedText1150(), this.MacAddress, ReportFlags.None);
                Setting ipSetting = new Setting(StringTable.CachedText1151(), this.IpAddress, ReportFlags.None);
                MeasurementGroup record = new MeasurementGroup(this.Identity, new Setting[] { nameSetting, macSetting, ipSetting });
                return record;
            }
        }

        #endregion Status
    }
}
