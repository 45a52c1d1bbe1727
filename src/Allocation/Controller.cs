/*
 * Wraps one device connection as a designer Component and turns typed reads and writes into
 * FramedMessage request and reply exchanges over it. Every reply-returning request goes through
 * SendRequest, which stamps the controller's address on unaddressed requests and retries on
 * exceptions, while Dispatch, Refresh and ReadStatus send and receive without pairing a reply. The
 * constructor creates nine helper objects, each handed this controller, and exposes them through
 * accessors. A controller built around a caller's DeviceDescriptor is passive: Prepare only checks
 * that it is open and Shutdown leaves it open. A controller built from a port name closes and
 * reopens its own connection on every Start.
 */
#pragma warning disable
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

using System.Collections.Concurrent;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.Contracts;
using System.Drawing.Imaging;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.XPath;
using Newtonsoft.Json;
using App.Controls;
using App.Editor;
using App.Interop;
using App.Shell;
using App.Strings;


namespace Allocation
{
	[DebuggerDisplay("{PortName} connected : {IsConnected}")]
	[ToolboxItem(false)]
	public class Controller : Component
	{
		public const uint NoTimeout = 0;

		/// <summary>
		/// Equals 0xFFFFFF00, with every bit set except the lowest eight.
		/// </summary>
		public const uint ExceptLowByte = 4294967040;

		/// <summary>
		/// Equals uint.MaxValue, with all 32 bits set.
		/// </summary>
		public const uint Infinite = 4294967295;

		/// <summary>
		/// Set only by the constructors. It stays null for the parameterless and container-only
		/// constructors, which is why the properties below use ?. with fallbacks.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly DeviceDescriptor connection;

		public const uint DefaultInterval = 1000;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly ContactRecord identity;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly TagCache cache;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly LineReader sources;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly ItemCollection tags;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly RecordCollection variables;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly ItemList items;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly ResultReader alarms;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly StatusFlags events;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly CategoryFlags logs;

		private bool disposed = false;

		/// <summary>
		/// SendRequest uses this only when a request's Kind2 is Unspecified, while Dispatch always
		/// overwrites Kind2 with it.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private ConnectionOptions address = ConnectionOptions.Default;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool enabled = true;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool isPassive = false;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly PropertyBag subscribers = new PropertyBag();

		/// <summary>
		/// Target values for ChangeState, compared by value against Identity().Company after each
		/// reload.
		/// </summary>
		public static string DisconnectState
		{
			get { return StringTable.CachedText901(); }
		}

		public static string ConnectState
		{
			get { return StringTable.CachedText902(); }
		}

		/// <summary>
		/// Writes the requested state, then polls once a second, up to seconds times, until the
		/// reloaded identity reports it. Connect() with the default 10 sleeps and reloads up to ten
		/// times, about ten seconds, before throwing; Disconnect() with 1 gives a single one-second
		/// poll. A value outside 1 to 1000 is rejected before anything is sent.
		/// </summary>
		private void ChangeState(string state, int seconds = 10)
		{
			if (1 > seconds || 1000 < seconds) throw new Exception(StringTable.CachedText903());

			this.WriteText(StringTable.CachedText904(), state, 1);

			while (0 < seconds--)
			{
				Thread.Sleep(1000);

				try
				{
					// Reload failures are swallowed, so a device that does not answer during the
					// change only costs one poll instead of ending the wait.
					this.Identity().Load(1);
				}
				catch
				{
				}

				if (this.Identity().Company == state) return;
			}

			// Reached only when every poll has run out without a match.
			throw new Exception($"{StringTable.CachedText905()}{state}{StringTable.CachedText906()}");
		}

		public void Connect(int seconds = 10)
		{
			this.ChangeState(ConnectState, seconds);
		}

		public void Disconnect(int seconds = 1)
		{
			this.ChangeState(DisconnectState, seconds);
		}

		/// <summary>
		/// The disposed flag makes repeated calls no-ops, and Shutdown runs only when disposing is
		/// true.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposed) return;

			disposed = true;

			if (disposing)
			{
				Shutdown();
			}

			base.Dispose(disposing);
		}

		public static IReadOnlyCollection<string> Protocols
		{
			get { return protocols; }
		}

		public static int MaxNameLength
		{
			get { return 32; }
		}

		public static int MaxBufferSize
		{
			get { return 256; }
		}

		/// <summary>
		/// OnStarted runs at the end of a successful Start, and OnStopping at the start of
		/// Shutdown, where its exceptions are reported, not propagated.
		/// </summary>
		protected virtual void OnStarted()
		{
		}

