using Allocation;
using App.Controls;
using App.Interop;
using App.Shell;
using App.Strings;
using Configuration;
using Instruments;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Instruments
{
    [ToolboxItem(false)]
    public class ConfigurableReport : Workbook
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<string> keyNames = new List<string>
        {
            TitleKey(),
            SubtitleKey(),
            CommentKey(),
            FooterKey(),
            DateKey(),
            ReportNumberKey(),
            ReportCodeKey(),
            ReportVersionKey(),
            ReportTypeKey(),
            ReportRevisionKey(),
            ReportSiteKey(),
            ReportStatusKey(),
            ReportOwnerKey(),
            ReportNameKey(),
            RangeKey(),
            NotesKey()
        };
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly Dictionary<string, List<SheetCell>> controlsByKey = new Dictionary<string, List<SheetCell>>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string title = StringTable.nnc();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string subtitle = StringTable.nnd();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string footer = StringTable.nnd();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string notes = StringTable.GetString67();

        private SheetCell rowCell = null;

        private SheetCell totalCell = null;

        private SheetCell currentCell = null;

        public string Title() => title;

        public void Title(string value) => title = value;

        public string Subtitle() => subtitle;

        public void Subtitle(string value) => subtitle = value;

        public string Footer() => footer;

        public void Footer(string value) => footer = value;

        public string Notes() => notes;

        public void Notes(string value) => notes = value;

        public static string TitleKey() => StringTable.nmh();

        public static string SubtitleKey() => StringTable.nmi();

        public static string FooterKey() => StringTable.nmj();

        public static string CommentKey() => StringTable.nmk();

        public static string DateKey() => StringTable.nml();

        public static string ReportNumberKey() => StringTable.nmm();

        public static string ReportCodeKey() => StringTable.nmn();

        public static string ReportVersionKey() => StringTable.nmo();

        public static string ReportTypeKey() => StringTable.nmp();

        public static string ReportRevisionKey() => StringTable.nmq();

        public static string ReportSiteKey() => StringTable.nmr();

        public static string ReportStatusKey() => StringTable.nms();

        public static string ReportOwnerKey() => StringTable.nmt();

        public static string ReportNameKey() => StringTable.nmu();

        public static string RangeKey() => StringTable.nmv();

        public static string NotesKey() => StringTable.nmw();

        public List<string> KeyNames() => keyNames;

        public Dictionary<string, List<SheetCell>> ControlsByKey() => controlsByKey;

        public ConfigurableReport(IContainer container, string name) : base(container, name, ResourceStrings.ReadPrimaryResource(), false)
        {
            IndexCells();
        }

        public ConfigurableReport(IContainer container, string name, string sqlFileName) : base(container, name, sqlFileName, false)
        {
            IndexCells();
        }

        public ConfigurableReport(IContainer container, string name, System.Reflection.Assembly assembly, string sqlResourceName) : base(container, name, assembly, sqlResourceName, false)
        {
            IndexCells();
        }

        public ConfigurableReport(IContainer container, string name, byte[] sqlResource) : base(container, name, sqlResource, false)
        {
            IndexCells();
        }

        private void IndexCells()
        {
            foreach (SheetRow row in GetRows())
            {
                foreach (string key in KeyNames())
                {
                    SheetCell cell = row.FindCell(key);
                    bool missing = cell == null;
                    if (!missing)
                    {
                        bool isNew = !ControlsByKey().ContainsKey(key);
                        if (isNew)
                        {
                            ControlsByKey()[key] = new List<SheetCell>();
                        }
                        ControlsByKey()[key].Add(cell);
                    }
                }
            }
        }

        private SheetRow DataSheet()
        {
            return GetRows().Row(StringTable.nmx());
        }

        public virtual void AppendRow(MeasurementGroup row)
        {
            bool isFirst = rowCell == null;
            if (isFirst)
            {
                rowCell = DataSheet().Cell(StringTable.CachedText1124());
                rowCell.SetValue((object)row.Names);
                rowCell = rowCell.Right();
                rowCell.SetValue((object)row.Labels);
                rowCell = rowCell.Right();
            }
            rowCell.SetValue((object)row.Tags);
            rowCell = rowCell.Right();
        }

        private SheetRow TotalsSheet()
        {
            return GetRows().Row(StringTable.nmy());
        }

        public virtual void AppendTotalRow(MeasurementGroup lastRow)
        {
            bool isFirst = totalCell == null;
            if (isFirst)
            {
                totalCell = TotalsSheet().Cell(StringTable.CachedText1124());
                totalCell.SetValue((object)lastRow.Names);
                totalCell = totalCell.Right();
                totalCell.SetValue((object)lastRow.Labels);
                totalCell = totalCell.Right();
                currentCell = totalCell;
                totalCell = totalCell.Right();
            }
            totalCell.SetValue((object)lastRow.Tags);
            totalCell = totalCell.Right();
            currentCell.SetValue((object)lastRow.Tags);
        }

        public virtual void AppendRows(params MeasurementGroup[] rows)
        {
            bool isEmpty = rows.Length == 0;
            if (!isEmpty)
            {
                bool isFirst = totalCell == null;
                if (isFirst)
                {
                    totalCell = TotalsSheet().Cell(StringTable.CachedText1124());
                    totalCell.SetValue((object)rows[0].Names);
                    totalCell = totalCell.Right();
                    totalCell.SetValue((object)rows[0].Labels);
                    totalCell = totalCell.Right();
                    currentCell = totalCell;
                    totalCell = totalCell.Right();
                }
                foreach (MeasurementGroup group in rows)
                {
                    totalCell.SetValue((object)group.Tags);
                    totalCell = totalCell.Right();
                }
                currentCell.SetValue((object)rows[rows.Length - 1].Tags);
            }
        }

        public SheetRow GetTotalsSection()
        {
            return GetRows().Row(StringTable.nmz());
        }

        public SheetRow GetSummarySection()
        {
            return GetRows().Row(StringTable.nna());
        }

        public SheetRow GetSignatureSection()
        {
            return GetRows().Row(StringTable.nnb());
        }

        public virtual void FillHeaderFields(JobHost regBox, Controller uitvalBox)
        {
            SetValue(TitleKey(), Title());
            SetValue(SubtitleKey(), Subtitle());
            this.SetValue(FooterKey(), (object)this.Footer());
            this.SetValue(DateKey(), (object)DateFormatter.Format(DateTime.Now));
            this.SetValue(RangeKey(), (object)(AppHost.AssemblyTitle + StringTable.GetString767() + AppHost.AssemblyVersion + StringTable.GetString750()));
            bool hasController = uitvalBox != null;
            if (hasController)
            {
                this.SetValue(ReportNumberKey(), (object)uitvalBox.Identity().ProductName());
                this.SetValue(ReportVersionKey(), (object)uitvalBox.Identity().GetSecondaryText());
                this.SetValue(ReportRevisionKey(), (object)uitvalBox.Identity().GetIdentifier());
                this.SetValue(ReportCodeKey(), (object)uitvalBox.Identity().SerialNumber());
                this.SetValue(ReportTypeKey(), (object)uitvalBox.Identity().GetManufacturer());
                this.SetValue(ReportSiteKey(), (object)uitvalBox.Identity().Website);
                this.SetValue(ReportStatusKey(), (object)uitvalBox.Identity().GetStatusText());
            }
            bool hasHost = regBox != null;
            if (hasHost)
            {
                this.SetValue(ReportOwnerKey(), (object)regBox.TypeFullName());
                this.SetValue(ReportNameKey(), (object)regBox.LastWriteStamp());
            }
            this.SetValue(NotesKey(), (object)this.Notes());
        }

        public static T CreateFromFile<T>(System.ComponentModel.IContainer container, string name, string sqlFileName) where T : ConfigurableReport
        {
            File.Copy(sqlFileName, name);
            File.SetAttributes(name, FileAttributes.Normal);
            T t = (T)Activator.CreateInstance(typeof(T), container, Path.GetTempFileName());
            t.SetHandle(t.Storage().LookUp(name));
            return t;
        }

        public static T CreateFromResource<T>(System.ComponentModel.IContainer container, Type type, string sqlResourceName, string pathnameXsqlite) where T : ConfigurableReport
        {
            string name = type.Namespace + StringTable.GetString73() + sqlResourceName;
            System.Reflection.Assembly assembly = type.Assembly;
            Stream manifestResourceStream = assembly.GetManifestResourceStream(name);
            byte[] array = new byte[manifestResourceStream.Length];
            manifestResourceStream.Read(array, 0, array.Length);
            string directoryName = Path.GetDirectoryName(pathnameXsqlite);
            if (!string.IsNullOrEmpty(directoryName))
            {
                Directory.CreateDirectory(directoryName);
            }
            File.WriteAllBytes(pathnameXsqlite, array);
            T t = (T)Activator.CreateInstance(typeof(T), container, Path.GetTempFileName());
            t.SetHandle(t.Storage().LookUp(pathnameXsqlite));
            return t;
        }

        public bool IsExpired(double maxSecs)
        {
            DateTime t = File.GetLastAccessTime(FilePath());
            DateTime d = t.AddSeconds(maxSecs);
            DateTime now = DateTime.Now;
            bool expired = now > d;
            if (expired)
            {
                Commit();
            }
            return expired;
        }

        public void SetValue(string columnName, object value)
        {
            bool unknown = !ControlsByKey().ContainsKey(columnName);
            if (!unknown)
            {
                foreach (SheetCell cell in ControlsByKey()[columnName])
                {
                    cell.SetValue(value);
                }
            }
        }
    }
}

