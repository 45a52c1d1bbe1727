using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;

namespace Allocation
{
    /// <summary>
    /// A serial port (SerialConnection.Create gives one for a name that begins with "COM"). It reads by polling what has
    /// arrived: Mono never raises SerialPort.DataReceived.
    /// </summary>
    public class DataPort : SerialConnection
    {
        private readonly SerialPort port;
        private string receivedText = string.Empty;

        public DataPort(string name, uint baud, uint bits) : base(name, baud, bits)
        {
            port = new SerialPort(App.Controls.AddressHelper.GetRestoredPortName(name), (int)baud, Parity.None, (int)bits, StopBits.One)
            {
                ReadBufferSize = ReadBufferSize(),
                WriteBufferSize = WriteBufferSize()
            };
        }

        public static IReadOnlyList<string> GetPortNames() => SerialPort.GetPortNames();

        public override void OpenPort()
        {
            port.Handshake = FlowControl() == FlowControl2.RtsCts ? Handshake.RequestToSend : FlowControl() == FlowControl2.XonXoff ? Handshake.XOnXOff : Handshake.None;
            port.Open();
        }

        public override bool IsOpen() => port.IsOpen;

        /// <summary>Sets the DTR line (a logger sends its lines while it is on).</summary>
        public void SetDtrEnable(bool enabled) => port.DtrEnable = enabled;

        public override void Close() => port.Close();

        public override void Flush()
        {
            port.DiscardInBuffer();
            port.DiscardOutBuffer();
            receivedText = string.Empty;
        }

        public override bool WriteByte(byte value) => Write(new List<byte> { value });

        public override bool Write(List<byte> data)
        {
            if (!port.IsOpen) return false;
            port.Write(data.ToArray(), 0, data.Count);
            return true;
        }

        public override bool ReadByte(out byte value)
        {
            value = 0;
            if (!port.IsOpen || port.BytesToRead == 0) return false;
            value = (byte)port.ReadByte();
            return true;
        }

        public override bool Read(out List<byte> data)
        {
            data = new List<byte>();
            if (!port.IsOpen || port.BytesToRead == 0) return false;
            var buffer = new byte[port.BytesToRead];
            data.AddRange(buffer.Take(port.Read(buffer, 0, buffer.Length)));
            return true;
        }

        /// <summary>The text that has arrived since the last call.</summary>
        public override string ReceivedText()
        {
            if (port.IsOpen) SetReceivedText(receivedText + port.ReadExisting());
            string text = receivedText;
            receivedText = string.Empty;
            return text;
        }

        protected override void SetReceivedText(string text) => receivedText = text;
    }

    /// <summary>The serial port of a device on USB (SerialConnection.Create gives one for a name that begins with "USB").</summary>
    public class UsbDataPort : DataPort
    {
        public UsbDataPort(string name, uint baud, uint bits) : base(name, baud, bits)
        {
        }

        public new static IReadOnlyList<string> GetPortNames() => SerialPort.GetPortNames().Where(name => name.ToUpper().Contains("USB")).ToList();
    }
}