		protected virtual void OnStopping()
		{
		}

		protected virtual void OnInitialized()
		{
		}

		protected virtual void OnStopped()
		{
		}

		/// <summary>
		/// Retries on any exception until trys_maximum attempts have failed, then rethrows the last
		/// one. With 3 it tries up to three times; with 1, 0 or a negative value it makes exactly
		/// one attempt, because the counter is decremented before it is tested. The address written
		/// into an Unspecified Kind2 stays on the request object, so retries and any later reuse of
		/// that request keep it.
		/// </summary>
		public void SendRequest(FramedMessage jso_request, out FramedMessage jso_answer, int trys_maximum = 1)
		{
			while (true)
			{
				try
				{
					if (ConnectionOptions.Unspecified == jso_request.Kind2)
						jso_request.Kind2 = this.Address();

					this.Connection.Exchange(jso_request, out jso_answer);

					break;
				}
				catch (Exception)
				{
					trys_maximum--;

					if (0 < trys_maximum)
						continue;

					throw;
				}
			}
		}

		/// <summary>
		/// Returns false for any failure, including exhausted retries; jso_answer is reset to null
		/// first.
		/// </summary>
		public bool TrySendRequest(FramedMessage jso_request, out FramedMessage jso_answer, int trys_maximum = 1)
		{
			jso_answer = null;

			try
			{
				this.SendRequest(jso_request, out jso_answer, trys_maximum);
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Each helper from here on builds a FramedMessage and forwards trys_maximum to
		/// SendRequest, so all of them follow the same retry and address rules. The Address
		/// variants put a device into the message, and SendRequest keeps it unless it is
		/// ConnectionOptions.Unspecified.
		/// </summary>
		public FramedMessage Request(FramedMessage jso_request, int trys_maximum = 1)
		{
			FramedMessage resp;

			this.SendRequest(jso_request, out resp, trys_maximum);

			return resp;
		}

		public FramedMessage ReadTag(string key, int trys_maximum = 1)
		{
			var jso_request = new FramedMessage(key);

			FramedMessage resp;

			this.SendRequest(jso_request, out resp, trys_maximum);

			return resp;
		}

		public FramedMessage ReadAddress(ConnectionOptions device, string key, int trys_maximum = 1)
		{
			var jso_request = new FramedMessage(device, key);

			FramedMessage resp;

			this.SendRequest(jso_request, out resp, trys_maximum);

			return resp;
		}

		public FramedMessage WriteText(string key, string value, int trys_maximum = 1)
		{
			var jso_request = new FramedMessage(key, value);

			FramedMessage resp;

			this.SendRequest(jso_request, out resp, trys_maximum);

			return resp;
		}

		public FramedMessage WriteAddressText(ConnectionOptions device, string key, string value, int trys_maximum = 1)
		{
			var jso_request = new FramedMessage(device, key, value);

			FramedMessage resp;

			this.SendRequest(jso_request, out resp, trys_maximum);

			return resp;
		}

		public FramedMessage WriteBool(string key, bool value, int trys_maximum = 1)
		{
			var jso_request = new FramedMessage(key, value);

			FramedMessage resp;

			this.SendRequest(jso_request, out resp, trys_maximum);

			return resp;
		}

		public FramedMessage WriteAddressBool(ConnectionOptions device, string key, bool value, int trys_maximum = 1)
		{
			var jso_request = new FramedMessage(device, key, value);

			FramedMessage resp;

			this.SendRequest(jso_request, out resp, trys_maximum);

			return resp;
		}

		public FramedMessage WriteLong(string key, long value, int trys_maximum = 1)
		{
			var jso_request = new FramedMessage(key, value);

			FramedMessage resp;

			this.SendRequest(jso_request, out resp, trys_maximum);

			return resp;
		}

		public FramedMessage WriteAddressLong(ConnectionOptions device, string key, long value, int trys_maximum = 1)
		{
			var jso_request = new FramedMessage(device, key, value);

			FramedMessage resp;

			this.SendRequest(jso_request, out resp, trys_maximum);

			return resp;
		}

		public FramedMessage WriteDouble(string key, double value, int trys_maximum = 1)
		{
			var jso_request = new FramedMessage(key, value);

			FramedMessage resp;

			this.SendRequest(jso_request, out resp, trys_maximum);

			return resp;
		}

		public FramedMessage WriteAddressDouble(ConnectionOptions device, string key, double value, int trys_maximum = 1)
		{
			var jso_request = new FramedMessage(device, key, value);

			FramedMessage resp;

			this.SendRequest(jso_request, out resp, trys_maximum);

			return resp;
		}

		/// <summary>
		/// The list writes build a key-only message and set the matching item-list property before
		/// sending.
		/// </summary>
		public FramedMessage WriteStrings(string key, List<string> values, int trys_maximum = 1)
		{
			var jso_request = new FramedMessage(key);

			jso_request.StringItems = values;

			FramedMessage resp;

			this.SendRequest(jso_request, out resp, trys_maximum);

			return resp;
		}

		public FramedMessage WriteBools(string key, List<bool> values, int trys_maximum = 1)
		{
			var jso_request = new FramedMessage(key);

			jso_request.BoolItems = values;

			FramedMessage resp;

			this.SendRequest(jso_request, out resp, trys_maximum);

			return resp;
		}

		public FramedMessage WriteLongs(string key, List<long> values, int trys_maximum = 1)
		{
			var jso_request = new FramedMessage(key);

			jso_request.LongItems = values;

			FramedMessage resp;

			this.SendRequest(jso_request, out resp, trys_maximum);

			return resp;
		}

		public FramedMessage WriteDoubles(string key, List<double> values, int trys_maximum = 1)
		{
			var jso_request = new FramedMessage(key);

			jso_request.DoubleItems = values;

			FramedMessage resp;

			this.SendRequest(jso_request, out resp, trys_maximum);

			return resp;
		}

		public string PortName
		{
			// Without a connection these properties fall back to fixed values: a table string for
			// PortName, 1000000 for Timeout, a new CallStatistics for Status and 1000 for
			// Interval.
			get { return this.Connection?.PortName ?? StringTable.GetString67(); }
		}

		public uint Timeout
		{
			get { return this.Connection?.Timeout ?? 1000000; }
		}

		public IPEndPoint Endpoint
		{
			get
			{
				// Only a UdpTransport connection has an endpoint. Any other kind, or none, yields
				// null, and Port then reports 0.
				var endpoint = (this.Connection as UdpTransport)?.LocalEndPoint;

				return endpoint;
			}
		}

		public int Port
		{
			get { return Endpoint?.Port ?? 0; }
		}

		public ConnectionOptions Address() => address;

		public void Address(ConnectionOptions value) => address = value;

		protected DeviceDescriptor Connection
		{
			get { return connection; }
		}

		public CallStatistics Status
		{
			get { return this.Connection?.Status ?? new CallStatistics(StringTable.CachedText907()); }
		}

		/// <summary>
		/// Without a connection the setter does nothing and the getter keeps returning 1000.
		/// </summary>
		public uint Interval
		{
			get { return this.Connection?.Interval ?? 1000; }
			set
			{
				if (this.Connection != null)
					this.Connection.Interval = value;
			}
		}

		public void ResetTimeout()
		{
			this.Interval = DefaultInterval;
		}

		/// <summary>
		/// False when there is no connection; otherwise it is whatever the connection reports as
		/// open.
		/// </summary>
		public bool IsConnected() => this.Connection?.IsOpen ?? false;

		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; }
		}