namespace Allocation
{
	public class RowWriter
	{
		private readonly SheetRow group;

		private SheetCell cell = null;

		private SheetCell lastCell = null;

		public RowWriter(SheetRow grp)
		{
			this.group = grp;
	}

		public virtual void WriteRow(MeasurementGroup row)
		{
			bool isFirst = this.cell == null;
			if (isFirst)
			{
				this.cell = this.group.Cell(StringTable.CachedText1124());
				this.cell.SetValue((object)row.Names);
				this.cell = this.cell.Right();
				this.cell.SetValue((object)row.Labels);
				this.cell = this.cell.Right();
				this.lastCell = this.cell;
				this.cell = this.cell.Right();
			}
			this.cell.SetValue((object)row.Tags);
			this.cell = this.cell.Right();
			this.lastCell.SetValue((object)row.Tags);
		}

		public virtual void WriteRows(params MeasurementGroup[] rows)
		{
			bool isEmpty = rows.Length == 0;
			if (!isEmpty)
			{
				bool isFirst = this.cell == null;
				if (isFirst)
				{
					this.cell = this.group.Cell(StringTable.CachedText1124());
					this.cell.SetValue((object)rows[0].Names);
					this.cell = this.cell.Right();
					this.cell.SetValue((object)rows[0].Labels);
					this.cell = this.cell.Right();
					this.lastCell = this.cell;
					this.cell = this.cell.Right();
				}
				foreach (MeasurementGroup row in rows)
				{
					this.cell.SetValue((object)row.Tags);
					this.cell = this.cell.Right();
				}
				this.lastCell.SetValue((object)rows[rows.Length - 1].Tags);
			}
		}
	}
}

