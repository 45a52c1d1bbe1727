/*
 * Wraps one CeboStick measurement device and gives it three helper objects: a snapshot, four
 * analog inputs and one digital port. Connect opens the first device the library finds and must
 * run before any reads or writes, since every helper reaches the hardware through the shared
 * internal device field. AnalogInputs reads all four single-ended channels on a background thread
 * and waits for it with a bounded poll. DigitalPorts keeps its own copies of the pin direction and
 * level masks, so each write sends the whole port state.
 */
using App.Strings;
using CeboMsrNet;
using Instruments;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;

namespace Allocation
{
    /// <summary>
    /// Kept out of the designer toolbox, but usable as a container component: it exposes Site and
    /// takes part in IContainer ownership.
    /// </summary>
    [ToolboxItem(false)]
    public class CeboStickDevice : IDisposable, IComponent
    {
        /// <summary>
        /// Null until Connect succeeds and again after disposal; DigitalPorts and AnalogInputs read
        /// it directly through Owner().
        /// </summary>
        internal Device device = null;
        public CeboStickDevice() : this((IContainer)null)
        {
            controls = new DeviceSnapshot(this);
            analogInputs = new AnalogInputs(this);
            digitalPorts = new DigitalPorts(this);
            SetReady(true);
        }
        private bool disposed = false;
        /// <summary>
        /// A non-null container takes ownership through Add, so disposing the container can dispose
        /// this device. The object starts ready, which lets ReadWorker reset the device after each
        /// analog read.
        /// </summary>
        public CeboStickDevice(IContainer container)
        {
            if (container != null) container.Add(this);
            controls = new DeviceSnapshot(this);
            analogInputs = new AnalogInputs(this);
            digitalPorts = new DigitalPorts(this);
            SetReady(true);
        }
        public DeviceSnapshot Controls()
        {
            return controls;
        }
        public AnalogInputs AnalogInputs()
        {
            return analogInputs;
        }
        public DigitalPorts DigitalPorts()
        {
            return digitalPorts;
        }
        public bool IsReady()
        {
            return ready;
        }
        public void SetReady(bool value)
        {
            ready = value;
        }
        public ISite Site { get; set; }
        public event EventHandler Disposed;
        /// <summary>
        /// The disposed flag makes repeated calls do nothing. The device is closed only on the
        /// explicit path (disposing true), and the field is cleared so later reads see no device.
        /// </summary>
        protected virtual void ReleaseResources(bool disposing)
        {
            if (disposed) return;
            disposed = true;
            if (disposing)
            {
                device?.Close();
                device = null;
            }
        }
        public void Dispose()
        {
            ReleaseResources(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Takes the first enumerated CeboStick and throws if none is present. The snapshot is
        /// refreshed only after Open, so it reads from an open device.
        /// </summary>
        public void Connect()
        {
            IList<Device> avaDevs0 = LibraryInterface.Enumerate(DeviceType.CeboStick);
            if (avaDevs0.Count == 0) throw new Exception(StringTable.CachedText1226());
            device = avaDevs0[0];
            device.Open();
            Controls().Refresh();
        }
        private readonly DeviceSnapshot controls;
        private readonly AnalogInputs analogInputs;
        private readonly DigitalPorts digitalPorts;
        private bool ready;
    }
    /// <summary>
    /// Drives and reads bits of digital port 0 of the owner's open device; it throws if Connect has
    /// not run, because the device is then null.
    /// </summary>
    public class DigitalPorts
    {
        /// <summary>
        /// Both masks persist between calls: enableMask holds every pin ever written, and
        /// outputMask holds their last levels.
        /// </summary>
        private int outputMask = 0;
        private int enableMask = 0;
        internal DigitalPorts(CeboStickDevice owner)
        {
            this.owner = owner;
        }
        public CeboStickDevice Owner()
        {
            return owner;
        }
        public void SetOutput(int gpioId, bool outHighOrLow)
        {
            Device device = Owner().device;
            IOutput[] outputs = { device.DigitalPorts[0] };
            device.SetupOutputFrame(outputs);
            // Example: SetOutput(0, true) then SetOutput(3, false) gives mask 1 then 8, so
            // enableMask 0b1001 and outputMask 0b0001. Pin 0 stays high while pin 3 is driven low.
            int mask = 1 << gpioId;
            enableMask |= mask;
            if (outHighOrLow)
                outputMask |= mask;
            else
                outputMask &= ~mask;
            // The cumulative enable mask is applied before the frame is written, so every pin set
            // earlier stays an output and keeps its stored level.
            device.DigitalPorts[0].OutputEnableMask = enableMask;
            OutputFrame outputFw = device.CreateOutputFrame();
            outputFw.SetDigitalPort(0, outputMask);
            device.WriteFrame(outputFw);
        }
        /// <summary>
        /// Reads one fresh frame of port 0 and tests the bit. For example, a port value of 0b0100
        /// with gpioId 2 returns true. The stored output masks are not consulted.
        /// </summary>
        public bool GetInput(int gpioId)
        {
            Device device = Owner().device;
            IInput[] inputs = { device.DigitalPorts[0] };
            device.SetupInputFrame(inputs);
            InputFrame inputFw = device.ReadFrame();
            int portValue = inputFw.GetDigitalPort(0);
            int mask = 1 << gpioId;
            bool currOnOrOff = (portValue & mask) != 0;
            return currOnOrOff;
        }
        private readonly CeboStickDevice owner;
    }
    /// <summary>
    /// Reads the four single-ended inputs into a MeasurementGroup keyed by the device serial
    /// number. The group is reused between reads, so AddOrReplace updates the same four entries.
    /// </summary>
    public class AnalogInputs
    {
        private MeasurementGroup readings;
        private bool succeeded;
        /// <summary>
        /// Non-null only while a read is running. ReadWorker clears it in finally, and ReadAll
        /// polls for that.
        /// </summary>
        private Thread worker = null;
        internal AnalogInputs(CeboStickDevice owner)
        {
            this.owner = owner;
        }
        public CeboStickDevice Owner()
        {
            return owner;
        }
        public string DeviceSerial()
        {
            return Owner() != null && Owner().device != null ? Owner().device.SerialNumber : StringTable.CachedText1227();
        }
        /// <summary>
        /// Returns a new empty group, which is not stored, when nothing has been read yet.
        /// </summary>
        public MeasurementGroup Readings()
        {
            return readings != null ? readings : new MeasurementGroup(DeviceSerial());
        }
        /// <summary>
        /// With no device this returns an empty group and does not throw.
        /// </summary>
        public MeasurementGroup ReadAll()
        {
            if (Owner().device == null) return new MeasurementGroup(DeviceSerial());
            // While a read is already running, the current (possibly older) values are returned at
            // once instead of starting a second thread.
            if (worker != null) return readings;
            if (readings == null) readings = new MeasurementGroup(DeviceSerial());
            ThreadStart start = new ThreadStart(ReadWorker);
            worker = new Thread(start);
            worker.Start();
            // 500 passes of 10 ms each, so about five seconds pass before a TimeoutException.
            int ttlSleep50Itrv = 50 * 10;
            while (0 < ttlSleep50Itrv--)
            {
                if (worker == null)
                {
                    // The worker signals failure only through succeeded; its own exception is
                    // swallowed, so a generic exception is raised here.
                    if (!succeeded) throw new Exception(StringTable.CachedText1228());
                    return readings;
                }
                Thread.Sleep(10);
            }
            throw new TimeoutException(StringTable.CachedText1229());
        }
        /// <summary>
        /// Runs on the worker thread. The four inputs are set up and read as one frame, so they
        /// come from the same sample. All four entries share one unit text.
        /// </summary>
        private void ReadWorker()
        {
            try
            {
                succeeded = false;
                if (Owner().device == null) return;
                IInput[] inputs = { Owner().device.SingleEndedInputs[0], Owner().device.SingleEndedInputs[1], Owner().device.SingleEndedInputs[2], Owner().device.SingleEndedInputs[3] };
                Owner().device.SetupInputFrame(inputs);
                InputFrame inputFw = Owner().device.ReadFrame();
                readings.AddOrReplace(new Setting(StringTable.CachedText1230(), (double)inputFw.GetSingleEnded(0), StringTable.CachedText1231(), ReportFlags.None));
                readings.AddOrReplace(new Setting(StringTable.CachedText1232(), (double)inputFw.GetSingleEnded(1), StringTable.CachedText1231(), ReportFlags.None));
                readings.AddOrReplace(new Setting(StringTable.CachedText1233(), (double)inputFw.GetSingleEnded(2), StringTable.CachedText1231(), ReportFlags.None));
                readings.AddOrReplace(new Setting(StringTable.CachedText1234(), (double)inputFw.GetSingleEnded(3), StringTable.CachedText1231(), ReportFlags.None));
                // Resets the device after a read only while the owner reports ready.
                if (Owner().IsReady()) Owner().device.ResetDevice();
                succeeded = true;
            }
            catch
            {
                succeeded = false;
            }
            finally
            {
                // Runs on success, failure and the early return alike, so ReadAll's wait loop
                // always ends before its timeout once the worker finishes.
                worker = null;
            }
        }
        private readonly CeboStickDevice owner;
    }
}
