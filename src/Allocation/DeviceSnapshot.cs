/*
 * Holds a cached copy of a wrapped device's identifier, serial number, type name and firmware
 * version, taken only when Refresh is called, and turns them into a MeasurementGroup. The
 * properties read the cached fields, so they stay null until the first Refresh and keep their old
 * values until the next one. BuildSnapshot names its group after the serial number, which is why
 * Refresh must run before it.
 */
using System.Diagnostics;
using App.Strings;

namespace Allocation
{
    public class DeviceSnapshot
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly CeboStickDevice _deviceWrapper;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _identifier;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _serial_number;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _device_type;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _firmware_version;

        internal DeviceSnapshot(CeboStickDevice device)
        {
            _deviceWrapper = device;
        }

        public CeboStickDevice Device => _deviceWrapper;

        /// <summary> device identifier </summary>
        public string Identifier => _identifier;
        /// <summary> device type</summary>
        public string DeviceTypeName => _device_type;
        /// <summary> serial number</summary>
        public string SerialNumber => _serial_number;

        /// <summary> firmware version</summary>
        public string FirmwareVersion => _firmware_version;
        public void Refresh()
        {
            // Without an inner device each field gets a string table placeholder, so the fields
            // are still filled after Refresh.
            if (this.Device.device == null)
            {
                this._identifier = StringTable.CachedText1227();
                this._serial_number = StringTable.GetString819();
                this._device_type = StringTable.GetString819();
                this._firmware_version = StringTable.GetString819();
            }
            else
            {
                this._identifier = this.Device.device.Identifier;
                this._serial_number = this.Device.device.SerialNumber;
                this._device_type = this.Device.device.DeviceType.Name;
                this._firmware_version = this.Device.device.FirmwareVersion;
            }
        }
        /// <summary> label of the snapshot </summary>
        public string Label => this.SerialNumber;

        /// <summary>
        /// Builds a new group on every access from the cached type, serial and firmware values; the
        /// identifier is not included. Without a prior Refresh the label is null and the
        /// MeasurementGroup constructor throws ConfigurationException.
        /// </summary>
        public MeasurementGroup BuildSnapshot
        {
            get
            {
                var device_type_setting = new Setting(StringTable.GetString481(), this.DeviceTypeName, ReportFlags.None);
                var serial_setting = new Setting(StringTable.SerialNumberCaption(), this.SerialNumber, ReportFlags.None);
                var firmware_version_setting = new Setting(StringTable.GetString772(), this.FirmwareVersion, ReportFlags.None);

                var identification = new MeasurementGroup(this.Label, new Setting[] { device_type_setting, serial_setting, firmware_version_setting });
                return identification;
            }
        }
    }
}