namespace Instruments
{
	public class SectionView : SheetRow
	{
		public SectionView(SheetRow row) : base(row.Storage(), row.Handle())
		{
		}
	}
}

namespace App.Reports
{
	[ToolboxItem(false)]
	public class SummaryReport3 : ConfigurableReport
	{
		private SheetRow ResultsSheet()
		{
			return this.GetRows().Row(StringTable.otb());
		}

		private SheetCell ResultCell()
		{
			return this.ResultsSheet().FindCell(StringTable.otc());
		}

		private Color HighlightColor()
		{
			return Color.FromArgb(48, 117, 207);
		}

		public static string BuildOutputPath(Controller uitvalBox)
		{
			string folder = AppHost.LogsFolder();
			string stamp = DateFormatter.FormatTimestamp(DateTime.Now);
			string str = stamp + StringTable.GetString40() + uitvalBox.Identity().ProductName() + StringTable.CachedText838() + uitvalBox.Identity().SerialNumber() + StringTable.otd();
			return System.IO.Path.Combine(folder, str);
		}

		public void FillLines(ItemList uitvalResults)
		{
			SheetRow sheet = this.ResultsSheet();
			SheetCell cell = sheet.FindCell(StringTable.ote());
			SheetCell statusCell = sheet.FindCell(StringTable.nmk());
			bool flagged = false;
			Color color = Color.DimGray;
			var orderedEnumerable = from s in uitvalResults.Nodes
									orderby s.Index()
									select s;
			foreach (var current in orderedEnumerable)
			{
				flagged |= current.IsComplete();
				cell.SetValue((object)string.Format(StringTable.otf(), current.Index(), current.Group()));
				cell.SetColor(current.IsComplete() ? Color.Red : this.HighlightColor());
				SheetCell stateCell = sheet.Cell(cell.Row(), statusCell.Column());
				stateCell.SetColor(current.IsComplete() ? Color.Red : Color.DarkGreen);
				stateCell.SetValue((object)(current.IsComplete() ? StringTable.oth() : StringTable.otg()));
				cell = cell.Right();
				cell.SetColor(color);
				cell.SetValue(new string[]
				{
					StringTable.GetString623(),
					StringTable.GetString67(),
					current.Key()
				});
				cell = cell.Right();
				cell.SetColor(color);
				cell.SetValue(new string[]
				{
					StringTable.oti(),
					StringTable.GetString67(),
					current.Tag() + StringTable.myl() + current.Endpoint()
				});
				cell = cell.Right();
				bool isFlagged = current.IsComplete();
				if (isFlagged)
				{
					cell.SetColor(Color.Red);
					cell.SetValue(new string[]
					{
						StringTable.GetString747(),
						StringTable.GetString67(),
						StringTable.otj()
					});
					cell = cell.Right();
				}
				cell.SetColor(color);
				cell.SetValue(new string[]
				{
					StringTable.GetString130(),
					StringTable.GetString67(),
					current.Address()
				});
				cell = cell.Right();
				cell.SetColor(color);
				cell.SetValue(new string[]
				{
					StringTable.otk(),
					StringTable.GetString67(),
					current.Kind()
				});
				cell = cell.Right();
				string text = StringTable.otl();
				double num = (double)cell.GetNumber() - 2.0;
				string tblColInfKleur = StringTable.GetString295();
				foreach (var entry in current.Entries())
				{
					cell.SetColor(color);
					SheetCell offsetCell = cell.Offset(0, 2);
					offsetCell.SetColor(color);
					offsetCell.SetValue(tblColInfKleur);
					offsetCell.SetValue(num);
					cell.SetValue(new string[]
					{
						text,
						StringTable.GetString67(),
						entry.Extra()
					});
					cell = cell.Right();
					text = string.Empty;
				}
				cell = cell.Right();
			}
			statusCell.SetValue((object)(flagged ? StringTable.oth() : StringTable.otg()));
			statusCell.SetColor(flagged ? Color.Red : Color.DarkGreen);
		}

