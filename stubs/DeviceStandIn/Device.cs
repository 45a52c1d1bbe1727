// STAND-IN for the measuring device, which can't be had here: it plays the device side of the FramedMessage
// protocol on UDP (PortNumbers.GetPortNumber()), answering only peers on this machine's loopback. It keeps its own
// tags: a request with a key alone reads the tag ("none" when there is none, which ends every indexed list), a key
// with a value writes it, and a key with a value that names a stored entry ("values.get 3") reads that entry
// ("none" past the end of such a list).
// Writing a setting updates the value list the program reads the settings from; choosing a source ("term.cmd x")
// makes it the current source ("term.readline"); the discovery probe is answered like any read.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using App.Controls;
using App.Strings;

namespace DeviceStandIn
{
    public sealed partial class Device : IDisposable
    {
        private readonly UdpClient socket;
        private readonly Thread worker;
        private readonly Dictionary<string, string> tags = new Dictionary<string, string>();
        private volatile bool running = true;

        /// <summary>The device on the port; started with "valve" (its command-line arguments), it is the valve.</summary>
        public Device(int port, params string[] args)
        {
            socket = new UdpClient(new IPEndPoint(IPAddress.Any, port));
            socket.Client.ReceiveTimeout = 200;
            Load();
            if (args.Contains("valve")) LoadValve();
            worker = new Thread(Serve) { IsBackground = true, Name = "device stand-in" };
            worker.Start();
            StartNetworkServer();
        }

        public int Requests { get; private set; }

        /// <summary>The tags a new device has: identity, one setting per kind, two sources and one alarm.</summary>
        private void Load()
        {
            Set(StringTable.CachedText909(), "DC-100 stand-in device");
            Set(StringTable.CachedText911(), "DC-100");
            Set(StringTable.CachedText910(), "SN0001");
            Set(StringTable.GetString806(), "Norvane");
            Set(StringTable.GetString805(), "1.2.3");
            Set("identifier", "dc100-0001");
            Set("mode", "0");
            Set(StringTable.CachedText904(), StringTable.CachedText901());
            var settings = new[] { "pressure.max;bar;double;;;6.5", "flow.limit;l/min;long;;;120", "alarm.enabled;;bool;;;true", "site.name;;string;;;Lab 1" };
            for (int i = 0; i < settings.Length; i++)
                Set(StringTable.CachedText913() + i, settings[i]);
            Set(string.Format(StringTable.CachedText937(), 0), "port.a");
            Set(string.Format(StringTable.CachedText937(), 1), "port.b");
            Set(StringTable.CachedText934(), "port.a");
            Set(string.Format(StringTable.CachedText856(), 0), "High pressure at inlet");
            AddSettingsTags();
            LoadContact();
            LoadChassis();
        }

        private void Set(string key, string value)
        {
            lock (tags) tags[key] = value;
        }

        private string Get(string key)
        {
            lock (tags) return tags.TryGetValue(key, out var value) ? value : null;
        }

        /// <summary>The answer to one request, by the rules at the top of this file.</summary>
        public FramedMessage Answer(FramedMessage request)
        {
            string key = request.Key2, value = request.Value2;
            if (AnswerSerial(key, value) is string reply) return new FramedMessage(request.Kind2, key, reply);
            if (AnswerJob(key, value) is string job) return new FramedMessage(request.Kind2, key, job);
            if (AnswerValve(request) is FramedMessage valve) return valve;
            if (AnswerChassis(key, value) is string chassis) return new FramedMessage(request.Kind2, key, chassis);
            string text;
            if (AnswerDataTag(request) is FramedMessage dataTag)
                return dataTag;
            if (string.IsNullOrEmpty(value))
                text = Get(key) ?? StringTable.GetString819();
            else if (Get(key + " " + value) is string entry)
                text = entry;
            else if (IsList(key))
                text = StringTable.GetString819();
            else
            {
                Write(key, value);
                text = value;
            }
            return new FramedMessage(request.Kind2, key, text);
        }

        /// <summary>Whether the key reads entries of a list by a value ("values.get 3"): past its end it answers "none".</summary>
        private bool IsList(string key)
        {
            lock (tags) return tags.Keys.Any(k => k.StartsWith(key + " "));
        }

        private void Write(string key, string value)
        {
            Set(key, value);
            if (key + " " == StringTable.CachedText935())
                Set(StringTable.CachedText934(), value);
            lock (tags)
            {
                foreach (var entry in tags.Where(t => t.Key.StartsWith(StringTable.CachedText913()) && t.Value.StartsWith(key + ";")).ToList())
                    tags[entry.Key] = entry.Value.Substring(0, entry.Value.LastIndexOf(';') + 1) + value;
            }
        }

        private void Serve()
        {
            while (running)
            {
                try
                {
                    IPEndPoint peer = null;
                    var bytes = socket.Receive(ref peer);
                    if (!IPAddress.IsLoopback(peer.Address)) continue;
                    var answer = AnswerModbus(bytes) ?? Answer(FramedMessage.FromByteArray(bytes)).ToByteArray();
                    Requests++;
                    socket.Send(answer, answer.Length, peer);
                }
                catch (SocketException)
                {
                }
                catch (FormatException ex)
                {
                    Console.Error.WriteLine("bad frame: " + ex.Message);
                }
            }
        }

        public void Dispose()
        {
            running = false;
            StopNetworkServer();
            worker.Join();
            socket.Close();
        }
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Where(arg => arg.All(char.IsDigit)).Select(int.Parse).DefaultIfEmpty(PortNumbers.GetPortNumber()).First();
            using (new Device(port, args))
            {
                Console.WriteLine("Device stand-in on UDP port " + port + (args.Contains("valve") ? " as the valve" : "") + "; press Ctrl+C to stop.");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
