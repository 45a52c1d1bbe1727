/*
 * Drives a temperature controller over a serial-style connection using text commands whose replies
 * end in a fixed marker. Query reads pending input, writes the command plus Terminator, and polls
 * for bytes until the marker arrives or Timeout() milliseconds pass. It then returns the text
 * without the marker. QueryWithRetries repeats Query on any failure. SetPower, SetLimit and
 * SetRate format a command with the invariant culture and send it through QueryWithRetries with
 * three attempts, doing nothing while suspended.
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
    public class TemperatureController : DeviceComponent
    {
        public TemperatureController(IContainer container, string caption) : base(container, caption)
        {
            SetConnectionTimeout(9600);
            measurements = new ControllerMeasurements(this);
            // ConnectionName() can be used here because the base constructor has already run with
            // the caption, which Create sets to the port name.
            Settings().Code(StringTable.ControllerNamePrefix() + ConnectionName());
            Settings().Label(StringTable.ControllerDescription());
            Settings().Note(StringTable.GetString67());
            Settings().Unit(StringTable.GetString67());
        }

        #region Properties

        #endregion Properties

        #region Methods

        public static TemperatureController Create(IContainer container)
        {
            var ports = DeviceFinder.FindPorts(ResourceName());

            if (ports.Count == 0)
            {
                throw new Exception(StringTable.DeviceNotFoundMessage() + ResourceName());
            }

            var portName = ports[0];
            var controller = new TemperatureController(container, portName);
            return controller;
        }

        public void SetPower(bool on)
        {
            if (IsSuspended())
            {
                return;
            }

            var command = on ? StringTable.PowerOnCommand() : StringTable.PowerOffCommand();
            var reply = string.Empty;
            // This gives three attempts in total, because QueryWithRetries counts attempts rather
            // than retries; the reply is discarded.
            QueryWithRetries(command, out reply, 3);
        }

        public void SetLimit(double limit)
        {
            if (IsSuspended())
            {
                return;
            }

            var format = NumberFormatInfo.InvariantInfo;
            // Accepts 0 to 5 inclusive. The error message is formatted with the invariant culture,
            // so 5.5 shows as 5.5.
            if (0d > limit | limit > 5d)
            {
                var message = StringTable.LimitOutOfRangeFormat();
                var text = string.Format(format, message, limit);
                throw new Exception(text);
            }

            if (IsSuspended())
            {
                return;
            }

            // The device receives hundredths as an integer: 1.25 becomes 125 and 5 becomes 500.
            var scaled = (int) Math.Round(limit * 100);
            var command = string.Format(format, StringTable.LimitCommandFormat(), scaled);
            var reply = string.Empty;
            QueryWithRetries(command, out reply, 3);
        }

        public void SetRate(double rate)
        {
            var format = NumberFormatInfo.InvariantInfo;
            // Valid rates are exactly 0 or 1 to 40 inclusive, so 0.5 throws while 0 and 12.5 pass.
            // This check runs before the suspended check, so an invalid rate throws even while
            // suspended, unlike in SetLimit.
            if ((1d > rate | rate > 40) & !(0d == rate))
            {
                var message = StringTable.RateOutOfRangeFormat();
                var text = string.Format(format, message, rate);
                throw new Exception(text);
            }

            if (IsSuspended())
            {
                return;
            }

            // Tenths as an integer: 12.5 becomes 125, and 0 stays 0.
            var scaled = (int) Math.Round(rate * 10);
            var command = string.Format(format, StringTable.RateCommandFormat(), scaled);
            var reply = string.Empty;
            QueryWithRetries(command, out reply, 3);
        }

        public void SendCommand(string command)
        {
            // Writes without reading input first or waiting for a reply, so any reply stays
            // pending until the next Query's initial ReadText.
            var message = command + Terminator();
            var connection = Connection();
            connection.WriteText(message);
        }

        /// <summary>
        /// retries is the total number of attempts. With 3, failures leave 2, 1, then 0, and the
        /// third failure is rethrown; the default of 1, or any value below 1, gives a single
        /// attempt. Every exception type is retried, not only timeouts.
        /// </summary>
        public void QueryWithRetries(string command, out string reply, int retries = 1)
        {
            while (true)
            {
                try
                {
                    Query(command, out reply);
                    break;
                }
                catch
                {
                    retries--;
                    if (0 < retries)
                    {
                        continue;
                    }

                    throw;
                }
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
                        // The deadline is checked only when a read returns nothing, so the wait
                        // ends the first time the port is idle after Timeout() milliseconds.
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
                        var error = prefix + portName + sent + receivedPart + count;
                        throw new TimeoutException(error);
                    }

                    received.AddRange(chunk);
                    var decoded = Encoding.ASCII.GetString(received.ToArray());
                    text = decoded;
                    var ending = StringTable.ControllerReplyEnd();
                    // The reply is complete once the decoded text ends with ControllerReplyEnd;
                    // unlike the power meter, there is no start or length check.
                    var complete = text.EndsWith(ending);
                    if (complete)
                    {
                        break;
                    }
                }

                var end = StringTable.ControllerReplyEnd();
                var empty = StringTable.GetString67();
                // Replace acts on every occurrence of the end marker in the text, not only the
                // trailing one, and substitutes StringTable.GetString67().
                reply = text.Replace(end, empty);
            }
            catch (TimeoutException exception)
            {
                var format = StringTable.TimeoutDetailsFormat();
                var connection = Connection();
                // The message includes whatever ReadText returns after the timeout; the count of
                // bytes collected before the timeout is in the inner exception.
                reply = connection.ReadText();
                var name = ConnectionName();
                var message = string.Format(format, name, command, reply);
                throw new TimeoutException(message, exception);
            }
        }

        public override void Reconnect()
        {
            base.Reconnect();
            var connection = Connection();
            // Reads and discards pending input right after the base reconnect, before any command
            // is sent.
            connection.ReadText();
        }

        #endregion Methods

        #region Indexers

        #endregion Indexers

        #region Static

        public static string ResourceName() { return StringTable.CachedText892(); }
        public string Terminator() { return StringTable.GetString60(); }
        public uint Timeout() { return timeout; }
        public void SetTimeout(uint value) { timeout = value; }
        public uint DefaultTimeout() { return 1000; }

        #endregion Static

        #region Events

        #endregion Events
        public ControllerMeasurements Measurements() { return measurements; }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ControllerMeasurements measurements;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private uint timeout = 1000;
        #region Nested Types
        #endregion Nested Types
    }
}