		public SummaryReport3(System.ComponentModel.IContainer container, string name) : base(container, name, ResourceStrings.ReadSecondaryResource())
		{
			this.SetVisible(false);
			this.SetReadOnly(false);
		}
	}
}

namespace Allocation
{
    internal static class BuildVersionHelper
    {
        internal const string Version = "6.03.041";
        internal static string GetBuildVersion()
        {
            string[] array = StringTable.GetString72().Split('.');
            string text = array[0] + StringTable.GetString73() + array[1];
            return text;
        }
    }
}

namespace Instruments
{
    [ToolboxItem(false)]
    public class SerialDevice : Controller
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly Instrument instrument;

        public SerialDevice()
        {
        }

        public SerialDevice(IContainer container, string name, uint baudRate) : base(container, name, baudRate)
        {
            this.instrument = new Instrument(container, this.Connection);
            this.Connection2().Address(SerialDevice.DefaultFrame());
        }

        public SerialDevice(IContainer container, string name) : base(container, name, SerialDevice.DefaultBaudRate())
        {
            this.instrument = new Instrument(container, this.Connection);
            this.Connection2().Address(SerialDevice.DefaultFrame());
        }

        public SerialDevice(IContainer container, DeviceDescriptor port) : base(container, port)
        {
            this.instrument = new Instrument(container, this.Connection);
            this.Connection2().Address(SerialDevice.DefaultFrame());
        }

