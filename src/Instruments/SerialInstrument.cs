/*
 * Drives a serial-port instrument through text commands. Each Configure method sends one or two
 * channel-addressed commands and then calls CheckError, and each Measure method configures before
 * reading through QueryValue. All traffic goes through Send, which appends the terminator, and
 * ReadResponse, which sends a query and collects bytes until the terminator arrives or a timeout
 * passes. While the component is suspended, configuration, error checks, queries and Reconnect
 * return at once without touching the port, and queries yield 0. Create picks the first port
 * matching the pattern.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Threading;
using Allocation;
using App.Editor;
using App.Interop;
using App.Shell;
using App.Strings;

namespace Instruments
{

    [System.ComponentModel.ToolboxItem(false)]
    public class SerialInstrument : DeviceComponent
    {

        //---------------------------------------------------------------------------------------------------				  
        public const int DefaultTimeout = 1000;

        //---------------------------------------------------------------------------------------------------	
        public double MeasureCoarse(int idx_channel, int timeout_ms = DefaultTimeout)
        {
            // Configuration comes first so the reading uses the resolution just set. A failed
            // configuration throws from CheckError before any value is read.
            this.ConfigureCoarse(idx_channel);
            return this.QueryValue(timeout_ms);
        }
        public double MeasureMedium(int idx_channel, int timeout_ms = DefaultTimeout)
        {
            this.ConfigureMedium(idx_channel);
            return this.QueryValue(timeout_ms);
        }
        public double MeasureFine(int idx_channel, int timeout_ms = DefaultTimeout)
        {
            this.ConfigureFine(idx_channel);
            return this.QueryValue(timeout_ms);
        }

        //---------------------------------------------------------------------------------------------------	
        public void ConfigureCoarse(int idx_channel)
        {
            this.ConfigureResolution(idx_channel, 3);
        }
        public void ConfigureMedium(int idx_channel)
        {
            this.ConfigureResolution(idx_channel, 20);
        }
        public void ConfigureFine(int idx_channel)
        {
            this.ConfigureResolution(idx_channel, 200);
        }
        /// <summary>
        /// Formats the level into the resolution command, so ConfigureMedium(2) sends the command
        /// carrying 20 to channel 2. The coarse and fine variants differ only in the level.
        /// </summary>
        private void ConfigureResolution(int idx_channel, int level)
        {
            if (this.IsSuspended()) return;
            this.SendToChannel(string.Format(StringTable.ResolutionCommandFormat(), level), idx_channel);
            this.CheckError();
        }

        //---------------------------------------------------------------------------------------------------	
        public void ConfigureFirstPair(int idx_channel)
        {
            if (this.IsSuspended()) return;
            // Both commands go out before a single CheckError covers the pair.
            this.SendToChannel(StringTable.FirstPairCommandA(), idx_channel);
            this.SendToChannel(StringTable.FirstPairCommandB(), idx_channel);
            this.CheckError();
        }
        public void ConfigureSecondPair(int idx_channel)
        {
            if (this.IsSuspended()) return;
            this.SendToChannel(StringTable.SecondPairCommandA(), idx_channel);
            this.SendToChannel(StringTable.SecondPairCommandB(), idx_channel);
            this.CheckError();
        }
        public double MeasureFirstPair(int idx_channel, int timeout_ms = DefaultTimeout)
        {
            this.ConfigureFirstPair(idx_channel);
            return this.QueryValue(timeout_ms);
        }
        public double MeasureClamped(int idx_channel, double default_value, int timeout_ms = DefaultTimeout)
        {
            double valReceiv = this.MeasureFirstPair(idx_channel, timeout_ms);
            // The reading, zero and the caller's default are passed to MathUtil.ReplaceValue,
            // whose result is returned.
            return MathUtil.ReplaceValue(valReceiv, 0d, default_value);
        }
        public double MeasureSecondPair(int idx_channel, int timeout_ms = DefaultTimeout)
        {
            this.ConfigureSecondPair(idx_channel);
            return this.QueryValue(timeout_ms);
        }
        public double MeasureMediumClamped(int idx_channel, double default_value, int timeout_ms = DefaultTimeout)
        {
            double valReceiv = this.MeasureSecondPair(idx_channel, timeout_ms);
            return MathUtil.ReplaceValue(valReceiv, 0d, default_value);
        }

        //---------------------------------------------------------------------------------------------------	
        public void ConfigureChannel(int idx_channel, ChannelSelection selection = ChannelSelection.Secondary)
        {
            if (this.IsSuspended()) return;
            // ToLabel throws for an unknown selection before anything is sent. The same label goes
            // into both the command and the select text.
            string label = selection.ToLabel();
            string command = StringTable.ChannelCommandPrefix() + label + StringTable.ChannelCommandSuffix();
            string select = StringTable.ChannelSelectPrefix() + label + StringTable.ChannelSelectSuffix();
            this.SendToChannel(command, idx_channel);
            this.SendToChannel(select, idx_channel);
            this.CheckError();
        }
        public double MeasureChannel(int idx_channel, ChannelSelection selection = ChannelSelection.Secondary, int timeout_ms = DefaultTimeout)
        {
            this.ConfigureChannel(idx_channel, selection);
            return this.QueryValue(timeout_ms);
        }
        public void ConfigureChannelAlt(int idx_channel, ChannelSelection selection = ChannelSelection.Secondary)
        {
            if (this.IsSuspended()) return;
            string label = selection.ToLabel();
            // Same sequence as ConfigureChannel with the alternative prefixes; the suffixes are
            // shared.
            string command = StringTable.AltChannelCommandPrefix() + label + StringTable.ChannelCommandSuffix();
            string select = StringTable.AltChannelSelectPrefix() + label + StringTable.ChannelSelectSuffix();
            this.SendToChannel(command, idx_channel);
            this.SendToChannel(select, idx_channel);
            this.CheckError();
        }
        public double MeasureChannelAlt(int idx_channel, ChannelSelection selection = ChannelSelection.Secondary, int timeout_ms = DefaultTimeout)
        {
            this.ConfigureChannelAlt(idx_channel, selection);
            return this.QueryValue(timeout_ms);
        }

        //---------------------------------------------------------------------------------------------------	
        public static string PortPattern => StringTable.CachedText891();

        public string Terminator => StringTable.GetString501();

        public static SerialInstrument Create(IContainer container)
        {
            // Only the first matching port is used; no match throws with the pattern in the
            // message.
            List<string> ports = DeviceFinder.FindPorts(PortPattern);
            if (ports.Count == 0) throw new Exception(string.Concat(StringTable.NoPortFoundMessage(), PortPattern));
            string port = ports[0];
            return new SerialInstrument(container, port);
        }

        //---------------------------------------------------------------------------------------------------	
        public void CheckError()
        {
            // Reads the error reply with a fixed one-second timeout. Any reply not containing the
            // no-error marker becomes an exception carrying the reply text.
            if (this.IsSuspended()) return;
            string response;
            this.ReadResponse(StringTable.ErrorQueryCommand(), out response, 1000);
            if (response.Contains(StringTable.NoErrorMarker())) return;
            string message = StringTable.DeviceErrorPrefix() + response;
            throw new Exception(message);
        }
        public void ClearErrors()
        {
            // Sends without reading a reply or calling CheckError.
            this.Send(StringTable.ClearCommand());
        }

        //---------------------------------------------------------------------------------------------------	
        public double QueryValue(int timeout_ms = DefaultTimeout)
        {
            if (this.IsSuspended()) return 0d;
            string response;
            this.ReadResponse(StringTable.ValueQueryCommand(), out response, timeout_ms);
            // Parsing uses the invariant culture, so "1.5" reads as 1.5 on any machine. A
            // non-numeric reply throws FormatException before CheckError runs.
            double value = double.Parse(response, NumberFormatInfo.InvariantInfo);
            this.CheckError();
            return value;
        }
        public double QueryValueFor(int idx_channel, string unit)
        {
            if (this.IsSuspended()) return 0d;
            // The unit must equal one of two string table entries, or it throws before any I/O.
            // The channel index fills placeholder 0 and the unit fills placeholder 1 of the query
            // format.
            List<string> units = new List<string>() { StringTable.FirstUnitOption(), StringTable.CachedText1193() };
            if (!units.Contains(unit))
            {
                string message = StringTable.InvalidUnitPrefix() + unit + StringTable.GetString83();
                throw new Exception(message);
            }
            string format = StringTable.UnitQueryFormat();
            string command = string.Format(format, idx_channel, unit);
            string response;
            this.ReadResponse(command, out response, 1000);
            double value = double.Parse(response, NumberFormatInfo.InvariantInfo);
            this.CheckError();
            return value;
        }

        //---------------------------------------------------------------------------------------------------	
        private void SendToChannel(string command, int idx_channel)
        {
            // Placeholder 0 of the channel format takes the command and placeholder 1 the channel
            // index; Send then appends the terminator.
            string format = StringTable.ChannelCommandFormat();
            string text = string.Format(format, command, idx_channel);
            this.Send(text);
        }
        public void Send(string command)
        {
            // Every outgoing text gets the terminator here, and ReadResponse looks for the same
            // terminator in replies.
            string text = command + this.Terminator;
            this.Connection().WriteText(text);
        }
        public void ReadResponse(string command, out string response, int timeout_ms = DefaultTimeout)
        {
            try
            {
                // Reads and drops any pending text first, so stale input is not taken as the reply
                // to this command.
                this.Connection().ReadText();
                this.Send(command);
                // The deadline is fixed once, after sending. The loop polls one byte at a time and
                // sleeps 1 ms whenever none is available, so a 1000 ms timeout gives up about one
                // second after the send.
                DateTime deadline = DateTime.Now.AddMilliseconds(timeout_ms);
                List<byte> received = new List<byte>();
                while (true)
                {
                    byte value;
                    if (!this.Connection().ReadByte(out value))
                    {
                        Thread.Sleep(1);
                        if (DateTime.Now < deadline) continue;
                        throw new TimeoutException(StringTable.TimeoutMessagePrefix() + this.ConnectionName() + StringTable.GetString83());
                    }
                    received.Add(value);
                    int count = received.Count;
                    // Only from the third byte on are the last two bytes decoded and compared with
                    // the terminator. A terminator therefore matches only if its UTF-8 form is two
                    // bytes long.
                    if (2 < count)
                    {
                        string tail = Encoding.UTF8.GetString(received.ToArray(), count - 2, 2);
                        if (tail == this.Terminator) break;
                    }
                }
                string text = Encoding.UTF8.GetString(received.ToArray());
                // Every terminator occurrence in the reply is replaced by a string table entry
                // before it is returned.
                response = text.Replace(this.Terminator, StringTable.GetString67());
            }
            catch (TimeoutException)
            {
                // The timeout thrown inside the loop lands here too and is rethrown with a new
                // message plus whatever text the connection still holds. The original message and
                // stack are not kept.
                string message = StringTable.TimeoutDetailPrefix() + this.Connection().ReadText();
                throw new TimeoutException(message);
            }
        }

        //---------------------------------------------------------------------------------------------------  
        public override void Reconnect()
        {
            if (this.IsSuspended()) return;
            base.Reconnect();
            // A failure of this first reset is swallowed. The second reset below is not guarded,
            // so a second failure propagates.
            try
            {
                this.Send(StringTable.ResetCommand());

            }
            catch
            {
                //goes over with the next line
            }

            this.Send(StringTable.ResetCommand());
            this.Send(StringTable.ClearCommand());

            String identification = String.Empty;

            // The identification reply becomes the settings code, alongside the fixed model label
            // and string table entries for unit and note.
            this.ReadResponse(StringTable.IdentifyCommand(), out identification, 1000);
            this.Settings().Code(identification);
            this.Settings().Label(StringTable.ModelName());
            this.Settings().Unit(StringTable.GetString67());
            this.Settings().Note(StringTable.GetString67());
        }

        /// <summary>
        /// Builds a Setting with value 0 and no flags from the descriptor's name and command;
        /// minimum, maximum and unit are not passed.
        /// </summary>
        internal Setting ToMeasurement(ChannelDescriptor descriptor)
        {
            double val = 0d;
            ReportFlags flags = ReportFlags.None;
            return new Setting(descriptor.ChannelName, val, descriptor.Command, flags);
        }

        public SerialInstrument(IContainer container, string port) : base(container, port)
        {
            // The port name given here also becomes the connection name shown in timeout messages.
            this.SetConnectionName(port);
            this.SetConnectionTimeout(57600u);
        }

        //---------------------------------------------------------------------------------------------------	
        public class ChannelDescriptor
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly SerialInstrument _owner;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly string _channel_name;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly string _command;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly double _min_value;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly double _max_value;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly string _unit;

            public ChannelDescriptor(SerialInstrument owner, string channel_name, string command, double min_value, double max_value, string unit)
            {
                _owner = owner;
                _channel_name = channel_name;
                _command = command;
                _min_value = min_value;
                _max_value = max_value;
                _unit = unit;
            }

            private SerialInstrument Owner => _owner;

            /// <summary>
            /// Each access asks the owner for a freshly built Setting with value 0.
            /// </summary>
            public Setting Measurement => this.Owner.ToMeasurement(this);
            public string ChannelName => _channel_name;
            public string Command => _command;
            public double MinValue => _min_value;
            public double MaxValue => _max_value;
            public string Unit => _unit;
        }

        /// <summary>
        /// Primary is 0 and Secondary is 1. ToLabel handles only these two, and the channel methods
        /// default to Secondary.
        /// </summary>
        public enum ChannelSelection : int
        {
            Primary = 0,
            Secondary = 1,
        }
    }
}
