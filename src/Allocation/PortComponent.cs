using App.Strings;
using App.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;

namespace Allocation
{
	public class EmptyFrame
	{
		public EmptyFrame()
		{
		}
	}

	[ToolboxItem(false)]
	[DebuggerDisplay("{PortName} connected : {IsConnected}")]
	public class PortComponent : Component
	{
		public PortComponent(IContainer Container, string PortName, uint BaudRate)
		{
			if (Container != null)
			{
				Container.Add(this);
			}
			this.port = DeviceDescriptor.Create(PortName, BaudRate);
		}

		public PortComponent(string PortName, uint BaudRate) : this(null, PortName, BaudRate)
		{
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly DeviceDescriptor port;
		private bool disposed = false;
		protected override void Dispose(bool disposing)
		{
			if (this.disposed)
			{
				return;
			}
			this.disposed = true;
			if (disposing)
			{
				this.Close();
			}
		}

		public ModbusMessage Exchange(ModbusMessage RequestMessage)
		{
			ModbusMessage result;
			this.Exchange(RequestMessage, out result);
			return result;
		}
		public void Exchange(ModbusMessage RequestMessage, out ModbusMessage ResponseMessage)
		{
			ResponseMessage = null;
			switch (this.GetTransport())
			{
			case ExportMode.Tcp:
				this.ExchangeTcp(RequestMessage, out ResponseMessage);
				return;
			case ExportMode.Rtu:
                this.ExchangeRtu(RequestMessage, out ResponseMessage);
				return;
			default:
				throw new Exception(string.Format(StringTable.CachedText941(), this.GetPort().GetName(), this.GetTransport()));
			}
		}

		public void ExchangeTcp(ModbusMessage RequestMessage, out ModbusMessage ResponseMessage)
		{
			byte[] buffer = RequestMessage.ToTcpFrame().ToArray();
			DateTime now = DateTime.Now;
			DateTime dateTime = now.AddMilliseconds(this.GetPort().GetTimeout());
            this.GetPort().Send(buffer);
			while (DateTime.Now < dateTime)
			{
				List<byte> list = this.GetPort().ReceiveBytes().ToList();
				if (list.Count == 0) { System.Threading.Thread.Sleep(1); continue; }
                ResponseMessage = ModbusMessage.FromTcpFrame(list);
				return;
			}
			throw new TimeoutException(StringTable.CachedText942());
		}

		public void ExchangeRtu(ModbusMessage RequestMessage, out ModbusMessage ResponseMessage)
		{
			byte[] buffer = RequestMessage.ToRtuFrame().ToArray();
			DateTime dateTime = DateTime.Now.AddMilliseconds(this.GetPort().GetTimeout());
            this.GetPort().Send(buffer);
			List<byte> list = new List<byte>();
			while (DateTime.Now < dateTime)
			{
				list.AddRange(this.GetPort().ReceiveBytes());
				if (!ModbusMessage.IsRtuFrame(list)) { System.Threading.Thread.Sleep(1); continue; }
				ResponseMessage = ModbusMessage.FromRtuFrame(list);
				return;
			}
			throw new TimeoutException(StringTable.CachedText942());
		}

		public ModbusMessage ReadRegisters(byte SlaveId, ushort StartAddress, ushort QuantityOfInputs)
		{
            ModbusMessage requestMessage = new ModbusMessage(SlaveId, 4);
            requestMessage.SetWord(0, (ushort)(StartAddress - ModbusMessage.AddressOffset()));
			int value = (int)QuantityOfInputs / 2;
            requestMessage.SetWord(2, (ushort)value);
            return this.Exchange(requestMessage);
		}

		public uint ReadUInt32(byte SlaveId, ushort DataAddrL)
		{
            ModbusMessage requestMessage = new ModbusMessage(SlaveId, 4);
            requestMessage.SetWord(0, (ushort)(DataAddrL - ModbusMessage.AddressOffset()));
            requestMessage.SetWord(2, (ushort)2);
            ModbusMessage responseMessage = this.Exchange(requestMessage);
			return responseMessage.GetUInt32(1);
		}

		public float ReadFloat(byte SlaveId, ushort DataAddrL)
		{
            ModbusMessage requestMessage = new ModbusMessage(SlaveId, 4);
            requestMessage.SetWord(0, (ushort)(DataAddrL - ModbusMessage.AddressOffset()));
            requestMessage.SetWord(2, (ushort)2);
            ModbusMessage responseMessage = this.Exchange(requestMessage);
			return responseMessage.GetFloat(1);
		}

		public string ReadString(byte SlaveId, ushort DataAddrL, int CharCount)
		{
            ModbusMessage requestMessage = new ModbusMessage(SlaveId, 4);
            requestMessage.SetWord(0, (ushort)(DataAddrL - ModbusMessage.AddressOffset()));
            requestMessage.SetWord(2, (ushort)(CharCount / 2));
            ModbusMessage responseMessage = this.Exchange(requestMessage);
            return responseMessage.GetString(1, CharCount);
		}

		public ushort ReadUInt16(byte SlaveId, ushort DataAddrL)
		{
            ModbusMessage requestMessage = new ModbusMessage(SlaveId, 4);
            requestMessage.SetWord(0, (ushort)(DataAddrL - ModbusMessage.AddressOffset()));
            requestMessage.SetWord(2, (ushort)1);
            ModbusMessage responseMessage = this.Exchange(requestMessage);
            return responseMessage.GetUInt16(1);
		}

		public DeviceDescriptor GetPort()
		{
			return this.port;
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ExportMode transport = ExportMode.Tcp;
		public ExportMode GetTransport()
		{
			return this.transport;
		}

		public void SetTransport(ExportMode value)
		{
			if (this.GetPort().IsOpen)
			{
				string str = this.GetPort().GetName() + StringTable.CachedText943();
				throw new InvalidOperationException(str);
			}
			this.transport = value;
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private OutputMode mode = OutputMode.Standard;
		public OutputMode GetMode()
		{
			return this.mode;
		}

		public void SetMode(OutputMode value)
		{
			if (this.GetPort().IsOpen)
			{
				string str = this.GetPort().GetName() + StringTable.CachedText943();
				throw new InvalidOperationException(str);
			}
			this.mode = value;
		}

		public void Open()
		{
			this.GetPort().Open();
		}

		public void Close()
		{
			this.GetPort().Close();
		}
	}
}
