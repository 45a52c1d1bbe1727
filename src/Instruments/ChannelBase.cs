/*
 * Base for four-channel flow devices reached through a text connection. It owns the requested
 * values, the per-channel limits, a correction table, and the sampler and splitter helpers, which
 * all call back into this instance. SetFlows is the central path: it stores the request, corrects
 * and scales each channel against its limit, and passes the 0..1000 results to the derived
 * WriteValues. Derived classes supply Model, ReadValues, SetDefaults and WriteValues, and they use
 * SendAndReceive, which appends Model() to each command and waits for a reply ending with it.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Diagnostics;
using App.Editor;
using App.Interop;
using App.Strings;

namespace Instruments
{
    /// <summary>
    /// Mix flow device provider
    /// </summary>
    /// <remarks>
    /// This is base class used to connect mix flow devices supplied by different vendors
    /// </remarks>
    [ToolboxItem(false)]
    public abstract class ChannelBase : Allocation.DeviceComponent
    {
        /// <summary>
        /// Fixed number of channels
        /// </summary>
        public const int ChannelCount = 4;
        /// <summary>
        /// Reply timeout in milliseconds for SendAndReceive; it is separate from the
        /// DeviceComponent timeout set in the constructor.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        uint timeout = DefaultTimeout();    // bias to any serial communication
        /// <summary>
        /// Last requested values in caller units, before correction and scaling; they are stored
        /// even while the channel is suspended.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly Collection<double> currentValues = new Collection<double>() { 0, 0, 0, 0 };     // mix flow
        /// <summary>
        /// Full-scale value per channel; SetFlows divides by it, and a zero limit forces that
        /// channel to 0.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly Collection<double> limits = new Collection<double>() { 1000, 1000, 1000, 1000 };    // up limit
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly Allocation.ValueSampler sampler;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly Allocation.RatioSplitter pairSplitter;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly Allocation.FourWaySplitter fourWaySplitter;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly Allocation.CascadeSplitter cascadeSplitter;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly Allocation.ChainSplitter chainSplitter;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly Allocation.ChannelConfig correction;

        protected ChannelBase(IContainer container, string name, string usbPort, string usbDeviceeModelNumber) :
        base(container, name)
        {
            // Goes to DeviceComponent's SetConnectionTimeout, because this class hides it with its
            // own version below.
            base.SetConnectionTimeout(19200);

            // Created before Settings are filled; ValueSampler builds its log name from Settings
            // only when it is needed.
            sampler = new Allocation.ValueSampler(this);
            
            Settings().Code(usbPort);
            Settings().Label(usbPort + StringTable.GetString564() + name);
            // Unit holds the model number and Note the table default; ValueSampler.LogName
            // combines both with the connection name.
            Settings().Unit(usbDeviceeModelNumber);
            Settings().Note(StringTable.GetString67());
            
            pairSplitter = new Allocation.RatioSplitter(this);
            fourWaySplitter = new Allocation.FourWaySplitter(this);
            cascadeSplitter = new Allocation.CascadeSplitter(this);
            chainSplitter = new Allocation.ChainSplitter(this);

            correction = new Allocation.ChannelConfig();
        }

        public uint Timeout() => timeout;
        /// <summary>
        /// Hides DeviceComponent.SetConnectionTimeout and changes only the reply timeout; a call
        /// through a DeviceComponent reference reaches the base version instead.
        /// </summary>
        public new void SetConnectionTimeout(uint value) => timeout = value;
        public static uint DefaultTimeout() => 1000;

        public Collection<double> CurrentValues() => currentValues;
        public Collection<double> Limits() => limits;

        public Allocation.ValueSampler Sampler() => sampler;
        public Allocation.RatioSplitter PairSplitter() => pairSplitter;
        public Allocation.FourWaySplitter FourWaySplitter() => fourWaySplitter;
        public Allocation.CascadeSplitter CascadeSplitter() => cascadeSplitter;
        public Allocation.ChainSplitter ChainSplitter() => chainSplitter;
        public Allocation.ChannelConfig Correction() => correction;

        public abstract string Model();

        protected override void Dispose3(bool disposing)
        {
            try
            {
                // Outputs are zeroed only while connected; a failure is reported and disposal
                // continues into the base.
                if (IsConnected()) SetFlows(new double[4]);    // set default
            }
            catch
            {
                // keep running
                ErrorReporter.Report(Settings().Code() + StringTable.nql());
            }
            base.Dispose3(disposing);
        }

        public void ApplyProfile(Allocation.Profile flows) => ApplyValues(flows.Values());
        public void ApplyProfile(Allocation.ProfileGroup group, string current)
        {
            // FindProfile returns null for an unknown name, which throws NullReferenceException
            // here.
            ApplyValues(group.FindProfile(current).Values());
        }

        /// <summary>
        /// Pads to four channels with zeros and ignores extra entries, so a short collection sets
        /// the trailing channels to 0.
        /// </summary>
        public void ApplyValues(Collection<double> flows)
        {
            double[] temp_flows = new double[4];
            for (int i = 0; i < 4; ++i)
            {
                double temp = 0;
                if (i < flows.Count) temp = flows[i];
                temp_flows[i] = temp;
            }
            SetFlows(temp_flows);
        }

        public abstract double[] ReadValues();
        public abstract void SetDefaults();

        /// <summary>
        /// Missing entries become 0 and extra ones are ignored. Values are stored first, so while
        /// the channel is suspended CurrentValues still changes but nothing is written.
        /// </summary>
        public void SetFlows(params double[] flows)
        {
            int i;
            for (i = 0; i < 4; ++i)
            {
                double temp = 0;
                if (i < flows.Length) temp = flows[i];
                CurrentValues()[i] = temp;
            }   // for

            if (IsSuspended()) return;

            double[] tempAryDbl = new double[4];
            for (i = 0; i < 4; ++i)
            {
                double o = CurrentValues()[i];
                // Example with a pass-through correction: 250 on a channel with limit 500 gives
                // 250 * 1000 / 500 = 500; 600 gives 1200, clamped to 1000; negative values clamp
                // to 0.
                double t = Correction().ReadChannel(i, o);
                double f = Limits()[i];

                // A zero limit skips the division and leaves 0, so the channel is written as off.
                if (0 != f) tempAryDbl[i] = t * 1000 / f;
                tempAryDbl[i] = MathUtil.Clamp(tempAryDbl[i], 0, 1000);
            }   // for

            WriteValues(tempAryDbl);
        }

        public abstract void WriteValues(double[] p0);
        public new void SetConnectionName(string cmd)
        {
            // Sends cmd with the Model() terminator appended and does not wait for a reply.
            string temp_cmd = cmd + Model();
            Connection().WriteText(temp_cmd);
        }

        /// <exception cref="System.TimeoutException">There is no response during specific time window.</exception>
        public void SendAndReceive(string send, out string receive)
        {
            // Sends one command and collects the reply. It flushes input, writes send plus the
            // Model() terminator, then polls the connection until the accumulated ASCII text ends
            // with the terminator or Timeout() milliseconds pass. It returns the text with the
            // terminator replaced by the GetString67 entry.
            try
            {
                // Drains stale input so earlier output is not taken as part of this reply.
                Connection().ReadText();

                string temp_line = send + Model();
                Connection().WriteText(temp_line);
                
                System.Threading.Thread.Sleep(1);

                // wait response from controller
                uint temp_bias = Timeout();
                DateTime tw_d = DateTime.Now;
                // The deadline is measured from after the write, for example 1000 ms with the
                // default Timeout().
                DateTime bias = tw_d.AddMilliseconds(temp_bias);
                System.Collections.Generic.List<byte> temp_read = new System.Collections.Generic.List<byte>();
                string temp_str = string.Empty;
                while (true)
                {
                    bool temp_result = Connection().Read(out System.Collections.Generic.List<byte> temp_new);

                    // continue...
                    if (!temp_result)
                    {
                        // No data yet: wait 10 ms and poll again until the deadline, then throw
                        // with the command and the byte count received so far.
                        System.Threading.Thread.Sleep(10);

                        // time out
                        if (DateTime.Now < bias) continue;
                        string temp_exception_msg = StringTable.npi() + Connection().PortName() + StringTable.npj() + temp_line + StringTable.npk() + string.Format(StringTable.CachedText1143(), temp_read.Count);
                        throw new TimeoutException(temp_exception_msg);
                    }   // if

                    // success
                    temp_read.AddRange(temp_new);
                    // Decodes the whole buffer each time, so a terminator split across two reads
                    // still matches.
                    temp_str = System.Text.Encoding.ASCII.GetString(temp_read.ToArray());
                    if (temp_str.EndsWith(Model()))
                    {
                        break;
                    }   // if

                    // time out
                    if (DateTime.Now >= bias) throw new TimeoutException(StringTable.npi() + Connection().PortName() + StringTable.npj() + temp_line + StringTable.npk() + string.Format(StringTable.CachedText1143(), temp_read.Count));
                }   // while

                receive = temp_str.Replace(Model(), StringTable.GetString67());
            }
            catch (TimeoutException ex)
            {
                // whole device is dead
                string temp_exception_msg = StringTable.npl();

                // Whatever has arrived is read out for the message, and a new TimeoutException
                // wraps the first one, adding the connection name and the command; other
                // exceptions pass through unchanged.
                receive = Connection().ReadText();
                string text = string.Format(temp_exception_msg, ConnectionName(), send, receive);
                throw new TimeoutException(text, ex);
            }   // try
        }
    }
}
