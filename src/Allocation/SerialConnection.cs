using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Resources;
using System.Text;
using System.Xml.Linq;

using Allocation;
using App.Interop;
using App.Shell;
using App.Strings;

namespace Allocation {
    public static class ConnectionTypeExtensions {
        public static string ToDisplayString( this ExportMode mode ) {
            switch(mode) {
                case ExportMode.Serial: return StringTable.CachedText956();
                case ExportMode.Usb: return StringTable.CachedText957();
                default: throw new Exception(StringTable.CachedText958());
            }
        }
        public static ExportMode FromDisplayString( string text ) {
            switch(text) {
                case var _ when (StringTable.CachedText956().Equals(text)): return ExportMode.Serial;
                case var _ when (StringTable.CachedText957().Equals(text)): return ExportMode.Usb;
                default: throw new Exception(StringTable.CachedText959());
            }
        }
    }
}
namespace Allocation {
    [System.Diagnostics.DebuggerDisplay("{PortName}, {PortBaudrate} isopen : {IsOpen}")]
    public abstract class SerialConnection : IDisposable {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string portName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly uint baudRate;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly uint dataBits;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int readBufferSize = 1048576;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int writeBufferSize = 65536;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FlowControl2 flowControl;
        private bool disposed = false;
        public abstract void Flush();
        public abstract bool WriteByte( byte p0 );
        public abstract bool Write( List<byte> p0 );
        public abstract bool ReadByte( out byte p0 );
        public abstract bool Read( out List<byte> p0 );
        public abstract string ReceivedText();
        protected abstract void SetReceivedText( string p0 );
        public abstract void OpenPort();
        public abstract bool IsOpen();
        public abstract void Close();
        public static IReadOnlyList<string> GetSerialPortNames() => DataPort.GetPortNames();
        public static IReadOnlyList<string> GetUsbPortNames() => UsbDataPort.GetPortNames();
        public void WriteText( string text ) {
            List<byte> data = new List<byte>(Encoding.UTF8.GetBytes(text));
            if(!Write(data))
                { string shortText = SizeFormatter.Ellipsis(text, 50u); string message = StringTable.CachedText960() + PortName() + StringTable.CachedText961() + shortText + StringTable.GetString501() + String.Format(StringTable.CachedText962(), data.Count); throw new Exception(message); }
        }
        public string ReadText() {
            List<byte> notLinebyte;
            if (!Read(out notLinebyte)) return String.Empty;
            else return Encoding.UTF8.GetString(notLinebyte.ToArray());
        }
        public string PortName() => portName;
        public uint BaudRate() => baudRate;
        public uint DataBits() => dataBits;
        public static uint DefaultSerialBaudRate() { return 115200u; }
        public static uint DefaultUsbBaudRate() { return 1000000u; }
        public static uint DefaultBaudRate() { return 115200u; }
        public int ReadBufferSize() { return readBufferSize; }
        public void SetReadBufferSize( int size ) { readBufferSize = size; }
        public int WriteBufferSize() { return writeBufferSize; }
        public void SetWriteBufferSize( int size ) { writeBufferSize = size; }
        public FlowControl2 FlowControl() { return flowControl; }
        internal void SetFlowControl( FlowControl2 value ) { flowControl = value; }
        public static SerialConnection Create( string portNameSerialOrTcpPort, uint baud = 0, uint bits = 8 ) {
            if (string.IsNullOrEmpty( portNameSerialOrTcpPort )) throw new ConfigurationException( StringTable.CachedText963() );
            if(portNameSerialOrTcpPort.ToUpper().StartsWith( StringTable.CachedText964() )) { if (baud == 0) baud = DefaultSerialBaudRate(); return new DataPort( portNameSerialOrTcpPort, baud, bits ); }
            else if(portNameSerialOrTcpPort.ToUpper().StartsWith( StringTable.GetString756() )) { if (baud == 0) baud = DefaultUsbBaudRate(); return new UsbDataPort( portNameSerialOrTcpPort, baud, bits ); }
            else throw new Exception( StringTable.CachedText965() + portNameSerialOrTcpPort + StringTable.GetString83() );
        }
        public static SerialConnection TryCreate( string portNameSerialOrTcpPort, uint baud = 0 ) {
            try { return Create( portNameSerialOrTcpPort, baud, 8 ); }
            catch { return null; }
        }
        protected virtual void Dispose2( bool disposing ) { if(disposed) return; disposed = true; if(disposing) { Close(); } }
        public void Dispose() { this.Dispose2( true ); GC.SuppressFinalize( this ); }
        internal SerialConnection( string name, uint baud, uint bits ) { portName = name; baudRate = baud; if(7 != bits && 8 != bits) throw new ArgumentOutOfRangeException( StringTable.CachedText966(), StringTable.CachedText967() ); dataBits = bits; }
        public bool TryOpen() { try { OpenPort(); return true; } catch { return false; } }
        [Flags]
        public enum FlowControl2
        {
            None = 0x00
            , RtsCts = 0x01
            , XonXoff = 0x02,
        }
    }
}
namespace App.Xml {
    public class TimedPortSettings : XmlSettingsBase {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private uint timeout = 0;
        public TimedPortSettings( XElement element ) { SetName( StringTable.GetString747() ); Load( element ); }
        public override void Load(XElement element) { SetName(element.Attribute((XName)StringTable.GetString130()).Value); SetTimeout(uint.Parse(element.Attribute((XName)StringTable.GetString173()).Value)); }
        public override XElement Save() {
            XElement element = new XElement( (XName)StringTable.GetString747() );
            element.SetAttributeValue( (XName)StringTable.GetString130(), Name() );
            element.SetAttributeValue( (XName)StringTable.GetString173(), NumberFormatter2.Format( Timeout() ) );
            return element;
        }
        public uint Timeout() => timeout;
        protected void SetTimeout( uint value ) => timeout = value;
        public Setting ToRecord() => new Setting( Name(), (long)Timeout(), ReportFlags.None );
    }
    public partial class PortProfile : XmlSettingsBase {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string description;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private uint baudRate;
        public PortProfile( XElement element ) {
            description = string.Empty;
            baudRate = 0;
            framing = new SectionList();
            parameters = new PageList();
            Load( element );
        }
        public override void Load( XElement element ) {
            base.SetName( element.Attribute( (XName)StringTable.GetString130() ).Value );
            SetName( element.Attribute( (XName)StringTable.GetDescriptionName() ).Value );
            SetBaudRate( uint.Parse( element.Attribute( (XName)StringTable.CachedText968() ).Value ) );
            Framing().Load( element.Element( (XName)StringTable.CachedText968() ) );
            Parameters().Load( element.Element( (XName)StringTable.GetString152() ) );
        }
        public override XElement Save() {
            XElement element = new XElement( (XName)StringTable.CachedText872() );
            element.SetAttributeValue( (XName)StringTable.GetString130(), Name() );
            element.SetAttributeValue( (XName)StringTable.GetDescriptionName(), Description() );
            element.SetAttributeValue( (XName)StringTable.CachedText968(), NumberFormatter2.Format( BaudRate() ) );
            element.Add( Framing().Save() );
            element.Add( Parameters().Save() );
            return element;
        }
        public string Description() => description;
        protected new void SetName( string value ) => description = value;
        public uint BaudRate() => baudRate;
        protected void SetBaudRate( uint value ) => baudRate = value;
        public SectionList Framing() => framing;
        public PageList Parameters() => parameters;
        public PageEntry FindParameter() => Parameters().FindByKey( StringTable.GetParameterName() );
    }
}
namespace Allocation {
    public abstract class XmlSettingsBase {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string name = string.Empty;
        public string Name() => name;
        protected void SetName( string value ) => name = value;
        public abstract void Load( XElement xml );
        public abstract XElement Save();
        protected XmlSettingsBase() { }
    }
}
namespace Allocation
{
    internal static class VersionInfo
    {
        internal const string Version = "6.03.041";
        internal static string GetShortVersion()
        {
            string[] version = StringTable.GetString72().Split(new char[] { '.' });
            string versionDisplayStr = version[0] + StringTable.GetString73() + version[1];
            return versionDisplayStr;
        }
    }
}
namespace Allocation {
    public static class DiagnosticsLog {
        public static void LogStartup() { try { ErrorReporter.Log( StringTable.GetString205() + typeof( DiagnosticsLog ).FullName ); } catch (Exception e) { ErrorReporter.Report( e ); } }
        public static void LogShutdown() { try { ErrorReporter.Log( StringTable.GetString206() + typeof( DiagnosticsLog ).FullName ); } catch (Exception e) { ErrorReporter.Report( e ); } }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute( "System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0" ), DebuggerNonUserCodeAttribute()]
    internal class Resources2 {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;
        internal Resources2() { }
        [EditorBrowsableAttribute( EditorBrowsableState.Advanced )]
        internal static global::System.Resources.ResourceManager ResourceManager { get { if((resourceMan == null)) { global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager( "\u2001.\u202B", typeof( Resources2 ).Assembly ); resourceMan = temp; } return resourceMan; } }
        [EditorBrowsableAttribute( EditorBrowsableState.Advanced )]
        internal static global::System.Globalization.CultureInfo Culture { get { return resourceCulture; } set { resourceCulture = value; } }
        internal static System.Drawing.Bitmap GetImage() {
            object obj = ResourceManager.GetObject( StringTable.CachedText969(), resourceCulture );
            return ((System.Drawing.Bitmap)(obj));
        }
    }
}
