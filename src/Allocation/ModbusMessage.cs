using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;

namespace Allocation
{
    /// <summary>Where a frame parser stands in a frame.</summary>
    public enum ParseState
    {
        Header, Data, Complete,
    }

    /// <summary>
    /// One Modbus PDU: the slave (unit) id, the function code and the data after it. Words and 32-bit values are big-endian,
    /// the high word first; a float is IEEE 754 over two registers. Get* and SetWord take a byte offset into the data.
    /// </summary>
    public class ModbusMessage
    {
        private static int lastTransaction;
        private readonly List<byte> data = new List<byte>();

        public ModbusMessage(byte slaveId, int function)
        {
            SlaveId = slaveId;
            Function = (byte)function;
        }

        public byte SlaveId { get; }

        public byte Function { get; }

        /// <summary>Register numbers count from 1; a request carries the register number less this.</summary>
        public static ushort AddressOffset() => 1;

        public void SetWord(int offset, ushort value)
        {
            while (data.Count < offset + 2) data.Add(0);
            data[offset] = (byte)(value >> 8);
            data[offset + 1] = (byte)value;
        }

        public ushort GetUInt16(int offset) => (ushort)((data[offset] << 8) | data[offset + 1]);

        public uint GetUInt32(int offset) => ((uint)GetUInt16(offset) << 16) | GetUInt16(offset + 2);

        public float GetFloat(int offset) => BitConverter.ToSingle(BitConverter.GetBytes(GetUInt32(offset)), 0);

        public string GetString(int offset, int count) => Encoding.ASCII.GetString(data.ToArray(), offset, count).TrimEnd('\0', ' ');

        /// <summary>The MBAP header (a new transaction id, protocol 0, the length) and the PDU.</summary>
        public List<byte> ToTcpFrame()
        {
            int transaction = Interlocked.Increment(ref lastTransaction), length = data.Count + 2;
            var frame = new List<byte> { (byte)(transaction >> 8), (byte)transaction, 0, 0, (byte)(length >> 8), (byte)length, SlaveId, Function };
            frame.AddRange(data);
            return frame;
        }

        /// <summary>The PDU and its CRC-16 (low byte first).</summary>
        public List<byte> ToRtuFrame()
        {
            var frame = new List<byte> { SlaveId, Function };
            frame.AddRange(data);
            ushort crc = Crc16(frame, frame.Count);
            frame.Add((byte)crc);
            frame.Add((byte)(crc >> 8));
            return frame;
        }

        /// <summary>The message of a TCP frame; throws on a frame whose header does not fit it and on an exception reply.</summary>
        public static ModbusMessage FromTcpFrame(List<byte> frame)
        {
            if (frame.Count < 9 || frame[2] != 0 || frame[3] != 0 || ((frame[4] << 8) | frame[5]) != frame.Count - 6)
                throw new FormatException("Modbus: bad TCP frame " + BitConverter.ToString(frame.ToArray()));
            return FromPdu(frame.Skip(6).ToList());
        }

        /// <summary>The message of an RTU frame; throws on a wrong CRC and on an exception reply.</summary>
        public static ModbusMessage FromRtuFrame(List<byte> frame)
        {
            if (!IsRtuFrame(frame))
                throw new FormatException("Modbus: bad RTU frame " + BitConverter.ToString(frame.ToArray()));
            return FromPdu(frame.Take(frame.Count - 2).ToList());
        }

        /// <summary>Whether the bytes are a whole RTU frame: a slave id, a function, data and the CRC that fits them.</summary>
        public static bool IsRtuFrame(List<byte> frame) =>
            frame.Count >= 5 && Crc16(frame, frame.Count - 2) == (frame[frame.Count - 2] | (frame[frame.Count - 1] << 8));

        private static ModbusMessage FromPdu(List<byte> pdu)
        {
            if ((pdu[1] & 0x80) != 0)
                throw new InvalidOperationException("Modbus: slave " + pdu[0] + " refused function " + (pdu[1] & 0x7F) + " with exception code " + pdu[2]);
            var message = new ModbusMessage(pdu[0], pdu[1]);
            message.data.AddRange(pdu.Skip(2));
            return message;
        }

        public static ushort Crc16(IList<byte> bytes, int count)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < count; i++)
            {
                crc ^= bytes[i];
                for (int bit = 0; bit < 8; bit++) crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
            }
            return crc;
        }
    }
}
