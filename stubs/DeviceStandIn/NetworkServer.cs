// STAND-IN, part of the device stand-in (Device.cs): the serial-to-Ethernet server that the program's DeviceClient
// (DeviceClient.cs) finds and talks to, on this machine's loopback only. On UDP port 1092 it answers the search probe
// (StringTable.CachedText1131) with a reply of "ZL", its name after byte 11, its IP address after "(m", its MAC address
// after ten '8's, its data port after "dsp=" (four digits) and its address text after 192.168.1.4. On TCP port 4196 it
// passes each line that comes in to the device behind it, whose answer goes back as one line: a key reads the
// device's tag, a key and a value write it (the rules of Device.cs). A query without a line end gets no answer.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using App.Controls;
using App.Strings;

namespace DeviceStandIn
{
    public sealed partial class Device
    {
        public const int SearchPort = 1092, DataPort = 4196;
        private UdpClient searchSocket;
        private TcpListener dataListener;

        /// <summary>The reply to the search probe.</summary>
        public static byte[] SearchReply()
        {
            var reply = new List<byte> { (byte)'Z', (byte)'L', 11 };
            reply.AddRange(Encoding.ASCII.GetBytes("ZL-Loopback"));
            reply.AddRange(new byte[] { 40, 109, 127, 0, 0, 1 });
            reply.AddRange(Encoding.ASCII.GetBytes("8888888888"));
            reply.AddRange(new byte[] { 0x02, 0x00, 0x5A, 0x4C, 0x00, 0x01 });
            reply.AddRange(Encoding.ASCII.GetBytes("dsp=" + DataPort));
            reply.AddRange(new byte[] { 192, 168, 1, 4 });
            reply.AddRange(Encoding.ASCII.GetBytes("127.0.0.1".PadRight(13, '\0')));
            return reply.ToArray();
        }

        private void StartNetworkServer()
        {
            searchSocket = new UdpClient(new IPEndPoint(IPAddress.Any, SearchPort));
            dataListener = new TcpListener(IPAddress.Loopback, DataPort);
            dataListener.Start();
            new Thread(AnswerSearches) { IsBackground = true, Name = "network server search" }.Start();
            new Thread(AcceptClients) { IsBackground = true, Name = "network server data" }.Start();
        }

        private void StopNetworkServer()
        {
            searchSocket.Close();
            dataListener.Stop();
        }

        private void AnswerSearches()
        {
            var probe = Encoding.ASCII.GetBytes(StringTable.CachedText1131());
            var reply = SearchReply();
            try
            {
                while (running)
                {
                    IPEndPoint peer = null;
                    var bytes = searchSocket.Receive(ref peer);
                    if (IPAddress.IsLoopback(peer.Address) && bytes.SequenceEqual(probe))
                        searchSocket.Send(reply, reply.Length, peer);
                }
            }
            catch (Exception ex) when (ex is SocketException || ex is ObjectDisposedException)
            {
            }
        }

        private void AcceptClients()
        {
            try
            {
                while (running)
                {
                    var client = dataListener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (Exception ex) when (ex is SocketException || ex is ObjectDisposedException)
            {
            }
        }

        private void Serve(TcpClient client)
        {
            var line = new StringBuilder();
            var buffer = new byte[256];
            using (client)
            {
                var stream = client.GetStream();
                try
                {
                    for (int count; running && (count = stream.Read(buffer, 0, buffer.Length)) > 0;)
                        foreach (char c in Encoding.ASCII.GetString(buffer, 0, count))
                        {
                            if (c != '\n')
                            {
                                line.Append(c);
                                continue;
                            }
                            string text = line.ToString().TrimEnd('\r'), key = text.Split(' ')[0];
                            line.Clear();
                            var answer = Answer(new FramedMessage(ConnectionOptions.Default, key, text.Substring(key.Length).Trim()));
                            var bytes = Encoding.ASCII.GetBytes(answer.Value2 + "\r\n");
                            stream.Write(bytes, 0, bytes.Length);
                        }
                }
                catch (Exception ex) when (ex is SocketException || ex is System.IO.IOException)
                {
                }
            }
        }
    }
}
