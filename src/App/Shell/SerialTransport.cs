/*
 * Wraps a System.IO.Ports.SerialPort as a DeviceDescriptor and turns its DataReceived event into a
 * thread-safe byte queue that the text, byte and frame readers drain. Open2 configures and opens
 * the port, subscribes SerialPort_DataReceived and clears stale data. From then on the handler
 * runs on the port's event thread and appends bytes to ReceiveQueue while callers read from it on
 * their own threads, and Close2 unsubscribes after closing. The static members list the machine's
 * COM ports and build one transport per port, connecting each one briefly to read its attributes;
 * ProbePorts does this for all ports in parallel. m_BytesBuffer carries partial
 * terminator-delimited text from one ReadText call to the next.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using App.Controls;
using App.Interop;
using App.Strings;

namespace App.Shell
{
    public partial class SerialTransport : DeviceDescriptor
    {
        #region [Static members]

        /// <summary>
        /// Gets a list of port names of the current device.
        /// </summary>
        public static List<string> PortNames
        {
            get
            {
                List<string> portNameList = new List<string>();

                // AddressHelper reformats each OS name into the key form that Open2 later converts
                // back with GetRestoredPortName.
                string[] portNames = SerialPort.GetPortNames();
                foreach (var portName in portNames)
                {
                    string validPortName = AddressHelper.GetFormattedPortName(portName);
                    portNameList.Add(validPortName);
                }

                return portNameList;
            }
        }

        /// <summary>
        /// Gets a list of COM Port-derived device objects, each connected once to read its attributes.
        /// </summary>
        public static List<SerialTransport> OpenAllPorts
        {
            get
            {
                List<SerialTransport> comPortList = new List<SerialTransport>();

                foreach (var portName in PortNames)
                {
                    SerialTransport? portDevice = null;
                    // Each port is opened at 1,000,000 baud and its attributes are read with the
                    // ACS-pattern options. Any failure is reported and that port is left out. The
                    // finally block disconnects every created device, so the returned objects
                    // carry attributes but are closed.
                    try
                    {
                        // If the constructor throws, portDevice stays null and the finally block
                        // has nothing to disconnect.
                        portDevice = new SerialTransport(portName, 1000000);

                        portDevice.Connect();
                        portDevice.PopulateDeviceAttributes(ConnectionOptions.Dic_Parameters_For_ACS_Pattern, false);

                        comPortList.Add(portDevice);
                    }
                    catch (Exception e) { ErrorReporter.Report(e); }
                    finally
                    {
                        if (portDevice != null)
                        {
                            portDevice.Disconnect();
                        }
                    }
                }

                return comPortList;
            }
        }

        /// <summary>
        /// Gets a list of COM Port-derived device objects whose ports could be connected and whose attributes could be read.
        /// </summary>
        public static List<SerialTransport> OpenAvailablePorts
        {
            get
            {
                List<SerialTransport> comPortList = new List<SerialTransport>();

                // This follows the same flow as OpenAllPorts, but it formats the raw names itself
                // and reads attributes with the default-pattern options. Construction sits outside
                // the try, so a constructor exception ends the whole enumeration.
                foreach (var port in SerialPort.GetPortNames())
                {
                    string validPortName = AddressHelper.GetFormattedPortName(port);
                    SerialTransport portDevice = new SerialTransport(validPortName, 1000000);

                    try
                    {
                        portDevice.Connect();
                        portDevice.PopulateDeviceAttributes(ConnectionOptions.Dic_Parameters_For_Default_Pattern, false);

                        comPortList.Add(portDevice);
                    }
                    catch (Exception e) { ErrorReporter.Report(e); }
                    finally
                    {
                        // This runs on success and on failure alike, so the returned devices are
                        // closed.
                        portDevice.Disconnect();
                    }
                }

                return comPortList;
            }
        }

        /// <summary>
        /// Tests all the communication ports in the current PC device, returning a list of successfully identified and initialized COM Port-derived devices.
        /// </summary>
        /// <param name="how">The kind of key-values to populate the current device's attributes with.</param>
        /// <param name="withBaudSetting">The baudrate setting to assess.</param>
        /// <returns>A list of COM Port-derived devices that answered the request.</returns>
        public static List<SerialTransport> ProbePorts(ConnectionOptions how, uint withBaudSetting)
        {
            // Replies are gathered in a ConcurrentQueue because the probe lambda runs on several
            // threads at once. The result order therefore follows completion, not port order.
            var concurrentQueue = new ConcurrentQueue<SerialTransport>();
            var comPortList = new List<SerialTransport>();

            // The first pass builds the transports one after another at the requested baud, and a
            // baud of 0 becomes 1,000,000 in the constructor. Ports whose name formatting or
            // construction fails are reported and skipped.
            foreach (var port in SerialPort.GetPortNames())
            {
                SerialTransport? portDevice = null;

                try
                {
                    string validPortName = AddressHelper.GetFormattedPortName(port);

                    portDevice = new SerialTransport(validPortName, withBaudSetting);

                    comPortList.Add(portDevice);
                }
                catch (Exception e) { ErrorReporter.Report(e); }
                finally
                {
                    if (portDevice != null) { portDevice.Disconnect(); }
                }
            }

            // One request frame is built once and shared by every parallel probe.
            FramedMessage request = new FramedMessage(how, StringTable.CachedText909());

            // NOTE: here we now parallelly pre-init and pre-connect PIDS-3 devices before using them.
            Action<SerialTransport> probePort = (commPort) =>
            {
                try
                {
                    // A failed connect or send closes the port in the catch block, so the IsOpen
                    // check below ends the probe for that device.
                    commPort.Connect();
                    commPort.Send(request);
                }
                catch (Exception ex)
                {
                    if (commPort != null) { commPort.Disconnect(); }
                    ErrorReporter.Report(ex);
                }

                // Gives the device 100 ms to answer, so that SerialPort_DataReceived can fill
                // ReceiveQueue before ReceiveFrame looks for the footer byte.
                Thread.Sleep(100);

                try
                {
                    if (!commPort.IsOpen) { return; }

                    // A null reply means no footer byte has arrived yet, so the device is left
                    // out. The finally block still disconnects it, because a return inside try
                    // runs through finally.
                    FramedMessage reply = commPort.ReceiveFrame();
                    if (reply == null) { return; }

                    // Only devices that answered get their attributes read and are added to the
                    // result.
                    commPort.PopulateDeviceAttributes(how, true);
                    concurrentQueue.Enqueue(commPort);
                }
                catch (Exception ex) { ErrorReporter.Report(ex); }
                finally
                {
                    commPort.Disconnect();
                }
            };

            // Blocks until every port's probe has finished, so the queue is complete when it is
            // converted to a list.
            Parallel.ForEach(comPortList, probePort);

            return concurrentQueue.ToList();
        }

        #endregion

        #region [Nonstatic members]

        /// <summary>
        /// Gets whether or not the current device is open.
        /// </summary>
        public override Boolean IsOpen => Port.IsOpen;

        /// <summary>
        /// Gets the underlying serial port.
        /// </summary>
        public SerialPort Port => m_CommPort;

        /// <summary>
        /// There are three cases. An empty queue yields an empty string. With no terminator, every
        /// queued byte is drained and decoded as ASCII. With a terminator, bytes are moved one at a
        /// time into m_BytesBuffer until it ends with the terminator. Example: a queue holding
        /// "OK\r\nX" with terminator "\r\n" returns "OK\r\n" and leaves "X" queued. If the queue
        /// empties first, an empty string is returned and the partial text stays in m_BytesBuffer
        /// for the next call.
        /// </summary>
        public override string ReadText(string terminator = null)
        {
            if (!IsOpen) { throw new Exception($"{this.Key}{StringTable.GetString744()}"); }

            string text;

            if (ReceiveQueue.Count == 0)
            {
                text = string.Empty;
            }
            else if (string.IsNullOrEmpty(terminator))
            {
                byte[] incomingBytes = this.ReceiveBytes();

                text = System.Text.Encoding.ASCII.GetString(incomingBytes);
            }
            else
            {
                text = string.Empty;

                byte nextByte;
                while (ReceiveQueue.TryDequeue(out nextByte))
                {
                    // Each byte is cast straight to a char, so byte values above 127 keep the same
                    // code point here. The ASCII branch above replaces them with '?'.
                    m_BytesBuffer += ((char)nextByte).ToString();

                    if (m_BytesBuffer.EndsWith(terminator))
                    {
                        text = m_BytesBuffer;
                        m_BytesBuffer = string.Empty;
                        break;
                    }
                }
            }

            return text;
        }

        public override void WriteText(string message)
        {
            if (!IsOpen) { throw new Exception($"{this.Key}{StringTable.GetString744()}"); }

            // ASCII encoding sends any character outside that range as a '?' byte.
            byte[] outgoingBytes = System.Text.Encoding.ASCII.GetBytes(message);
            this.Send(outgoingBytes);
        }

        /// <summary>
        /// The port object is created here but not opened; Open2 configures and opens it. A baud of
        /// 0 falls back to 1,000,000.
        /// </summary>
        public SerialTransport(System.ComponentModel.IContainer? container, string key, uint baud = 1000000) : base(container, key)
        {
            m_BytesBuffer = string.Empty;
            m_CommPort = new SerialPort();
            m_BytesQueue = new ConcurrentQueue<byte>();

            this.SetBaud(baud == 0 ? 1000000u : baud);
        }

        public SerialTransport(string key, uint baud = 1000000) : this(container: null, key, baud) { }

        /// <summary>
        /// Both driver buffers are discarded, anything BytesToRead still reports is read and
        /// dropped, and then the managed queue and the partial-text buffer are emptied. After that,
        /// the next read sees only data that arrives later.
        /// </summary>
        public override void ClearBuffers()
        {
            if (!IsOpen) { throw new Exception($"{this.Key}{StringTable.GetString744()}"); }

            // NOTE: discard all old data remaining from the previous sessions.

            Port.DiscardInBuffer();
            Port.DiscardOutBuffer();
            if (Port.BytesToRead > 0) Port.ReadExisting();

            // The loop runs until the count reads zero, so bytes the handler enqueues during the
            // loop are removed too.
            while (ReceiveQueue.Count != 0) { ReceiveQueue.TryDequeue(out _); }

            m_BytesBuffer = string.Empty;
        }

        public override FramedMessage ReceiveFrame()
        {
            if (!IsOpen) { throw new Exception($"{this.Key}{StringTable.GetString744()}"); }

            // Takes a snapshot of the queue without removing anything, and returns null until the
            // snapshot holds the footer byte 4, so a partial frame keeps growing across calls.
            // Once the footer is seen, the queue is emptied and the whole snapshot, including any
            // bytes after the footer, is parsed and logged. Example: five queued bytes with no 4
            // give null; once a 4 arrives, all six bytes are parsed.
            this.ResponseBytes = ReceiveQueue.ToArray();

            List<byte> incomingBytes = new System.Collections.Generic.List<byte>(this.ResponseBytes);

            bool hasFooter = incomingBytes.Contains((byte)4);
            if (!hasFooter) { return null; }

            byte junkByte;

            while (ReceiveQueue.Count != 0) { ReceiveQueue.TryDequeue(out junkByte); }

            FramedMessage parameters = FramedMessage.FromByteArray(this.ResponseBytes);
            ErrorReporter.LogIncoming(Key, parameters.Kind2.Dictionary, parameters.Pair);

            return parameters;
        }

        public override void SendFrame(FramedMessage parameters)
        {
            if (!IsOpen) { throw new Exception($"{this.Key}{StringTable.GetString744()}"); }

            // The frame is logged before it is encoded into ExeCmds and written, so it is recorded
            // even if the write throws.
            ErrorReporter.LogOutgoing(Key, parameters.Kind2.Dictionary, parameters.Pair);
            this.ExeCmds = parameters.ToByteArray();

            this.Send(ExeCmds);
        }

        /// <summary>
        /// The key and baud attributes come from local state only. When full is true, two request
        /// frames go through Request and the Value2 of each reply is stored; when full is false, no
        /// request is made.
        /// </summary>
        public override void Describe(ConnectionOptions options, bool full = true)
        {
            Attributes[StringTable.KeyAttribute()] = Key;
            Attributes[StringTable.BaudrateAttribute()] = Baudrate.ToString();

            if (full)
            {
                FramedMessage firstRequest = new FramedMessage(options, StringTable.GetString805());
                Attributes[StringTable.GetString753()] = Request(firstRequest).Value2;

                FramedMessage secondRequest = new FramedMessage(options, StringTable.GetString806());
                Attributes[StringTable.GetString754()] = Request(secondRequest).Value2;
            }
        }

        /// <summary>
        /// Runs on the SerialPort's event thread whenever data arrives. It only moves bytes into
        /// ReceiveQueue, which the reader methods drain on other threads.
        /// </summary>
        private void SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // BytesToRead can already be 0 when the event fires, for example after ClearBuffers
            // has read the remaining data, and the handler then does nothing.
            int byteCount = Port.BytesToRead;

            if (byteCount == 0) { return; }

            this.CommDevice.LastRXTime = DateTime.Now;

            byte[] byteBuffer = new byte[byteCount];

            // Read can return fewer bytes than BytesToRead reported. The mismatch is logged and
            // only the bytes actually read are queued.
            int sizeActiveBuffer = Port.Read(byteBuffer, 0, byteBuffer.Length);

            if (sizeActiveBuffer != byteBuffer.Length)
            {
                ErrorReporter.Log($"{this.Key}{StringTable.BytesReadOvertime()}");
            }

            for (int i = 0; i < sizeActiveBuffer; i++)
            {
                // Caps the queue at just over 10,000,000 bytes. Once that is exceeded, the rest of
                // this read is logged and dropped.
                if (10000000 < ReceiveQueue.Count)
                {
                    ErrorReporter.Log($"{this.Key}{StringTable.BuffOver10Million()}");
                    break;
                }

                ReceiveQueue.Enqueue(byteBuffer[i]);
            }
        }

        /// <summary>
        /// Gets the internal queue of bytes accumulated during port reads.
        /// </summary>
        protected ConcurrentQueue<byte> ReceiveQueue => m_BytesQueue;

        public override byte[] ReceiveBytes()
        {
            if (!IsOpen) { throw new Exception($"{this.Key}{StringTable.GetString744()}"); }

            // The capacity has 10 spare slots because the handler may keep enqueuing while the
            // loop runs. The loop continues until the queue reads empty, so those bytes are
            // returned as well.
            List<byte> allBytes = new List<byte>(ReceiveQueue.Count + 10);

            while (ReceiveQueue.Count != 0)
            {
                byte nextByte;
                if (ReceiveQueue.TryDequeue(out nextByte)) { allBytes.Add(nextByte); }
            }

            return allBytes.ToArray();
        }

        public override void SendBytes(params byte[] bytes)
        {
            if (!IsOpen) { throw new Exception($"{this.Key}{StringTable.GetString744()}"); }

            // Flushing the base stream pushes the bytes out before returning, and the write
            // timeout set in Open2 bounds how long Write can wait.
            Port.Write(bytes, 0, bytes.Length);
            Port.BaseStream.Flush();
        }

        public override void Open()
        {
            // Reopens at the current Baudrate; Open2 lets a caller choose a different one.
            this.Open2(Baudrate);
        }

        /// <summary>
        /// Opens the COM port with the given baud rate.
        /// </summary>
        /// <param name="baud">The baud rate to use.</param>
        public void Open2(uint baud)
        {
            // The reset and disconnect come before any reconfiguration, because SerialPort refuses
            // a new PortName while the port is open.
            this.CommDevice.Reset();

            // NOTE: first, close the previously existing port and remove the previously added subscription to the DataReceived event.
            this.Disconnect();

            // NOTE: set a new baudrate.
            this.SetBaud(baud);

            try
            {
                // Key holds the formatted name, and GetRestoredPortName turns it back into the
                // name the OS port uses.
                string portNameInUse = AddressHelper.GetRestoredPortName(Key);

                // NOTE: configure the currently referred SerialPort with new values.
                Port.PortName = portNameInUse;
                Port.BaudRate = (int)Baudrate;

                Port.DataBits = 8;
                Port.StopBits = StopBits.One;
                Port.Handshake = Handshake.None;
                // Timeouts stay infinite while the port is opened and cleared, and are tightened
                // only after ClearBuffers.
                Port.WriteTimeout = -1;
                Port.WriteBufferSize = 16384;

                Port.ReadTimeout = -1; // InfiniteTimeout
                Port.ReadBufferSize = 16384;
                Port.DtrEnable = true;
                Port.RtsEnable = false;

                // NOTE: attach an event handler to the port object. That event handler will fire automatically as soon as a byte arrives into the COM port.
                Port.DataReceived += new SerialDataReceivedEventHandler(SerialPort_DataReceived);
                Port.Open();

                this.ClearBuffers();

                // Each timeout is half of ConnectionTimeoutLength, cast to int before the integer
                // division: 3001 gives 1500 ms.
                Port.WriteTimeout = (int)ConnectionTimeoutLength / 2;
                Port.ReadTimeout = (int)ConnectionTimeoutLength / 2;
            }
            catch (Exception e)
            {
                // Any failure while configuring or opening is reported and the port is closed
                // again. A new exception carrying the key is then thrown, with the original as its
                // inner exception.
                ErrorReporter.Report(e);
                Disconnect();

                throw new Exception($"{this.Key}{StringTable.CannotConnect()}", e);
            }
        }

        /// <summary>
        /// Closes the COM port on the spot.
        /// </summary>
        public override void Close2()
        {
            try
            {
                // Closing and unsubscribing happen only when the port is open. Removing a new
                // delegate with the same target and method detaches the earlier subscription.
                // Errors are reported, not rethrown.
                if (Port.IsOpen)
                {
                    Port.Close();
                    Port.DataReceived -= new SerialDataReceivedEventHandler(SerialPort_DataReceived);
                }
            }
            catch (Exception e) { ErrorReporter.Report(e); }
        }

        #endregion
    }
}
