using System.Diagnostics;

namespace Allocation
{
	public class FrameParser
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private ParseState header;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private byte address;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private byte subFunction;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly ByteBuffer payload = new ByteBuffer();

		/// <summary>
		/// src needs at least two bytes, or indexing throws. The last two bytes go to the setters
		/// and everything before them becomes the payload, in order. For example, [A,B,C,D] gives
		/// payload [A,B].
		/// </summary>
		public FrameParser(System.Collections.Generic.List<byte> src)
		{
			this.SetAddress(src[(src.Count - 1)]);
			this.SetFunction(src[(src.Count - 2)]);
            for (int i = 0; i < src.Count - 2; i++)
                this.GetPayload().Add(src[i]);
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

		public void SetFunction(byte value)
		{
			this.address = value;
		}

		public byte GetSubFunction()
		{
			return this.subFunction;
		}

		public void SetAddress(byte value)
		{
			this.subFunction = value;
		}

		public ByteBuffer GetPayload()
		{
			return this.payload;
		}
	}
}
