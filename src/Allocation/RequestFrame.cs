using App.Interop;
using App.Controls;
using System.Collections.Generic;
using System.Diagnostics;

namespace Allocation
{
    public class RequestFrame
	{
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ParseState header;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private byte address;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private byte function;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private byte register;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private byte count;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private byte checksum;

		public RequestFrame(byte SlaveId, byte FuncCode, byte DataAddrH, byte DataAddrL, byte DataCountL)
		{
			this.SetChecksumHeader(SlaveId);
			this.SetAddress(FuncCode);
			this.SetFunction(DataAddrH);
			this.SetRegister(DataAddrL);
			this.SetCount(DataCountL);
		}

		public ParseState GetHeader()
		{
			return this.header;
		}

		public void SetHeader(ParseState value)
		{
			this.header = value;
		}

		public byte GetAddress()
		{
			return this.address;
		}

		public void SetChecksumHeader(byte value)
		{
			this.address = value;
		}

		public byte GetFunction()
		{
			return this.function;
		}

		public void SetAddress(byte value)
		{
			this.function = value;
		}

		public byte GetRegister()
		{
			return this.register;
		}

		public void SetFunction(byte value)
		{
			this.register = value;
		}

		public byte GetCount()
		{
			return this.count;
		}

		public void SetRegister(byte value)
		{
			this.count = value;
		}

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ByteBuffer data = new ByteBuffer();

		public ByteBuffer GetData()
		{
			return this.data;
		}

		public byte GetDataLength()
		{
			return (byte)this.GetData().Count;
		}

		public byte GetChecksum()
		{
			return this.checksum;
		}
        
		public void SetCount(byte value)
		{
			this.checksum = value;
		}

		public List<byte> BuildFrame()
		{
			List<byte> list = new List<byte>
			{
				this.GetAddress(),
				this.GetFunction(),
				this.GetRegister(),
				this.GetCount()
			};
			if ((int)this.GetDataLength() > 0)
			{
				list.Add(this.GetDataLength());
				list.AddRange(this.GetData());
			}
			list.Add(this.GetChecksum());
			return list;
		}

		public string GetFrameText()
		{
			return ByteCodec.ToHex(this.BuildFrame().ToArray());
		}
	}
}
