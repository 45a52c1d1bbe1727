/*
 * Carries device traffic over UDP. The Key yields the remote address through
 * AddressHelper.GetAddressText, Open binds a UdpClient to the local address that reaches it on an
 * OS-chosen port, and every send goes to that address at PortNumbers.GetPortNumber(). Reads work
 * one datagram at a time: ReceiveBytes takes one pending datagram, ReceiveFrame parses it, and
 * ClearBuffers repeats ReceiveFrame until none is pending. A null socketInternal means closed;
 * IsOpen reports this and Close2 restores it. DiscoverPeers broadcasts a request from every local
 * IPv4 address and builds a transport for each sender that replies.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

using App.Controls;
using App.Interop;
using App.Strings;

namespace App.Shell
{
    public partial class UdpTransport : DeviceDescriptor
    {
        public UdpTransport(IContainer? container, string key) : base(container, key)
        {
            socketInternal = null; // NOTE: stop any logic to use the connection until the client object is reinstantiated.
        }

        public UdpTransport(string key) : this(null, key) { }

        public override string ReadText(string terminator = null)
        {
            if (!IsOpen) { throw new Exception($"{this.Key}{StringTable.GetString744()}"); }

            // Without a terminator, one pending datagram is returned as ASCII, or an empty string
            // when none is waiting. Any terminator throws NotSupportedException.
            if (string.IsNullOrEmpty(terminator))
            {
                byte[] incomingBytes = ReceiveBytes();

                return System.Text.Encoding.ASCII.GetString(incomingBytes);
            }

            string message = $"{this.Key}{StringTable.TerminatorNotSupported()}";
            throw new NotSupportedException(message);
        }

        public override void WriteText(string message)
        {
            if (!IsOpen) { throw new Exception($"{this.Key}{StringTable.GetString744()}"); }

            byte[] dataBytes = System.Text.Encoding.ASCII.GetBytes(message);
            Send(dataBytes);
        }

        public static List<UdpTransport> DiscoverPeers(ConnectionOptions options)
        {
            // The request is encoded once and sent from each adapter, so every broadcast carries
            // the same bytes.
            FramedMessage parameters = new FramedMessage(options, StringTable.CachedText909());
            byte[] parameterBuff = parameters.ToByteArray();
            List<UdpClient> udpClientList = new List<UdpClient>();

            // Each local IPv4 unicast address gets its own client, bound to that address on an
            // OS-chosen port, which broadcasts to its subnet's broadcast address. Replies then
            // arrive on the client that sent the request. An address that fails is reported and
            // skipped.
            foreach (UnicastIPAddressInformation ipAddr in Adapters.GetUnicastAddresses(AddressFamily.InterNetwork))
            {
                try
                {
                    IPAddress unicastIP = ipAddr.Address;

                    IPAddress broadcastIP = AddressConverter.GetBroadcastAddress(ipAddr);

                    IPEndPoint broadcastEndPoint = new IPEndPoint(broadcastIP, PortNumbers.GetPortNumber());
                    IPEndPoint unicastEndPoint = new IPEndPoint(unicastIP, 0);

                    UdpClient udpClient = new UdpClient(unicastEndPoint) { EnableBroadcast = true };

                    string sendingSubjectMessage = string.Format(StringTable.CachedText1132(), unicastIP, broadcastEndPoint);

                    ErrorReporter.LogOutgoing(sendingSubjectMessage, parameters.Kind2.Dictionary, parameters.Pair);

                    udpClient.Send(parameterBuff, parameterBuff.Length, broadcastEndPoint);

                    udpClientList.Add(udpClient);
                }
                catch (Exception ex) { ErrorReporter.Report(ex); }
            }

            // Waits one second for replies before any client is read.
            System.Threading.Thread.Sleep(1000);

            List<UdpTransport> udpPortList = new List<UdpTransport>();

            foreach (var udpClient in udpClientList)
            {
                // An exception stops the remaining replies on that client but not on the other
                // clients.
                try
                {
                    // A client with nothing pending is logged and closed without receiving.
                    if (udpClient.Available == 0)
                    {
                        var recvLocalEndPoint = udpClient.Client.LocalEndPoint;

                        ErrorReporter.Log(string.Format(StringTable.CachedText1133(), recvLocalEndPoint));

                        udpClient.Close();

                        continue;
                    }

                    // Every pending datagram becomes a new transport keyed by the sender's IPv4
                    // address, so a device that answers twice, or on two adapters, appears twice.
                    while (udpClient.Available != 0)
                    {
                        IPEndPoint? recvEndPoint = null;

                        byte[] incomingBytes = udpClient.Receive(ref recvEndPoint);

                        FramedMessage resultParameter = FramedMessage.FromByteArray(incomingBytes);

                        string resultIPAddressValue = AddressHelper.GetIPv4String(recvEndPoint.Address);

                        var newUdpPort = new UdpTransport(resultIPAddressValue);

                        ErrorReporter.LogIncoming(resultIPAddressValue, resultParameter.Kind2.Dictionary, resultParameter.Pair);

                        // The new transport is connected only to read its attributes and then
                        // disconnected, so the returned objects are closed.
                        newUdpPort.Connect();
                        newUdpPort.PopulateDeviceAttributes(options, true);
                        newUdpPort.Disconnect();

                        udpPortList.Add(newUdpPort);
                    }

                    udpClient.Close();
                }
                catch (Exception e) { ErrorReporter.Report(e); }
            }

            return udpPortList;
        }

        /// <summary>
        /// Discards old data by receiving every frame still pending on the current device's UdpClient-typed object.
        /// </summary>
        public override void ClearBuffers()
        {
            if (!IsOpen) { throw new Exception($"{this.Key}{StringTable.GetString744()}"); }

            // Each ReceiveFrame call consumes, parses and logs one datagram, so the loop ends once
            // the socket has none pending.
            while (socketInternal!.Client.Available != 0) { ReceiveFrame(); }
        }

        public override FramedMessage ReceiveFrame()
        {
            if (!IsOpen) { throw new Exception($"{this.Key}{StringTable.GetString744()}"); }

            // Returns null at once when nothing is pending instead of blocking. Otherwise both
            // receive timestamps are set to the same moment before the read.
            if (socketInternal!.Available == 0) { return null; }

            DateTime now = DateTime.Now;
            CommDevice.LastRXTime = now;
            CommDevice.LastResponseTime = now;

            ResponseBytes = ReceiveBytes();

            FramedMessage parameters = FramedMessage.FromByteArray(ResponseBytes);
            ErrorReporter.LogIncoming(Key, parameters.Kind2.Dictionary, parameters.Pair);

            return parameters;
        }

        public override void SendFrame(FramedMessage parameters)
        {
            if (!IsOpen) { throw new Exception($"{this.Key}{StringTable.GetString744()}"); }

            // The frame is logged before it is encoded and sent, so the entry exists even if
            // sending throws.
            ErrorReporter.LogOutgoing(Key, parameters.Kind2.Dictionary, parameters.Pair);

            ExeCmds = parameters.ToByteArray();

            Send(ExeCmds);
        }

        /// <summary>
        /// Gets the local end point of the current socket.
        /// </summary>
        public IPEndPoint LocalEndPoint => (IPEndPoint)socketInternal!.Client.LocalEndPoint;

        /// <summary>
        /// Gets the end point of the remote device.
        /// </summary>
        public IPEndPoint RemoteEndPoint
        {
            get
            {
                // The endpoint is rebuilt on every access from Key and the fixed port number, so
                // two reads give equal but separate objects.
                IPAddress remoteAddress = IPAddress.Parse(AddressHelper.GetAddressText(Key));
                int remotePort = PortNumbers.GetPortNumber();
                IPEndPoint remoteEndPoint = new IPEndPoint(remoteAddress, remotePort);
                return remoteEndPoint;
            }
        }

        public override void Describe(ConnectionOptions options, bool full = true)
        {
            // Needs an open socket, because LocalEndPoint reads the bound socket's address and
            // port.
            if (!IsOpen) { throw new Exception($"{this.Key}{StringTable.GetString744()}"); }

            Attributes[StringTable.KeyAttribute()] = Key;
            Attributes[StringTable.LocalAddressAttribute()] = LocalEndPoint.Address.ToString();
            Attributes[StringTable.LocalPortAttribute()] = LocalEndPoint.Port.ToString();
            Attributes[StringTable.RemoteAddressAttribute()] = RemoteEndPoint.Address.ToString();
            Attributes[StringTable.RemotePortAttribute()] = RemoteEndPoint.Port.ToString();

            if (full)
            {
                FramedMessage firstRequest = new FramedMessage(options, StringTable.GetString805());
                Attributes[StringTable.GetString753()] = Request(firstRequest).Value2;

                FramedMessage secondRequest = new FramedMessage(options, StringTable.GetString806());
                Attributes[StringTable.GetString754()] = Request(secondRequest).Value2;
            }
        }

        public override byte[] ReceiveBytes()
        {
            byte[] receivedBytes = new byte[0];

            // A whole datagram is read only when Available is positive, so this never blocks; an
            // empty array means nothing was pending.
            if (0 < socketInternal!.Available)
            {
                IPEndPoint recvEndPoint = RemoteEndPoint;
                // Receive overwrites recvEndPoint with the actual sender. A sender other than
                // RemoteEndPoint is reported, but its bytes are still returned.
                receivedBytes = socketInternal.Receive(ref recvEndPoint);

                if (RemoteEndPoint.Equals(recvEndPoint) == false)
                {
                    ErrorReporter.Report(
                        string.Format(StringTable.RemoteQueried(), RemoteEndPoint, recvEndPoint)
                    );
                }
            }

            return receivedBytes;
        }

        public override void SendBytes(params byte[] bytes)
        {
            // Each call sends exactly one datagram to RemoteEndPoint.
            socketInternal!.Send(bytes, bytes.Length, RemoteEndPoint);
        }

        /// <summary>
        /// Opens a new socket bound to the local address that reaches the remote device.
        /// </summary>
        public override void Open()
        {
            // Resets state and closes any existing socket first, so reopening replaces the old
            // UdpClient.
            CommDevice.Reset();
            Disconnect();

            try
            {
                IPAddress remoteAddress = IPAddress.Parse(AddressHelper.GetAddressText(Key));
                // The local address is picked to match the remote one, and port 0 lets the OS
                // choose a free port.
                IPAddress localAddress = Adapters.GetLocalAddressFor(remoteAddress);
                IPEndPoint localEndPoint = new IPEndPoint(localAddress, 0);
                socketInternal = new UdpClient(localEndPoint);
            }
            catch (Exception e)
            {
                // A parse or bind failure is reported and the state is cleared. A new exception
                // with the key is then thrown, wrapping the original.
                ErrorReporter.Report(e);
                Disconnect();

                throw new Exception($"{this.Key}{StringTable.CannotConnect()}", e);
            }
        }

        /// <summary>
        /// Gets whether or not the current device is alive.
        /// </summary>
        public override bool IsOpen => socketInternal != null;

        /// <summary>
        /// Disconnects the port device immediately.
        /// </summary>
        public override void Close2()
        {
            try
            {
                if (!IsOpen) { return; }

                socketInternal?.Close();
            }
            catch (Exception e)
            {
                ErrorReporter.Report(e);
            }
            finally
            {
                // socketInternal is set to null in finally even if Close throws, so IsOpen becomes
                // false whatever happens.
                socketInternal = null;
            }
        }
    }
}