		protected bool IsPassive
		{
			get { return isPassive; }
			set { isPassive = value; }
		}

		public ContactRecord Identity() => identity;

		public PropertyBag Subscribers() => subscribers;

		public TagCache Cache() => cache;

		public LineReader Sources() => sources;

		public ItemCollection Tags
		{
			get { return tags; }
		}

		public RecordCollection Variables() => variables;

		public ItemList Items
		{
			get { return items; }
		}

		public ResultReader Alarms() => alarms;

		/// <summary>
		/// new hides Component.Events, the base class's event handler list, so through a Controller
		/// reference Events means the StatusFlags helper.
		/// </summary>
		public new StatusFlags Events
		{
			get { return events; }
		}

		public CategoryFlags Logs
		{
			get { return logs; }
		}

		/// <summary>
		/// A passive controller needs the supplied connection to be open already and throws
		/// otherwise, without touching it. An owned connection is closed before it is opened, so
		/// each Start begins from a fresh open.
		/// </summary>
		public void Prepare()
		{
			if (IsPassive)
			{
				if (!this.Connection.IsOpen)
					throw new NullReferenceException(StringTable.CachedText908());

				return;
			}

			this.Connection.Close();

			this.Connection.Open();
		}

		/// <summary>
		/// The connection is prepared before the identity is loaded over it, and OnStarted runs
		/// only if both steps succeed.
		/// </summary>
		public virtual void Start()
		{
			this.Prepare();

			this.Identity().Load(1);

			this.OnStarted();
		}

		/// <summary>Starts the session as a search found it; subclasses add their own set-up.</summary>
		public virtual void ApplyStartup()
		{
			this.Start();
		}

