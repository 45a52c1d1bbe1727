/*
 * Talks to a power meter over a serial-style connection that returns framed ASCII replies. Query
 * and SendCommand share one exchange. Each reads pending input, writes the command plus
 * Terminator, then polls Connection().Read every millisecond until the frame is complete or
 * Timeout() milliseconds pass. On timeout, the TimeoutException is rethrown with the connection
 * name, command and reply added. Query strips the frame and returns its payload, while SendCommand
 * only waits for the closing marker. The reading and sending helpers return a default or do
 * nothing while the device is suspended.
 */
using Allocation;
using App.Shell;
using App.Strings;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Threading;
namespace Instruments
{
    [ToolboxItem(false)]
    public class PowerMeter : DeviceComponent
    {
        public PowerMeter(IContainer container, string caption) : base(container, caption)
        {
            // The 38400 goes to the base connection setup. The reply wait used by Query and
            // SendCommand comes from the timeout field instead, which is 1000 ms unless SetTimeout
            // changes it.
            SetConnectionTimeout(38400);
            measurements = new PowerMeterMeasurements(this);
            Settings().Code(StringTable.PowerMeterName());
            Settings().Label(StringTable.PowerMeterDescription());
            Settings().Note(StringTable.GetString67());
            Settings().Unit(StringTable.GetString67());
        }

        #region Properties

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly PowerMeterMeasurements measurements;

        #endregion Properties

        #region Methods

        public DateTime ReadTimestamp()
        {
            if (IsSuspended())
            {
                // Returns DateTime.MinValue while suspended. Otherwise the reply is parsed with
                // the current culture's date rules, so a reply that cannot be parsed throws
                // FormatException.
                return default(DateTime);
            }

            var command = StringTable.TimestampQuery();
            var reply = string.Empty;
            Query(command, out reply);
            var timestamp = DateTime.Parse(reply);
            return timestamp;
        }

        public double ReadFirstValue()
        {
            if (IsSuspended())
            {
                return 0d;
            }

            var command = StringTable.FirstValueQuery();
            var reply = string.Empty;
            Query(command, out reply);
            var format = NumberFormatInfo.InvariantInfo;
            // Parsed with the invariant culture, so " 12.5 " reads as 12.5 on any machine; a
            // non-numeric reply throws.
            var value = double.Parse(reply.Trim(), format);
            return value;
        }

        public double ReadSecondValue()
        {
            if (IsSuspended())
            {
                return 0d;
            }

            var command = StringTable.SecondValueQuery();
            var reply = string.Empty;
            Query(command, out reply);
            var format = NumberFormatInfo.InvariantInfo;
            var value = double.Parse(reply.Trim(), format);
            return value;
        }

        public void SendValue(double value)
        {
            if (IsSuspended())
            {
                return;
            }

            var format = NumberFormatInfo.InvariantInfo;
            // Invariant formatting keeps '.' as the decimal separator, so 1.5 is sent as 1.5 even
            // where the local culture uses a comma. The reply is read through Query and then
            // discarded.
            var text = string.Format(format, StringTable.ValueCommandFormat(), value);
            var reply = string.Empty;
            var command = text;
            Query(command, out reply);
        }

        public void SendLevel(double value)
        {
            if (IsSuspended())
            {
                return;
            }

            var format = NumberFormatInfo.InvariantInfo;
            var text = string.Format(format, StringTable.LevelCommandFormat(), value);
            var reply = string.Empty;
            var command = text;
            Query(command, out reply);
        }

        public void SendIndex(int index)
        {
            if (IsSuspended())
            {
                return;
            }

            // Goes through SendCommand rather than Query, so only the closing marker is awaited
            // and no payload is returned.
            var command = string.Format(StringTable.IndexCommandFormat(), index);
            SendCommand(command);
        }

        public static PowerMeter Create(IContainer container)
        {
            // When several ports are found, the first one is used, and its port name becomes the
            // component caption.
            var ports = DeviceFinder.FindPorts(ResourceName());

            if (ports.Count == 0)
            {
                throw new Exception(StringTable.DeviceNotFoundMessage() + ResourceName());
            }

            var portName = ports[0];
            var device = new PowerMeter(container, portName);
            return device;
        }

        public void SendCommand(string command)
        {
            var reply = string.Empty;
            try
            {
                var connection = Connection();
                // Reading before writing takes leftover input off the connection, so stale bytes
                // are not counted as part of this command's reply.
                connection.ReadText();
                var message = command + Terminator();
                var writer = Connection();
                writer.WriteText(message);
                var waitTime = Timeout();
                var start = DateTime.Now;
                // The deadline is fixed before polling and checked only when a read returns no
                // data. So Timeout() limits the whole exchange rather than the gap between chunks,
                // and the wait is abandoned the first time the port is idle after the deadline.
                var deadline = start.AddMilliseconds(waitTime);
                var received = new List<byte>();
                while (true)
                {
                    List<byte> chunk;
                    var port = Connection();
                    var hasData = port.Read(out chunk);
                    if (!hasData)
                    {
                        Thread.Sleep(1);

                        // Timeout
                        var now = DateTime.Now;
                        if (now < deadline)
                        {
                            continue;
                        }

                        var prefix = StringTable.TimeoutPrefix();
                        var current = Connection();
                        var portName = current.PortName();
                        var commandPart = StringTable.TimeoutCommandPart();
                        var sent = commandPart + message;
                        var receivedPart = StringTable.TimeoutReceivedPart();
                        var count = string.Format(StringTable.CachedText1143(), received.Count);
                        var text = prefix + portName + sent + receivedPart + count;
                        throw new TimeoutException(text);
                    }

                    received.AddRange(chunk);
                    // The whole buffer is decoded again after each chunk, so a marker split across
                    // two chunks is still found.
                    var decoded = Encoding.ASCII.GetString(received.ToArray());
                    reply = decoded;
                    var ending = StringTable.ReplyPrefix() + Terminator();
                    // Only the ending is checked, so any content before ReplyPrefix plus
                    // Terminator is accepted and thrown away.
                    var complete = reply.EndsWith(ending);
                    if (complete)
                    {
                        break;
                    }
                }
            }
            catch (TimeoutException exception)
            {
                // Only timeouts are caught here. The rethrown exception keeps the original as its
                // inner exception, which carries the port name and the received byte count.
                var format = StringTable.TimeoutDetailsFormat();
                var name = ConnectionName();
                var text = string.Format(format, name, command, reply);
                throw new TimeoutException(text, exception);
            }
        }