        public double Amplitude()
        {
            return this.ReadTag(StringTable.nne(), 1).Real;
        }

        public void Amplitude(double value)
        {
            this.WriteDouble(StringTable.nnf(), value, 1);
        }

        public void ReadLimits(out double min, out double max)
        {
            string text = StringTable.nng();
            List<double> list = this.ReadTag(text, 1).DoubleItems;
            min = list[0];
            max = list[1];
        }

        public void SetLimits(double min, double max)
        {
            string text = string.Format(StringTable.nnh(), min, max);
            this.ReadTag(text, 1);
        }

        public void Start3()
        {
            this.ReadTag(StringTable.nni(), 1);
        }

        public void Stop()
        {
            this.ReadTag(StringTable.nnj(), 1);
        }

        public double Frequency()
        {
            return this.ReadTag(StringTable.nnk(), 1).Real;
        }

        public void Frequency(double nulPunt)
        {
            this.WriteDouble(StringTable.nnl(), nulPunt, 1);
        }

        public Extent Limit()
        {
            return Extent.Parse(this.ReadTag(StringTable.nnm(), 1).Value2);
        }

        public void Limit(Extent mode)
        {
            this.WriteText(StringTable.nnn(), mode.Format(), 1);
        }

        public Extent Offset()
        {
            return Extent.Parse(this.ReadTag(StringTable.nno(), 1).Value2);
        }

        public static string[] RecordFieldNames() => new string[]
        {
            StringTable.GetString634(),
            StringTable.nnp(),
            StringTable.nnq()
        };

        public static string[] FullRecordFieldNames() => new string[]
        {
            StringTable.GetString634(),
            StringTable.nnp(),
            StringTable.nnq(),
            StringTable.nnr(),
            StringTable.nns(),
            StringTable.nnt()
        };

        public MeasurementGroup ReadRecord()
        {
            return this.Cache().ReadByPrefix(SerialDevice.RecordFieldNames());
        }

        public MeasurementGroup ReadFullRecord()
        {
            return this.Cache().ReadByPrefix(SerialDevice.FullRecordFieldNames());
        }

        public void Calibrate()
        {
            this.ReadTag(StringTable.nnu(), 3);
        }

        public void Arm()
        {
            this.ReadTag(StringTable.nnv(), 3);
        }

        public void Trigger()
        {
            this.ReadTag(StringTable.nnw(), 3);
        }

        public void Abort()
        {
            this.ReadTag(StringTable.nnx(), 3);
        }

        public uint ReadStatus2()
        {
            string s = this.ReadTag(StringTable.nny(), 3).Value2;
            return uint.Parse(s, System.Globalization.NumberStyles.HexNumber);
        }

        public uint ReadDeviceId()
        {
            string s = this.ReadTag(StringTable.nnz(), 3).Value2;
            return uint.Parse(s, System.Globalization.NumberStyles.HexNumber);
        }

        public IReadOnlyList<double> ReadSamples()
        {
            return this.ReadTag(StringTable.GetString16(), 3).DoubleItems;
        }

