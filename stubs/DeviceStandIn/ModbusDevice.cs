// STAND-IN, part of the device stand-in (Device.cs): the device also answers Modbus TCP frames (MBAP header, protocol 0)
// that come to its UDP port, as the program's PortComponent (PortComponent.cs) sends them through a UdpTransport. Its 32
// registers (addresses from 0): 0 status (1: running), 1-2 the count of Modbus requests it has answered (32-bit, high
// word first), 3-4 its live reading as a float (the meter's slow sine around 50), 5-12 its model and serial number as
// 16 ASCII characters, 16-31 words that function 6 writes. Functions 3 and 4 read registers, 6 writes one, 8 echoes
// (sub-function 0) or gives the request count (sub-function 11). Anything else is answered with an exception code:
// 1 for another function, 2 for an address outside the map or a read-only register, 3 for another sub-function.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using App.Strings;

namespace DeviceStandIn
{
    public sealed partial class Device
    {
        private readonly ushort[] writableRegisters = new ushort[16];
        private uint modbusRequests;

        /// <summary>The answer to a Modbus TCP frame, or null when the bytes are not one.</summary>
        private byte[] AnswerModbus(byte[] frame)
        {
            if (frame.Length < 12 || frame[2] != 0 || frame[3] != 0 || ((frame[4] << 8) | frame[5]) != frame.Length - 6) return null;
            byte function = frame[7];
            int address = (frame[8] << 8) | frame[9], value = (frame[10] << 8) | frame[11];
            var data = new List<byte>();
            byte error = 0;
            lock (tags)
            {
                modbusRequests++;
                var registers = Registers();
                if (function == 3 || function == 4)
                {
                    if (value == 0 || address + value > registers.Length) error = 2;
                    else data.Add((byte)(value * 2));
                    for (int i = address; error == 0 && i < address + value; i++) data.AddRange(new[] { (byte)(registers[i] >> 8), (byte)registers[i] });
                }
                else if (function == 6)
                {
                    if (address < 16 || address >= registers.Length) error = 2;
                    else writableRegisters[address - 16] = (ushort)value;
                    data.AddRange(frame.Skip(8).Take(4));
                }
                else if (function == 8 && (address == 0 || address == 11))
                    data.AddRange(new[] { frame[8], frame[9], (byte)(address == 0 ? frame[10] : modbusRequests >> 8), (byte)(address == 0 ? frame[11] : modbusRequests) });
                else error = (byte)(function == 8 ? 3 : 1);
            }
            if (error != 0) data = new List<byte> { error };
            var reply = frame.Take(4).Concat(new[] { (byte)((data.Count + 2) >> 8), (byte)(data.Count + 2), frame[6], (byte)(error == 0 ? function : function | 0x80) }).Concat(data);
            return reply.ToArray();
        }

        private ushort[] Registers()
        {
            var registers = new ushort[32];
            registers[0] = 1;
            registers[1] = (ushort)(modbusRequests >> 16);
            registers[2] = (ushort)modbusRequests;
            uint reading = BitConverter.ToUInt32(BitConverter.GetBytes((float)Signal()), 0);
            registers[3] = (ushort)(reading >> 16);
            registers[4] = (ushort)reading;
            var name = Encoding.ASCII.GetBytes((Get(StringTable.CachedText911()) + " " + Get(StringTable.CachedText910())).PadRight(16).Substring(0, 16));
            for (int i = 0; i < 8; i++) registers[5 + i] = (ushort)((name[2 * i] << 8) | name[2 * i + 1]);
            Array.Copy(writableRegisters, 0, registers, 16, 16);
            return registers;
        }
    }
}
