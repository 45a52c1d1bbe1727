using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using App.Editor;
using App.Interop;

namespace Allocation
{
    /// <summary>
    ///     Represents a component that communicates with a device over a serial connection.
    /// </summary>
    [SuppressMessage("ReSharper", "ConvertToAutoPropertyWithPrivateSetter")]
    [ToolboxItem(false)]
    public class DeviceComponent : IDisposable, IComponent
    {
        #region Properties

        #region site
        /// <summary>
        ///     site of the component. Required by IComponent
        /// </summary>
        public ISite Site { get; set; }

        #region disposed
        /// <summary>
        ///     Event is raised if the component is disposed
        /// </summary>
        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public event EventHandler Disposed;

        #endregion disposed

        #endregion site

        #region connection

        /// <summary>
        ///     Serial connection of the component
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private SerialConnection _Connection;

        /// <summary>
        ///     Name of the serial port
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _ConnectionName;

        /// <summary>
        ///     Connection setting passed on when the port is opened
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private uint _ConnectionTimeout;

        /// <summary>
        ///     Settings of the component
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly RowFactory _Settings;

        /// <summary>
        ///     Is the communication suspended
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _IsSuspended;

        /// <summary>
        ///     Components of the device
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly PropertyBag _Components = new PropertyBag();

        /// <summary>
        /// Is the component already Disposed
        /// </summary>
        private bool _isDisposed = false;

        /// <summary>
        ///     Creates the component for the given serial port.
        /// </summary>
        /// <param name="connectionName">
        /// The serial port for communication.
        /// </param>
        public DeviceComponent(string connectionName) : this(null, connectionName)
        {
        }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="container">
        ///     The container.
        /// </param>
        /// <param name="connectionName">
        /// The serial port for communication.
        /// </param>
        public DeviceComponent(IContainer container, string connectionName)
        {
            this.SetConnectionName(connectionName);
            this._Settings = new RowFactory(this);
            this._IsSuspended = false;
            if (container != null)
            {
                container.Add(this);
            }
        }

        #endregion connection

        #endregion Properties

        #region dispose
        /// <summary>
        ///     dispose -> Called by the public dispose method.
        /// </summary>
        protected virtual void Dispose3(bool disposeManagedObjects)
        {
            if (this._isDisposed) return;
            this._isDisposed = true;
            if (disposeManagedObjects)
            {
                if (this.Connection() != null)
                    this.Connection().Dispose();
            }
        }

        /// <summary>
        ///     Disposes this object.
        /// </summary>
        public void Dispose()
        {
            this.Dispose3(disposeManagedObjects: true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        ///     Closes the connection and opens it again.
        /// </summary>
        public virtual void Reconnect()
        {
            try
            {
                this.Connection()?.Close();
                this._Connection = null;

                System.GC.WaitForPendingFinalizers();

                var connection = SerialConnection.Create(this.ConnectionName(), this.ConnectionTimeout(), 8u);

                try
                {
                    connection.OpenPort();
                }
                catch
                {
                    connection.Dispose();
                    throw;
                }

                this._Connection = connection;
            }
            catch (Exception e)
            {
                System.GC.WaitForPendingFinalizers();
                ErrorReporter.Report(e);
                throw;
            }
        }

        /// <summary>
        ///     Tries to reconnect.
        /// </summary>
        public bool TryReconnect()
        {
            try
            {
                this.Reconnect();
                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion dispose

        #region Close

        /// <summary>
        ///     Closes the connection and releases it.
        /// </summary>
        public virtual void Close()
        {
            try
            {
                this.Connection()?.Close();
            }
            catch (Exception e)
            {
                ErrorReporter.Report(e);
            }
            finally
            {
                this._Connection = null;
                System.GC.WaitForPendingFinalizers();
            }
        }

        #endregion Close

        #region Properties2

        /// <summary>
        /// Components Property for <see cref="PropertyBag"/>
        /// </summary>
        public PropertyBag Components => this._Components;

        /// <summary>
        /// Is a connection present
        /// </summary>
        public bool IsConnected() => this.Connection() != null;

        /// <summary>
        /// Connection Property for <see cref="SerialConnection"/>
        /// </summary>
        public SerialConnection Connection() => _Connection;

        /// <summary>
        /// ConnectionName Property for <see cref="string"/>
        /// </summary>
        public string ConnectionName() => _ConnectionName;

        public void SetConnectionName(string value) => _ConnectionName = value;

        /// <summary>
        /// ConnectionTimeout Property for <see cref="uint"/>: the baud rate that Reconnect opens the port with
        /// </summary>
        public uint ConnectionTimeout() => _ConnectionTimeout;

        public void SetConnectionTimeout(uint value) => _ConnectionTimeout = value;

        /// <summary>
        /// Settings Property for <see cref="RowFactory"/>
        /// </summary>
        public RowFactory Settings() => _Settings;

        /// <summary>
        /// IsSuspended Property for <see cref="bool"/>
        /// </summary>
        public bool IsSuspended() => _IsSuspended;

        #endregion Properties2
    }
}