        public IReadOnlyList<double> ReadBuffer()
        {
            return this.ReadTag(StringTable.noa(), 3).DoubleItems;
        }

        public void Clear()
        {
            this.ReadTag(StringTable.nob(), 3);
        }

        public Extent Target()
        {
            return Extent.Parse(this.ReadTag(StringTable.noc(), 3).Value2);
        }

        public void Target(Extent mode)
        {
            this.WriteText(StringTable.nod(), mode.Format(), 3);
        }

        public Extent Rate()
        {
            return Extent.Parse(this.ReadTag(StringTable.noe(), 3).Value2);
        }

        public string Name()
        {
            return this.ReadTag(StringTable.nof(), 1).Value2;
        }

        public void Name(string sn)
        {
            this.WriteText(StringTable.nog(), sn, 1);
        }

        public string Identifier()
        {
            return this.ReadTag(StringTable.noh(), 3).Value2;
        }

        public void ReadHeader(out string productMain, out string productSub, out byte range, out uint intSecs, out bool natEthOn)
        {
            string text = StringTable.noi();
            IReadOnlyList<string> list = this.ReadTag(text, 3).StringItems;
            productSub = ModeExtensions.ToText(SerialDevice.DefaultParity());
            int index = 0;
            productMain = list[index++];
            bool hasNewFirmware = this.HasNewFirmware();
            if (hasNewFirmware)
            {
                productSub = list[index++];
            }
            range = byte.Parse(list[index++]);
            intSecs = uint.Parse(list[index++]);
            natEthOn = BoolFormatter.Parse(list[index++]);
        }

        public void WriteHeader(string productMain, string productSub, byte range, uint intSecs, bool natEthOn)
        {
            string arg = BoolFormatter.Format(natEthOn);
            string cmdLong = string.Format(StringTable.noj(), new object[]{
                productMain,
                productSub,
                range,
                intSecs,
                arg
            });
            string cmdShort = string.Format(StringTable.GetString176(), new object[]{
                productMain,
                range,
                intSecs,
                arg
            });
            string cmd = StringTable.nok() + (this.HasNewFirmware() ? cmdLong : cmdShort);
            this.ReadTag(cmd, 3);
        }

        public bool Enabled2()
        {
            return this.ReadTag(StringTable.nol(), 3).Flag;
        }

        public void Enabled3(bool ch4On)
        {
            this.WriteBool(StringTable.nom(), ch4On, 3);
        }

        public string Label()
        {
            return this.ReadTag(StringTable.non(), 1).Value2;
        }

        public void Label(string name)
        {
            this.WriteText(StringTable.noo(), name, 3);
        }

        public bool Locked()
        {
            return this.ReadTag(StringTable.nop(), 1).Flag;
        }

        public void Locked(bool ch4On)
        {
            this.WriteBool(StringTable.noq(), ch4On, 3);
        }

        public double Delay()
        {
            return this.ReadTag(StringTable.nor(), 1).Real;
        }

        public void Delay(double reflowSetPoint)
        {
            this.WriteDouble(StringTable.nos(), reflowSetPoint, 3);
        }

        public Extent Scale()
        {
            return Extent.Parse(this.ReadTag(StringTable.nou(), 1).Value2);
        }

        public void Scale(Extent mode)
        {
            this.WriteText(StringTable.nov(), mode.Format(), 3);
        }

        public double Drift()
        {
            return this.ReadTag(StringTable.now(), 3).Real;
        }

        public static string DefaultPort() => StringTable.noy();

        public static uint DefaultBaudRate() => 115200u;

        public static uint MaxBaudRate() => 1000000u;

        public static ArgumentList CreateDefaultSettings()
        {
            ArgumentList result = new ArgumentList();
            result.Add(DefaultPort());
            result.Add(DefaultBaudRate());
            result.Add(ConnectionOptions.Unspecified);
            result.Add(AccessFlags.Write);
            return result;
        }

        public static ConnectionOptions DefaultFrame() => new ConnectionOptions(0, 1, 0, 0);

