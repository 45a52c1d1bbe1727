using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text;
using System.Threading;
using Allocation;
using App.Interop;
using App.Shell;
using App.Strings;

namespace Instruments
{
    /// <summary>
    /// Represents an instrument that is controlled over a serial port.
    /// </summary>
    [SuppressMessage("ReSharper", "ConvertToAutoPropertyWhenPossible")]
    [ToolboxItem(false)]
    public class InstrumentClient : DeviceComponent
    {
        /// <summary>
        ///     Reader of the measured values.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly MeasurementReader _Reader;

        /// <summary>
        ///     Creates an instrument on the first port found.
        /// </summary>
        public static InstrumentClient Create(IContainer container)
        {
            List<string> ports = DeviceFinder.FindPorts(DefaultPortName);

            if (ports.Count == 0)
                throw new Exception(string.Concat(StringTable.NoPortFound(), DefaultPortName));

            string firstport = ports[0];
            return new InstrumentClient(container, firstport);
        }

        /// <summary>
        ///     Opens the connection again.
        /// </summary>
        public override void Reconnect()
        {
            if (this.IsSuspended()) return;
            base.Reconnect();
            this.Connection().ReadText();
        }

        /// <summary>
        ///     Sets the default level and closes the connection.
        /// </summary>
        public override void Close()
        {
            try
            {
                try
                {
                    this.SetDefaultLevel();
                }
                catch (Exception e)
                {
                    ErrorReporter.Report(e);
                }
            }
            finally
            {
                base.Close();
            }
        }

        /// <summary>
        ///     The response timeout in ms.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private uint _ResponseTimeout = DefaultResponseTimeout;

        /// <summary>
        ///     Creates the instrument for the given port.
        /// </summary>
        public InstrumentClient(IContainer container, string portName) : base(container, portName)
        {
            this.SetConnectionTimeout(19200u);
            this._Reader = new MeasurementReader(this);
            this.Settings().Code(StringTable.DeviceCodePrefix() + this.ConnectionName());
            this.Settings().Label(StringTable.DeviceLabel());
            this.Settings().Unit(StringTable.GetString67());
            this.Settings().Note(StringTable.GetString67());
        }

        /// <summary>
        ///     The dispose.
        /// </summary>
        /// <param name="disposing">
        ///     The disposing.
        /// </param>
        protected override void Dispose3(bool disposing)
        {
            try
            {
                if (this.IsConnected())
                {
                    this.SetDefaultLevel();
                }
            }
            catch
            {
                ErrorReporter.ToInformationString(string.Concat(this.Settings().Code(), StringTable.DisposeFailed()));
            }

            base.Dispose3(disposing);
        }

        /// <summary>
        ///     Sets the level and enables the output.
        /// </summary>
        public void SetLevel(double level)
        {
            if (this.IsSuspended()) return;
            this.SendLevel(level, true);
        }

        /// <summary>
        ///     Sets the level and the output state.
        /// </summary>
        public void SetLevel(double level, bool enabled)
        {
            if (this.IsSuspended()) return;
            this.SendLevel(level, enabled);
        }

        /// <summary>
        ///     Sets the default level with the output disabled.
        /// </summary>
        public void SetDefaultLevel()
        {
            if (this.IsSuspended()) return;
            this.SendLevel(20d, false);
            Thread.Sleep(100);
        }

        private void SendLevel(double level, bool enabled)
        {
            string command = StringTable.LevelCommand();
            command = command + StringTable.GetString40() + level.ToString(StringTable.GetString13(), NumberFormatInfo.InvariantInfo);
            command += StringTable.EmptyField();
            command += StringTable.ModeField();
            command += StringTable.EmptyField();
            command += StringTable.EmptyField();
            command += StringTable.EmptyField();
            command += StringTable.EmptyField();
            string onFlag = StringTable.OnFlag();
            string offFlag = StringTable.OffFlag();
            command = command + StringTable.GetString40() + (enabled ? onFlag : offFlag);
            string response = string.Empty;
            this.SendQuery(command, out response);
        }

        /// <summary>
        ///     Sends a command.
        /// </summary>
        public void SendCommand(string command)
        {
            string line = command + this.Terminator;
            this.Connection().WriteText(line);
        }

        /// <summary>
        ///     Sends a command and reads the response up to the terminator.
        /// </summary>
        public void SendQuery(string command, out string response)
        {
            try
            {
                this.Connection().ReadText();
                string line = command + this.Terminator;
                this.Connection().WriteText(line);
                uint timeout = this.ResponseTimeout;
                DateTime start = DateTime.Now;
                DateTime deadline = start.AddMilliseconds(timeout);
                List<byte> bytes = new List<byte>();
                string text = string.Empty;
                while (true)
                {
                    List<byte> chunk;
                    if (!this.Connection().Read(out chunk))
                    {
                        Thread.Sleep(1);
                        if (DateTime.Now < deadline)
                        {
                            continue;
                        }
                        string message = StringTable.TimeoutPrefix() + this.Connection().PortName() + StringTable.TimeoutCommand() + line + StringTable.TimeoutReceived() + string.Format(StringTable.CachedText1143(), bytes.Count);
                        throw new TimeoutException(message);
                    }
                    bytes.AddRange(chunk);
                    text = Encoding.ASCII.GetString(bytes.ToArray());
                    if (text.EndsWith(this.Terminator))
                    {
                        break;
                    }
                }
                response = text.Replace(this.Terminator, StringTable.GetString67());
            }
            catch (TimeoutException e)
            {
                string format = StringTable.QueryTimeoutFormat();
                response = this.Connection().ReadText();
                string message = string.Format(format, this.ConnectionName(), command, response);
                throw new TimeoutException(message, e);
            }
        }

        /// <summary>
        ///     Gets the default port name pattern.
        /// </summary>
        public static string DefaultPortName => StringTable.CachedText888();

        /// <summary>
        ///     Gets the terminator of a command.
        /// </summary>
        public string Terminator
        {
            get
            {
                return StringTable.GetString60();
            }
        }

        /// <summary>
        ///     Gets the default response timeout in ms.
        /// </summary>
        public static uint DefaultResponseTimeout => 1000u;

        /// <summary>
        ///     The response timeout in ms.
        /// </summary>
        public uint ResponseTimeout
        {
            get => this._ResponseTimeout;
            set => this._ResponseTimeout = value;
        }

        /// <summary>
        ///     Gets the reader of the measured values.
        /// </summary>
        public MeasurementReader Reader => this._Reader;
    }
}
