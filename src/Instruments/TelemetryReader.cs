/*
 * Represents a telemetry device whose four temperature readings are kept in private fields with
 * internal getters, which ThermalMeasurements reads to build its series. Create maps the device's
 * port to a registered name and uses that name as the caption. Reconnect runs the base reconnect
 * and then calls StartWorker. OnDoWork has the BackgroundWorker DoWork signature and runs
 * ReadLoop.
 */
using Allocation;
using App.Shell;
using App.Strings;
using System;
using System.ComponentModel;
using System.Diagnostics;
namespace Instruments
{
    [ToolboxItem(false)]
    public partial class TelemetryReader : DeviceComponent
    {
        private BackgroundWorker worker = new BackgroundWorker();
        private bool isRunning = false;
        public TelemetryReader(IContainer container, string caption) : base(container, caption)
        {
            SetConnectionTimeout(9600);
            measurements = new ThermalMeasurements(this);
            Settings().Code(StringTable.TelemetryName());
            Settings().Label(StringTable.TelemetryName());
            Settings().Note(StringTable.GetString67());
            Settings().Unit(StringTable.GetString67());
        }

        #region Properties

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ThermalMeasurements measurements;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double firstTemperature;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double secondTemperature;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double thirdTemperature;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double fourthTemperature;

        #endregion Properties

        #region Methods

        public static TelemetryReader Create(IContainer container)
        {
            var ports = DeviceFinder.FindPorts(ResourceName());

            if (ports.Count == 0)
            {
                throw new Exception(StringTable.DeviceNotFoundMessage() + ResourceName());
            }

            var portName = ports[0];
            // Unlike the other devices, the caption is not the port name. The port is mapped to an
            // id and the id to a registered name, and a failed lookup throws with the
            // port-not-found text.
            var id = DeviceRegistry.GetId(portName);
            var name = string.Empty;
            if (!DeviceRegistry.TryGetName(id, ref name))
            {
                throw new Exception(StringTable.PortNotFoundMessage() + ResourceName());
            }

            var reader = new TelemetryReader(container, name);
            return reader;
        }

        public override void Reconnect()
        {
            // StartWorker is called only after base.Reconnect returns; if the base reconnect
            // throws, no worker start is attempted.
            base.Reconnect();
            StartWorker();
        }

        #endregion Methods

        #region Indexers

        #endregion Indexers

        #region Static

        public static string ResourceName() { return StringTable.TelemetryResourceName(); }

        #endregion Static

        #region Events

        #endregion Events
        public ThermalMeasurements Measurements() { return measurements; }
        internal double FirstTemperature() { return firstTemperature; }
        /// <summary>
        /// The setters are private, so only this class changes the readings; other code in the
        /// assembly can read them only through the internal getters.
        /// </summary>
        private void SetFirstTemperature(double value) { firstTemperature = value; }
        internal double SecondTemperature() { return secondTemperature; }
        private void SetSecondTemperature(double value) { secondTemperature = value; }
        internal double ThirdTemperature() { return thirdTemperature; }
        private void SetThirdTemperature(double value) { thirdTemperature = value; }
        internal double FourthTemperature() { return fourthTemperature; }
        private void SetFourthTemperature(double value) { fourthTemperature = value; }
        /// <summary>
        /// Matches the DoWork handler signature and passes all the work to ReadLoop; the sender and
        /// DoWorkEventArgs are ignored.
        /// </summary>
        private void OnDoWork(object sender, DoWorkEventArgs e)
        {
            ReadLoop();
        }

        #region Nested Types
        #endregion Nested Types
    }
}
