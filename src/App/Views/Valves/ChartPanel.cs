/*
 * Drives an instrument that owns three child instruments on the same connection, each addressed by
 * its own ConnectionOptions layout, and turns cached readings into MeasurementGroup results.
 * Readings from the first child are shifted by Offset and multiplied by Scale, values that come
 * from the nested LayoutState geometry once ApplyGeometry has run. LayoutState also saves and
 * loads its label and geometry as XML in a repository record keyed by the instrument's name.
 * CreateAll opens, connects and verifies every device it creates, then keeps only those whose kind
 * equals ExpectedName.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using Allocation;
using App.Controls;
using App.Editor;
using App.Shell;
using App.Strings;
using Configuration;

namespace App.Views.Valves
{
    [ToolboxItem(false)]
    public class ChartPanel : Instrument
    {
        #region 内部变量
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly Instrument firstPanel;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly Channel secondPanel;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly Instrument thirdPanel;

        /// <summary>参数包</summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly LayoutState state;

        /// <summary>
        /// Defaults used by the chart builders until ApplyGeometry replaces them with the
        /// geometry's MinX and Height/Width.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double offset = 0.000;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double scale = 0.378;
        #endregion

        #region 公共函数
        public ChartPanel()
        {
            // Only the state is created here; the three child fields stay null, so members that
            // reach a child panel throw.
            state = new LayoutState(this);
        }

        /// <summary>生成器</summary>
        /// <param name="component">对象</param>
        /// <param name="port">端口</param>
        public ChartPanel(System.ComponentModel.IContainer component, string ident, UInt32 port) : base(component, ident, port)
        {
            state = new LayoutState(this);
            // All three children share the parent's container and Connection; the first uses
            // DoubleLayout (2,0,0,0), while the second and third use MixedLayout and
            // TertiaryLayout, which both pass (1,1,0,0).
            firstPanel = new Instrument(component, Connection);
            FirstPanel().Address(DoubleLayout());
            secondPanel = new Channel(component, Connection);
            SecondPanel().Address(MixedLayout());
            thirdPanel = new Instrument(component, Connection);
            ThirdPanel().Address(TertiaryLayout());
        }

        /// <summary>生成器</summary>
        /// <param name="component">对象</param>
        public ChartPanel(System.ComponentModel.IContainer component, DeviceDescriptor para) : base(component, para)
        {
            state = new LayoutState(this);
            // Same wiring as the port constructor, but the children are created from the
            // descriptor instead of Connection.
            firstPanel = new Instrument(component, para);
            FirstPanel().Address(DoubleLayout());
            secondPanel = new Channel(component, para);
            SecondPanel().Address(MixedLayout());
            thirdPanel = new Instrument(component, para);
            ThirdPanel().Address(TertiaryLayout());
        }

        /// <summary>确认</summary>
        public override void VerifyName()
        {
            // Defaults are applied to this instrument and its first child before the child's kind
            // is read; a kind that differs from ActualName throws with the kind appended to the
            // message.
            ApplyDefaults();
            FirstPanel().ApplyDefaults();

            //符的type校验
            string id = FirstPanel().Identity().GetKind();
            if (ActualName() != id)
                throw new Exception(StringTable.MismatchMessage() + id);
        }

        public void RefreshPanels()
        {
            // Starts this instrument before its second child; RefreshSecondary does the same start
            // and then applies the third child's defaults.
            this.Start();
            SecondPanel().Start();
        }

        public void RefreshSecondary()
        {
            this.Start();
            ThirdPanel().ApplyDefaults();
        }

        public static DeviceCollection<ChartPanel> CreateAll(System.ComponentModel.IContainer component, ConnectionOptions para)
        {
            // Creation arguments, in order: resource name, default timeout, the layout options and
            // exclusive access.
            ArgumentList cpTags = new ArgumentList();
            cpTags.Add(Instrument.GetResourceName());
            cpTags.Add(Instrument.GetDefaultTimeout());
            cpTags.Add(para);
            cpTags.Add(AccessFlags.Exclusive);

            DeviceCollection<ChartPanel> cps = DeviceCollection<ChartPanel>.Create(component, cpTags);
            // Every created device is connected and verified before filtering, so devices of other
            // kinds are opened too; only kind ExpectedName is returned.
            cps.ConnectAll();
            cps.VerifyAll();

            DeviceCollection<ChartPanel> valves = new DeviceCollection<ChartPanel>();
            foreach (var valve in cps)
            {
                if (ExpectedName() == valve.Identity().GetKind())
                {
                    valves.Add(valve);
                }
            }
            return valves;
        }

        public static DeviceCollection<ChartPanel> CreateAll(System.ComponentModel.IContainer component)
        {
            // Uses DefaultLayout, which is SingleLayout (1,0,0,0).
            return CreateAll(component, DefaultLayout());
        }
        
        public MeasurementGroup BuildPrimaryChart()
        {
            // Indexing [0] needs at least one cached setting under each prefix. The ClampStepName
            // value is (cp1 - Offset) * Scale: with the defaults 0 and 0.378 a reading of 10 gives
            // 3.78, and after ApplyGeometry it equals State().ScaleValue(cp1).
            Setting cp1 = FirstPanel().Cache().ReadByPrefix().FilterByPrefix(StringTable.FirstZeroKey())[0];
            Setting cp2 = Cache().ReadByPrefix().FilterByPrefix(StringTable.SelfZeroKey())[0];
            double dzdiff = cp1.ValueAsDouble() - Offset();
            double dzm = dzdiff * Scale();
            double dzf = cp2.ValueAsDouble();

            MeasurementGroup cps = new MeasurementGroup(StringTable.GroupPrefix() + Identity().GetName());
            cps.AddOrReplace(new Setting(StringTable.ClampStepName(), dzm, StringTable.CachedText1182(), ReportFlags.None));
            cps.AddOrReplace(new Setting(StringTable.RotateStepName(), dzf, StringTable.GetString600(), ReportFlags.None));

            return cps;
        }

        public MeasurementGroup BuildFullChart()
        {
            Setting cp1 = FirstPanel().Cache().ReadByPrefix().FilterByPrefix(StringTable.FirstZeroKey())[0];
            Setting cp2 = Cache().ReadByPrefix().FilterByPrefix(StringTable.SelfZeroKey())[0];
            double dzdiff = cp1.ValueAsDouble() - Offset();
            double dzm = dzdiff * Scale();
            double dzf = cp2.ValueAsDouble();

            MeasurementGroup cps = new MeasurementGroup(StringTable.GroupPrefix() + Identity().GetName());
            // Unlike BuildPrimaryChart, also reports the unscaled first-child reading ahead of the
            // same two derived settings.
            cps.AddOrReplace(new Setting(StringTable.RetractStepName(), cp1.ValueAsDouble(), StringTable.GetString582(), ReportFlags.None));
            cps.AddOrReplace(new Setting(StringTable.ClampStepName(), dzm, StringTable.CachedText1182(), ReportFlags.None));
            cps.AddOrReplace(new Setting(StringTable.RotateStepName(), dzf, StringTable.GetString600(), ReportFlags.None));

            return cps;
        }

        public MeasurementGroup GetSecondaryRows()
        {
            return SecondPanel().Cache().ReadByPrefix();
        }

        public MeasurementGroup GetTertiaryRows()
        {
            return ThirdPanel().Cache().ReadByPrefix();
        }
        #endregion

        #region 公共属性
        [SpecialName]
        public static ConnectionOptions DefaultLayout() => SingleLayout();

        [SpecialName]
        public static ConnectionOptions SingleLayout() => new ConnectionOptions(1, 0, 0, 0);

        [SpecialName]
        public static ConnectionOptions DoubleLayout() => new ConnectionOptions(2, 0, 0, 0);

        [SpecialName]
        public static ConnectionOptions MixedLayout() => new ConnectionOptions(1, 1, 0, 0);

        [SpecialName]
        public static ConnectionOptions TertiaryLayout() => new ConnectionOptions(1, 1, 0, 0);

        [SpecialName]
        public static string ExpectedName() => StringTable.ExpectedKindName();

        [SpecialName]
        public static string ActualName() => StringTable.ActualKindName();

        [SpecialName]
        public Instrument FirstPanel() => firstPanel;

        [SpecialName]
        public Channel SecondPanel() => secondPanel;

        [SpecialName]
        public Instrument ThirdPanel() => thirdPanel;

        [SpecialName]
        public LayoutState State() => state;

        /// <summary>参数包</summary>
        [SpecialName]
        public double Offset() => offset;

        /// <summary>参数包</summary>
        [SpecialName]
        public void SetOffset(double value) => offset = value;

        /// <summary>参数包</summary>
        [SpecialName]
        public double Scale() => scale;

        /// <summary>参数包</summary>
        [SpecialName]
        public void SetScale(double value) => scale = value;
        #endregion

        #region 参数包
        /// <summary>参数包</summary>
        public class LayoutState
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private Extent geometry;

            private readonly ChartPanel owner;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private string label = StringTable.DefaultLabel();

            /// <summary>生成器</summary>
            public LayoutState(ChartPanel parent)
            {
                owner = parent;

                // Every owner starts from this fixed Extent until LoadGeometry or LoadFromServer
                // replaces it; ApplyGeometry must run afterwards for the owner's Offset and Scale
                // to follow.
                Geometry(new Extent(0.4, 79.3, 0.000, 30.2));
            }

            [SpecialName]
            public Extent Geometry() => geometry;

            [SpecialName]
            private void Geometry(Extent value) => geometry = value;

            [SpecialName]
            public string Label() => label;

            [SpecialName]
            public void SetLabel(string value) => label = value;

            /// <summary>参数设置</summary>
            public void LoadGeometry(string convey)
            {
                Geometry(Extent.Parse(convey));
            }

            /// <summary>参数补偿</summary>
            public void ApplyGeometry()
            {
                // Offset becomes MinX and Scale becomes Height / Width, so a zero Width gives an
                // infinite or NaN scale.
                double hold = Geometry().MinX;
                double yz = Geometry().Height / Geometry().Width;
                owner.SetOffset(hold);
                owner.SetScale(yz);
            }

            /// <summary>参数补偿</summary>
            /// <param name="width">跨距</param>
            public double ScaleValue(double width)
            {
                double hold = Geometry().MinX;
                double yz = Geometry().Height / Geometry().Width;
                // Same transform as the chart builders but nothing is stored on the owner; e.g.
                // MinX 2, Height 3, Width 6 and input 10 give (10 - 2) * 0.5 = 4.
                double diff = (width - hold) * yz;
                return diff;
            }

            /// <summary>数据库操作函数</summary>
            public void LoadFromServer()
            {
                RecordQuery query = ServiceLocator.Repository.GetRecordQuery();
                string filter = owner.Identity().GetName();

                string suffix = StringTable.RecordSuffix();//后缀名

                // Looks up records by the owner's name with the same suffix SaveToServer writes
                // into Location, and uses only the first result.
                IReadOnlyList<EventDetails> cps = query.Find(filter, null, null, null, null, null, suffix, null, null, false);//读数据

                // Without a record the label and geometry keep their current values and the caller
                // gets an exception naming the instrument.
                if (cps.Count == 0)
                    throw new Exception(StringTable.MissingRecordMessage() + filter);

                // Remarks must be XML with the label and geometry elements under the root; a
                // missing element makes .Value throw NullReferenceException.
                System.Xml.Linq.XDocument xdc = System.Xml.Linq.XDocument.Parse(cps[0].Remarks);

                System.Xml.Linq.XElement parse = xdc.Root;
                SetLabel(parse.Element(StringTable.GetString656()).Value);

                string value = parse.Element(StringTable.GeometryElementName()).Value;
                LoadGeometry(value);
            }

            /// <summary>数据库操作函数</summary>
            public void SaveToServer()
            {
                RecordQuery query = ServiceLocator.Repository.GetRecordQuery();

                EventDetails edata = new EventDetails();
                edata.EventName = owner.Identity().GetName();
                edata.EventSource = StringTable.RecordSourceName();
                edata.Category = StringTable.RecordCategoryName();
                edata.Severity = LicenseClient.Domain;
                edata.Location = StringTable.RecordSuffix();//后缀名

                // The document carries what LoadFromServer reads back, the label and the geometry
                // text from Format, plus the owner's name; Extent.Parse must accept Format's
                // output for a save to load again.
                System.Xml.Linq.XDocument jsondata = new System.Xml.Linq.XDocument(
                    new System.Xml.Linq.XElement(StringTable.GetString12(),
                        new System.Xml.Linq.XElement(StringTable.GetString656(), Label()),
                        new System.Xml.Linq.XElement(StringTable.GetString657(), owner.Identity().GetName()),
                        new System.Xml.Linq.XElement(StringTable.GeometryElementName(), Geometry().Format())
                    )
                );

                edata.Remarks = jsondata.ToString();
                // LoadFromServer later reads whichever matching record the query returns first.
                query.Add(edata);//写数据
            }
            #endregion
        }
    }
}