		/// <summary>
		/// Any exception from Start leads to Shutdown, so an owned connection is closed again; the
		/// exception itself is discarded.
		/// </summary>
		public bool TryStart()
		{
			try
			{
				this.Start();

				return true;
			}
			catch
			{
				this.Shutdown();

				return false;
			}
		}

		public bool IsSerial()
		{
			// True only when the connection is a DeviceFinder that reports using a serial port.
			return this.Connection is DeviceFinder && (this.Connection as DeviceFinder).UsesSerialPort();
		}

		/// <summary>
		/// Exceptions from the hook and from closing are each caught and passed to
		/// ErrorReporter.Report, so a failing OnStopping still lets the connection close.
		/// </summary>
		public void Shutdown()
		{
			try
			{
				this.OnStopping();
			}
			catch (Exception ex)
			{
				ErrorReporter.Report(ex);
			}

			try
			{
				if (!IsPassive)
					this.Connection.Close();
			}
			catch (Exception ex)
			{
				ErrorReporter.Report(ex);
			}
		}

		/// <summary>
		/// Every other constructor chains here, so the helpers exist even when no connection does.
		/// </summary>
		public Controller()
		{
			identity = new ContactRecord(this);
			cache = new TagCache(this);
			sources = new LineReader(this);
			tags = new ItemCollection(this);
			variables = new RecordCollection(this);
			items = new ItemList(this);
			alarms = new ResultReader(this);
			events = new StatusFlags(this);
			logs = new CategoryFlags(this);
		}

		/// <summary>
		/// A null container skips registration.
		/// </summary>
		public Controller(System.ComponentModel.IContainer container) : this()
		{
			if (container == null)
				return;

			container.Add(this);
		}

		/// <summary>
		/// The connection is created from the port name and timeout and is owned here, so Prepare
		/// reopens it and Shutdown closes it.
		/// </summary>
		public Controller(System.ComponentModel.IContainer container, string portName, uint timeoutMs = 0) : this(container)
		{
			connection = DeviceDescriptor.Create(portName, timeoutMs);
		}

		public Controller(string portName, uint timeoutMs = 0) : this((System.ComponentModel.IContainer)null)
		{
			connection = DeviceDescriptor.Create(portName, timeoutMs);
		}

		/// <summary>
		/// The supplied port is marked passive and must already be open when Start is called.
		/// </summary>
		public Controller(System.ComponentModel.IContainer container, DeviceDescriptor port) : this(container)
		{
			this.IsPassive = true;
			connection = port;
		}

		public override string ToString()
		{
			return $"{this.Identity().ProductName()}{StringTable.CachedText838()}{this.Identity().SerialNumber()}{StringTable.GetString767()}{PortName}{StringTable.GetString750()}";
		}

		/// <summary>
		/// Scans and then connects, in that order, before returning the collection. The transport
		/// uses a 1000000 timeout, all access flags and the given device address; the overload
		/// without a device passes ConnectionOptions.Any.
		/// </summary>
		public static DeviceCollection<Controller> Create(System.ComponentModel.IContainer container, ConnectionOptions device)
		{
			var transport_config = new ArgumentList();
			transport_config.Timeout = 1000000;
			transport_config.Address = device;
			transport_config.Access = AccessFlags.All;
			transport_config.Enabled = true;

			var devices = DeviceCollection<Controller>.Create(container, transport_config);
			devices.Scan();
			devices.Connect();

			return devices;
		}

		public static DeviceCollection<Controller> Create(System.ComponentModel.IContainer container)
		{
			return Create(container, ConnectionOptions.Any);
		}

		public void Refresh()
		{
			this.Connection.ReceiveAll();
		}

		/// <summary>
		/// Always overwrites Kind2 with the controller's address and sends without waiting for a
		/// reply.
		/// </summary>
		public void Dispatch(FramedMessage jsob)
		{
			jsob.Kind2 = this.Address();
			this.Connection.Send(jsob);
		}

		public void Send(string key)
		{
			this.Dispatch(new FramedMessage(key));
		}

		public void SendText(string key, string value)
		{
			this.Dispatch(new FramedMessage(key, value));
		}

		public FramedMessage ReadStatus()
		{
			// Receives the next frame on its own, separate from any request.
			return this.Connection.ReceiveFrame();
		}

		/// <summary>
		/// Read from the string table once, when the class is initialized, and returned by
		/// Protocols.
		/// </summary>
		private static string[] protocols = new string[]
		{
			StringTable.CachedText909(),
			StringTable.GetString806(),
			StringTable.CachedText910(),
			StringTable.CachedText911()
		};
	}
}