        public void Query(string command, out string reply)
        {
            try
            {
                var connection = Connection();
                connection.ReadText();
                var message = command + Terminator();
                var writer = Connection();
                writer.WriteText(message);
                var waitTime = Timeout();
                var start = DateTime.Now;
                var deadline = start.AddMilliseconds(waitTime);
                var received = new List<byte>();
                var text = string.Empty;
                while (true)
                {
                    List<byte> chunk;
                    var port = Connection();
                    var hasData = port.Read(out chunk);
                    if (!hasData)
                    {
                        Thread.Sleep(1);

                        // Timeout
                        var now = DateTime.Now;
                        if (now < deadline)
                        {
                            continue;
                        }

                        var prefix = StringTable.TimeoutPrefix();
                        var current = Connection();
                        var portName = current.PortName();
                        var commandPart = StringTable.TimeoutCommandPart();
                        var sent = commandPart + message;
                        var receivedPart = StringTable.TimeoutReceivedPart();
                        // Unlike SendCommand, this timeout text also includes the received bytes
                        // as ASCII, so a partial frame shows up in the message.
                        var details = string.Format(StringTable.ReceivedBytesFormat(), received.Count, Encoding.ASCII.GetString(received.ToArray()));
                        var error = prefix + portName + sent + receivedPart + details;
                        throw new TimeoutException(error);
                    }

                    received.AddRange(chunk);
                    var decoded = Encoding.ASCII.GetString(received.ToArray());
                    text = decoded;
                    var header = StringTable.ReplyPrefix() + Terminator();
                    var hasHeader = text.StartsWith(header);
                    var hasEnd = text.EndsWith(Terminator());
                    // A frame counts as complete only when it starts with ReplyPrefix plus
                    // Terminator, ends with Terminator and is longer than six characters.
                    var isLongEnough = 6 < text.Length;
                    if (hasHeader && isLongEnough && hasEnd)
                    {
                        break;
                    }
                }

                // Drops the first four and last two characters; for a ten-character frame this
                // keeps characters 4 to 7. Because the frame is longer than six characters, the
                // result has at least one character.
                reply = text.Substring(4, text.Length - 6);
            }
            catch (TimeoutException exception)
            {
                var format = StringTable.TimeoutDetailsFormat();
                var connection = Connection();
                // The reply placed in the message is whatever ReadText returns after the timeout,
                // not the bytes collected above; those bytes are in the inner exception's message.
                reply = connection.ReadText();
                var name = ConnectionName();
                var message = string.Format(format, name, command, reply);
                throw new TimeoutException(message, exception);
            }
        }

        public void SendCommandWithRetry(string command)
        {
            // Three retries after the first try means up to four sends, and the fourth failure is
            // rethrown with its original stack trace. Any exception type triggers a retry.
            var retries = 3;
            while (true)
            {
                try
                {
                    SendCommand(command);
                    return;
                }
                catch
                {
                    if (0 >= retries)
                    {
                        throw;
                    }

                    retries--;
                }
            }
        }

        public void QueryWithRetry(string command, out string reply)
        {
            // Uses the same count as SendCommandWithRetry: failures bring retries from 3 to 2, 1
            // and 0, and a failure at 0 is rethrown, so there are up to four queries.
            var retries = 3;
            while (true)
            {
                try
                {
                    Query(command, out reply);
                    break;
                }
                catch
                {
                    if (0 >= retries)
                    {
                        throw;
                    }

                    retries--;
                }
            }
        }

        public override void Reconnect()
        {
            base.Reconnect();
            var connection = Connection();
            connection.ReadText();
            var command = StringTable.SerialQuery();
            var reply = string.Empty;
            // The serial reply is queried with retries and stored in Settings().Unit(), which the
            // measurement series name includes. The version query below runs only once.
            QueryWithRetry(command, out reply);
            var serialSettings = Settings();
            serialSettings.Unit(reply);
            command = StringTable.VersionQuery();
            Query(command, out reply);
            var versionSettings = Settings();
            versionSettings.Note(reply);
        }

        #endregion Methods

        #region Indexers

        #endregion Indexers

        #region Static

        public static string ResourceName() { return StringTable.CachedText895(); }
        public string Terminator() { return StringTable.GetString501(); }
        public uint Timeout() { return timeout; }
        public void SetTimeout(uint value) { timeout = value; }
        public uint DefaultTimeout() { return 1000; }

        #endregion Static

        #region Events

        #endregion Events
        public PowerMeterMeasurements Measurements() { return measurements; }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private uint timeout = 1000;
        #region Nested Types
        #endregion Nested Types
    }
}
