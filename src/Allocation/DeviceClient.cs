/*
 * Finds a device on the local IPv4 networks by broadcasting a UDP probe, parsing the replies and
 * opening a TCP connection to the first device that answered, then exchanges requests and
 * responses over that socket. Connect must run first: Discover fills the device list through
 * TryParse, and Connect then stores the selected device and its end point and opens the socket.
 * StatusReporter reads the socket and the selected device from this client, so it only shows real
 * values after Connect. Send, ReadResponse, Exchange and the SendAndReceive overloads all share
 * the socket, and Exchange counts calls, successes and timeouts in the shared CallStatistics.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using App.Controls;
using App.Interop;
using App.Strings;

namespace Allocation
{
    /// <summary>
    ///     Represents the network communication with a device
    /// </summary>
    [SuppressMessage("ReSharper", "ConvertToAutoPropertyWithPrivateSetter")]
    [SuppressMessage("ReSharper", "ConvertToAutoPropertyWhenPossible")]
    [ToolboxItem(false)]
    public class DeviceClient : IDisposable, IComponent
    {
        #region Properties
        /// <summary>
        /// Sets and gets site
        /// </summary>
        public ISite Site { get; set; }

        /// <summary>
        ///     Event is raised if the component is disposed
        /// </summary>
        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public event EventHandler Disposed;

        /// <summary>
        ///     The end point of the connected device.
        /// </summary>
        internal IPEndPoint remoteEndPoint;

        /// <summary>
        ///     The device that was selected for the connection.
        /// </summary>
        internal DiscoveryInfo selectedDevice;

        /// <summary>
        /// Filled from selectedDevice by Refresh once Connect has opened the socket; before that it
        /// holds placeholder texts.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly StatusReporter _Status;

        /// <summary>
        /// Counters and timing updated by Exchange, labelled with the device end point in Connect.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly CallStatistics _Statistics;

        /// <summary>
        /// Makes Dispose4 run its cleanup at most once, however often Dispose is called.
        /// </summary>
        private bool _isdisposed = false;

        /// <summary>
        ///     The socket of the connection.
        /// </summary>
        internal Socket socket = null;

        /// <summary>
        ///     List of devices that replied to the broadcast
        /// </summary>
        private readonly List<DiscoveryInfo> devices = new List<DiscoveryInfo>();

        /// <summary>
        ///     UDP Port number the devices respond to
        /// </summary>
        private readonly int udpPort = 1092;

        /// <summary>
        ///     Expected port of the device
        /// </summary>
        private readonly int receivePort = 4196;

        /// <summary>
        ///     The read timeout uom ms.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private uint timeout = DefaultTimeout;

        /// <summary>
        ///     Creates the client.
        /// </summary>
        public DeviceClient() : this(null)
        {
            // Both constructors assign the readonly reporters, so the client never exposes a null
            // Status or Statistics.
            this._Status = new StatusReporter(this);
            this._Statistics = new CallStatistics(StringTable.CachedText1128());
        }

        /// <summary>
        ///     Creates the client and adds it to the container.
        /// </summary>
        public DeviceClient(IContainer container)
        {
            // With a null container the client is simply not registered; it still works
            // standalone.
            if (container != null)
            {
                container.Add(this);
            }
            this._Status = new StatusReporter(this);
            this._Statistics = new CallStatistics(StringTable.CachedText1128());
        }

        /// <summary>
        ///     Closes the socket
        /// </summary>
        protected virtual void Dispose4(bool disposeManagedObjects)
        {
            // A second call returns at once, so the socket is closed only on the first call.
            if (this._isdisposed) return;
            this._isdisposed = true;
            if (disposeManagedObjects)
            {
                // Only the managed path closes the socket; clearing the field afterwards makes
                // StatusReporter.Refresh report placeholders again.
                this.socket?.Close();
                this.socket = null;
            }
        }

        /// <summary>
        ///     Disposing the component
        /// </summary>
        public void Dispose()
        {
            this.Dispose4(disposeManagedObjects: true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        ///     Finds a device on the network and connects to it
        /// </summary>
        /// <exception cref="System.Exception">
        ///     No device responds to the UDP broadcast.
        /// </exception>
        public void Connect()
        {
            // Discover returns false when no reply parsed, so Connect fails before any socket is
            // created.
            if (!this.Discover()) throw new Exception(StringTable.CachedText1129());
            // With several replying devices, the first one collected is used, which follows the
            // order of the adapters' UDP clients and of their replies.
            DiscoveryInfo found = this.devices.First();
            this.selectedDevice = found;
            this.remoteEndPoint = found.EndPoint;
            // A port other than 4196 is only reported; the connection still goes to the port the
            // device announced.
            if (!(this.receivePort == this.remoteEndPoint.Port))
            {
                ErrorReporter.Report(string.Format(StringTable.CachedText1130(), this.remoteEndPoint, this.receivePort));
            }
            // The socket must be assigned before Refresh below, because Refresh checks it to
            // choose between device values and placeholders.
            this.socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            this.socket.Connect(this.remoteEndPoint);
            this.Status.Refresh();
            this.Statistics.SetLabel(this.selectedDevice.EndPoint.ToString());
        }

        /// <summary>
        /// Sends a probe to every local network and collects the devices that reply
        /// </summary>
        /// <returns>
        /// Returns true if a device replied
        /// </returns>
        private bool Discover()
        {
            // The probe is sent as ASCII bytes to every subnet's broadcast address.
            string probe = StringTable.CachedText1131();
            byte[] probeData = Encoding.ASCII.GetBytes(probe);

            List<UdpClient> udpClients = new List<UdpClient>();
            // One UDP client is created per IPv4 unicast address, so each network receives its own
            // probe and its replies arrive on that client.
            foreach (UnicastIPAddressInformation unicast in Adapters.GetUnicastAddresses(AddressFamily.InterNetwork))
            {
                try
                {
                    //  Getting local IPAddress
                    IPAddress interfaceAddr = unicast.Address;
                    // Derived from the interface address and its mask, so the probe reaches only
                    // that interface's subnet.
                    IPAddress broadcastAddr = AddressConverter.GetBroadcastAddress(unicast);

                    IPEndPoint targetEndPoint = new IPEndPoint(broadcastAddr, udpPort);
                    //  Sending from the interface IP address at port 0
                    IPEndPoint localEndPoint = new IPEndPoint(interfaceAddr, 0);

                    // Binding to the interface address with port 0 lets the system pick a free
                    // port, and replies return to that same client.
                    UdpClient udpClient = new UdpClient(localEndPoint) { EnableBroadcast = true };

                    string message2Log = string.Format(StringTable.CachedText1132(), interfaceAddr, targetEndPoint);
                    ErrorReporter.Log(message2Log);

                    udpClient.Send(probeData, probeData.Length, targetEndPoint);

                    // Only clients that sent successfully are kept for reading replies and
                    // closing.
                    udpClients.Add(udpClient);
                }
                catch (Exception e)
                {
                    // A failing interface is reported and skipped; the others still probe.
                    ErrorReporter.Report(e);
                }
            }

            // Waiting for replies
            System.Threading.Thread.Sleep(1000);
            // Results of an earlier discovery are dropped, so the list holds only replies to this
            // probe.
            devices?.Clear();

            // Each client is drained without blocking: Available tells how many bytes are queued,
            // and the loop below reads datagrams until none remain.
            foreach (UdpClient udpClient in udpClients)
            {
                try
                {
                    // anything pending ?
                    if (udpClient.Available == 0)
                    {
                        EndPoint localEndPoint = udpClient.Client.LocalEndPoint;
                        ErrorReporter.Log(string.Format(StringTable.CachedText1133(), localEndPoint));
                        continue;
                    }

                    // Receiving all the replies
                    while (udpClient.Available != 0)
                    {
                        IPEndPoint senderEndPoint = null;
                        // senderEndPoint is filled by Receive with the replying device's address.
                        byte[] messageInBytes = udpClient.Receive(ref senderEndPoint);
                        string message2Display = string.Format(StringTable.CachedText1134(), senderEndPoint.Address);
                        ErrorReporter.Log(message2Display + " " + ByteCodec.ToHex(messageInBytes));
                        DiscoveryInfo info = new DiscoveryInfo();

                        // Replies that fail to parse are skipped silently apart from the log line
                        // above.
                        if (this.TryParse(messageInBytes, ref info))
                        {
                            // TryParse leaves the address as Any; the real device address comes
                            // from the datagram's sender.
                            info.EndPoint.Address = senderEndPoint.Address;
                            if (IPAddress.Any != senderEndPoint.Address)
                            {
                                devices.Add(info);
                            }
                        }
                    }
                }
                catch (Exception socketException)
                {
                    ErrorReporter.Report(socketException);
                }
            }

            // close all connections
            foreach (UdpClient udpClient in udpClients)
            {
                try
                {
                    // Each client is closed separately so one failure does not leave the others
                    // open.
                    udpClient.Close();
                }
                catch (Exception e)
                {
                    ErrorReporter.Report(e);
                }
            }

            // True when at least one reply parsed, e.g. two devices answering gives a list of two
            // and true.
            return devices.Any();
        }

        /// <summary>
        ///     Parses the reply of a device
        /// </summary>
        /// <param name="messageInBytes">
        ///     The incoming message
        /// </param>
        /// <param name="info">
        ///     Receives the parsed values
        /// </param>
        private bool TryParse(byte[] messageInBytes, ref DiscoveryInfo info)
        {
            try
            {
                // Replies over 170 bytes are rejected before any marker search.
                if (170 < messageInBytes.Length)
                {
                    ErrorReporter.Log(StringTable.CachedText1135());
                    return false;
                }
                // The first two bytes must match fixed values; a shorter message throws here and
                // the catch turns it into false.
                if (messageInBytes[0] != 90 || !(messageInBytes[1] == 76))
                {
                    ErrorReporter.Log(StringTable.CachedText1136());
                    return false;
                }

                // Each field is located by the first occurrence of its byte pattern; a missing
                // name, address, MAC or port pattern makes the whole reply invalid.
                byte[] addressMarker = new byte[] { 40, 109 };
                byte[] nameMarker = new byte[] { 11 };
                byte[] macMarker = new byte[] { 56, 56, 56, 56, 56, 56, 56, 56, 56, 56 };
                byte[] portMarker = new byte[] { 100, 115, 112, 61 };
                byte[] staticMarker = new byte[] { 192, 168, 1, 4 };
                byte[] dynamicMarker = new byte[] { 8, 8, 4, 4 };

                //Name
                IEnumerable<int> found = ByteCodec.IndexesOf(messageInBytes, nameMarker);
                if (!found.Any())
                {
                    return false;
                }
                // Takes 11 bytes from where the pattern starts and trims trailing NUL bytes; a
                // message too short for 11 bytes throws and yields false.
                string name = Encoding.ASCII.GetString(messageInBytes, found.First(), 11).TrimEnd('\0');

                //Address
                found = ByteCodec.IndexesOf(messageInBytes, addressMarker);
                if (!found.Any())
                {
                    return false;
                }
                byte[] addressBytes = new byte[4];
                // Copies the 4 bytes starting at the pattern's own position and keeps them as hex
                // text.
                Array.Copy(messageInBytes, found.First(), addressBytes, 0, addressBytes.Length);
                string address = ByteCodec.ToHex(addressBytes);

                //MAC-Address
                found = ByteCodec.IndexesOf(messageInBytes, macMarker);
                if (!found.Any())
                {
                    return false;
                }
                byte[] macBytes = new byte[6];
                Array.Copy(messageInBytes, found.First(), macBytes, 0, macBytes.Length);
                string macAddress = ByteCodec.ToHex(macBytes);

                //Port
                found = ByteCodec.IndexesOf(messageInBytes, portMarker);
                if (!found.Any())
                {
                    return false;
                }
                // These 4 ASCII characters are parsed as the port at the end; non-digits make
                // int.Parse throw and the reply is rejected.
                string port = Encoding.ASCII.GetString(messageInBytes, found.First(), 4);

                string endPointText = string.Empty;
                bool isStatic = false;
                IEnumerable<int> staticFound = ByteCodec.IndexesOf(messageInBytes, staticMarker);
                IEnumerable<int> dynamicFound = ByteCodec.IndexesOf(messageInBytes, dynamicMarker);
                // Offset 69 is used when neither pattern below occurs; the static pattern wins
                // when both occur.
                found = new int[] { 69 };
                if (staticFound.Any())
                {
                    found = staticFound;
                    isStatic = true;
                }
                else if (dynamicFound.Any())
                {
                    found = dynamicFound;
                    isStatic = false;
                }

                info.IsStaticAddress = isStatic;
                // Reads 13 bytes from the chosen offset; the text is only logged, only
                // IsStaticAddress is stored.
                endPointText = Encoding.ASCII.GetString(messageInBytes, found.First(), 13).TrimEnd('\0');

                ErrorReporter.Log(StringTable.CachedText1137() + name);
                ErrorReporter.Log(StringTable.CachedText1138() + address);
                ErrorReporter.Log(StringTable.CachedText1139() + macAddress);
                ErrorReporter.Log(StringTable.CachedText1140() + endPointText);
                ErrorReporter.Log(StringTable.CachedText1141() + port);

                info.Name = name;
                info.Address = address;
                info.MacAddress = macAddress;
                // The address is set to Any here and replaced by Discover with the sender's
                // address.
                info.EndPoint = new IPEndPoint(IPAddress.Any, int.Parse(port));
                return true;
            }
            catch
            {
                // Any exception while parsing, including index and format errors, means the reply
                // is ignored.
                return false;
            }
        }

        #endregion Properties

        #region layerTCP

        /// <summary>
        /// This method retrieves data
        /// from the socket until the
        /// Timeout elapses
        /// </summary>
        public byte[] ReadResponse()
        {
            List<byte> bytes = new List<byte>();
            // The timeout is read once, so changing Timeout during a read does not move this
            // deadline; with the default 10000 ms the deadline is ten seconds after the start.
            uint readTimeout = this.Timeout;
            DateTime StartTime = DateTime.Now;
            DateTime DeadLine = StartTime.AddMilliseconds(readTimeout);
            while (true)
            {
                // Polls the socket instead of blocking, so the deadline can be checked every
                // millisecond.
                int bytesReadyRead = socket.Available;
                string ErrorMessage;
                if (0 == bytesReadyRead)
                {
                    Thread.Sleep(1);
                    // Keeps waiting while data is absent and the deadline has not passed; after
                    // it, the exception reports how many bytes had arrived.
                    if (DateTime.Now < DeadLine)
                    {
                        continue;
                    }
                    ErrorMessage = string.Format(StringTable.CachedText1142(), this.remoteEndPoint) + string.Format(StringTable.CachedText1143(), bytes.Count);
                    throw new TimeoutException(ErrorMessage);
                }

                // Sized to exactly the bytes reported as available at this moment.
                byte[] bytesToRead = new byte[bytesReadyRead];

                int ReadBytes = socket.Receive(bytesToRead);
                bytes.AddRange(bytesToRead);
                // Returns as soon as one receive delivers every byte that was available, e.g. 5
                // available and 5 read ends the loop; a shorter read loops and waits again.
                if (!(ReadBytes < bytesReadyRead))
                {
                    break;
                }
            }
            return bytes.ToArray();
        }

        /// <summary>
        /// Sends a Request
        /// </summary>
        public void Send(string str)
        {
            // Strings are sent as ASCII, so characters outside that range do not reach the device
            // unchanged.
            byte[] buffer = Encoding.ASCII.GetBytes(str);
            this.Send(buffer);
        }

        /// <summary>
        /// Sends a Request
        /// </summary>
        public void Send(byte[] buffer)
        {
            int WrittenByteCount = 0;
            try
            {
                // Throws if Connect has not run, because the socket is still null.
                WrittenByteCount = socket.Send(buffer);
            }
            catch (SocketException socketException)
            {
                // The socket error is wrapped with its message and error code and kept as the
                // inner exception; the count stays 0 because the failing Send never returned.
                Exception junction = new Exception(string.Format(StringTable.CachedText1144(), socketException.Message, socketException.ErrorCode, WrittenByteCount), socketException);
                throw junction;
            }
        }

        /// <summary>
        /// Sends a Request and reads the response
        /// </summary>
        public void SendAndReceive(string query_string, out string response)
        {
            byte[] q = Encoding.ASCII.GetBytes(query_string);
            byte[] response_bytes;
            this.SendAndReceive(q, out response_bytes);
            // The response bytes are decoded as ASCII, matching how the query was encoded.
            response = Encoding.ASCII.GetString(response_bytes);
        }

        /// <summary>
        /// Sends a Request and reads the response
        /// </summary>
        public void SendAndReceive(byte[] q, out byte[] response)
        {
            // Goes through Exchange so every call updates the statistics.
            response = this.Exchange(q);
        }

        /// <summary>
        /// Sends a Request, reads the response and updates the statistics
        /// </summary>
        public byte[] Exchange(byte[] q)
        {
            // Stays empty when ReadResponse throws, so the timeout message below shows no response
            // text.
            byte[] response = new byte[0];
            long count;

            try
            {
                // The call is counted before sending, so failed calls are counted too.
                CallStatistics before = this.Statistics;
                count = before.Total2;
                before.Total2 = count + 1L;

                ElapsedTimer timer = new ElapsedTimer();
                this.Send(q);
                response = this.ReadResponse();
                // Elapsed time covers both sending and reading the response.
                this.Statistics.Last2 = timer.Elapsed.TotalMilliseconds;
                CallStatistics after = this.Statistics;
                // Only calls that got a response are counted here, so Total2 minus Attempts2 gives
                // the calls that failed.
                count = after.Attempts2;
                after.Attempts2 = count + 1L;
                this.Statistics.LastSeen2 = DateTime.Now;
                return response;
            }
            catch (TimeoutException _TE)
            {
                // Only timeouts are counted as errors; other exceptions pass through without
                // touching the statistics.
                CallStatistics failed = this.Statistics;
                count = failed.ErrorCount2;
                failed.ErrorCount2 = count + 1L;

                // The rethrown message names the device end point and the sent query, with the
                // original timeout kept as inner exception.
                string message = string.Format(StringTable.CachedText1145(), this.remoteEndPoint) + StringTable.CachedText1146() + Encoding.ASCII.GetString(q) + StringTable.CachedText1147() + Encoding.ASCII.GetString(response);
                throw new TimeoutException(message, _TE);
            }
        }

        #endregion layerTCP

        #region Properties2

        /// <summary>
        /// Default read timeout in ms
        /// </summary>
        public static uint DefaultTimeout => 10000u;

        /// <summary>
        /// Timeout Property for <see cref="uint"/>
        /// </summary>
        public uint Timeout
        {
            // Used by ReadResponse as the deadline in milliseconds for each response.
            get => this.timeout;
            set => this.timeout = value;
        }

        /// <summary>
        /// Status Property for <see cref="StatusReporter"/>
        /// </summary>
        public StatusReporter Status => this._Status;

        /// <summary>
        /// Statistics Property for <see cref="CallStatistics"/>
        /// </summary>
        public CallStatistics Statistics => this._Statistics;

        #endregion Properties2

        /// <summary>
        ///     Values a device sent in reply to the broadcast
        /// </summary>
        public class DiscoveryInfo
        {
            /// <summary>
            /// These values are filled by TryParse from a discovery reply and later read by
            /// StatusReporter.
            /// </summary>
            internal string Name;
            internal string Address;
            internal string MacAddress;
            internal bool IsStaticAddress;
            internal IPEndPoint EndPoint;

            /// <summary>
            ///     Creates empty values.
            /// </summary>
            public DiscoveryInfo()
            {
            }
        }
    }
}