        public static OutputMode DefaultParity() => OutputMode.Standard;

        public Instrument Connection2() => this.instrument;

        public void ApplyConfiguration()
        {
            base.Start();
            ConnectionOptions options;
            options = SerialDevice.DefaultFrame();
            options.SetSubAddress(this.Address().GetBytes()[3]);
            this.Connection2().Address(options);
            this.Connection2().Start();
        }

        public static DeviceCollection<SerialDevice> CreateDevices(IContainer container, ConnectionOptions ext, bool checkApplication = false, bool doPing125k = false)
        {
            ArgumentList args = new ArgumentList();
            args.Add(SerialDevice.DefaultPort());
            args.Add(SerialDevice.DefaultBaudRate());
            args.Add(ext);
            args.Add(AccessFlags.Write);
            args.Add(checkApplication);
            List<DeviceDescriptor> list = DeviceDescriptor.FindAll(args);
            DeviceCollection<SerialDevice> devices = new DeviceCollection<SerialDevice>();
            foreach (DeviceDescriptor descriptor in list)
            {
                SerialDevice device = new SerialDevice(container, descriptor.GetServerName(), args.GetTimeout());
                devices.Add(device);
                device.Address(args.Address);
            }
            bool ping = doPing125k;
            if (ping)
            {
                foreach (SerialDevice device in devices)
                {
                    device.ApplyConfiguration();
                }
            }
            else
            {
                devices.StartAll();
            }
            devices.Complete();
            return devices;
        }

        public static DeviceCollection<SerialDevice> CreateDevices(IContainer container, bool checkApplication = false, bool doPing125k = false)
        {
            return SerialDevice.CreateDevices(container, ConnectionOptions.Default, checkApplication, doPing125k);
        }

        public static Version MinFirmwareVersion() => new Version(StringTable.nox());

        public bool HasNewFirmware()
        {
            bool result;
            Version version = new Version(this.Identity().GetSecondaryText());
            Version minimum = SerialDevice.MinFirmwareVersion();
            result = (version >= minimum);
            return result;
        }
    }
}

namespace Allocation
{
    internal static class ModuleVersionHelper
    {
        internal const string Version = "6.03.041";
        internal static string GetModuleVersion()
        {
            string[] array = StringTable.GetString72().Split('.');
            string text = array[0] + StringTable.GetString73() + array[1];
            return text;
        }
    }
    public class RowFactory
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly DeviceComponent context;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string code;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string label;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string unit;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string note;

        internal RowFactory(DeviceComponent wrapper)
        {
            this.context = wrapper;
        }

        public DeviceComponent Context() => this.context;

        public string Code() => this.code;

        internal void Code(string value) => this.code = value;

        public string Label() => this.label;

        internal void Label(string value) => this.label = value;

        public string Unit() => this.unit;

        internal void Unit(string value) => this.unit = value;

        public string Note() => this.note;

        internal void Note(string value) => this.note = value;

        public string BuildKey() => StringTable.CachedText1125() + this.Context().Settings().Code() + StringTable.GetString769() + this.Context().ConnectionName();

        public MeasurementGroup BuildRow()
        {
            Setting codeSetting = new Setting(StringTable.GetString624(), this.Code(), ReportFlags.None);
            Setting labelSetting = new Setting(StringTable.GetString481(), this.Label(), ReportFlags.None);
            Setting unitSetting = new Setting(StringTable.CachedText1126(), this.Unit(), ReportFlags.None);
            Setting noteSetting = new Setting(StringTable.GetString772(), this.Note(), ReportFlags.None);
            string key = this.BuildKey();
            Setting[] array = new Setting[5];
            array[0] = codeSetting;
            array[1] = labelSetting;
            array[2] = unitSetting;
            array[3] = noteSetting;
            array[4] = new Setting(StringTable.CachedText1127(), this.Context().ConnectionName(), ReportFlags.None);
            return new MeasurementGroup(key, array);
        }
    }
}
