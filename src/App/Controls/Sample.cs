/*
 * Each Sample ties a name and an index to a LoadoutManager and an Instrument, and keeps two
 * separate states. Selection lives on the Sample itself, while the checked state is read from and
 * written to the group's Flags at that index. Description assembles display text from the
 * instrument and its channel. PlotSettings holds seven doubles. It round-trips them through XML
 * and can load them from, or save them to, a text document kept in a tag of the group's Variables.
 */
using System;
using System.Globalization;
using System.Xml.Linq;

using App.Interop;
using App.Shell;
using App.Strings;
using Allocation;

namespace App.Controls {
    public class Sample {
        private readonly string name;
        private readonly int index;
        private readonly LoadoutManager group;
        private readonly Instrument item;

        public string Name => name;
        public int Index => index;
        public LoadoutManager Group => group;
        public Instrument Item => item;
        /// <summary>
        /// Selection is held only in this object and starts false, so it is not shared with other
        /// Samples or with the group.
        /// </summary>
        public bool IsSelected { get; private set; }

        public static string DefaultLabel => StringTable.GetString636();

        public Sample(string name, int index, LoadoutManager group, Instrument item) {
            this.name = name;
            this.index = index;
            this.group = group;
            this.item = item;
            IsSelected = false;
        }

        public void Select() {
            IsSelected = true;
        }

        public void Deselect() {
            IsSelected = false;
        }

        /// <summary>
        /// Checked state lives in Group.Flags rather than in this object, so any two Samples built
        /// with the same group and index see and change the same flag.
        /// </summary>
        public bool IsChecked => Group.Flags[Index];

        public void SetChecked(bool value) {
            Group.Flags[Index] = value;
        }

        public void Check() {
            SetChecked(true);
        }

        public void Uncheck() {
            SetChecked(false);
        }

        /// <summary>
        /// Chooses between two table strings purely on IsChecked, so it changes as soon as
        /// SetChecked, Check or Uncheck runs.
        /// </summary>
        public string CheckLabel => IsChecked ? StringTable.GetString638() : StringTable.GetString637();

        public string Description {
            get {
                // With no instrument, the text is just the name plus a fixed table suffix, and no
                // instrument or channel members are touched.
                if (Item == null) return Name + StringTable.GetString639();
                string format = StringTable.GetString640();
                string folder = Item.Identity().ProductName();
                string display = Item.PortName;
                string caption = Item.Identity().SerialNumber();
                string channelFolder = Item.GetChannel().Identity().ProductName();
                string channelDisplay = Item.GetChannel().PortName;
                // The format receives six arguments in this order: Name, instrument product name,
                // instrument port name, channel product name, channel port name and instrument
                // serial number; the format string decides which of them appear.
                return string.Format(format, Name, folder, display, channelFolder, channelDisplay, caption);
            }
        }

        /// <summary>
        /// Only the name and the group's port name are written, so index, instrument, selection and
        /// checked state are not part of this XML.
        /// </summary>
        public XElement ToXml() {
            XElement ret = new XElement(StringTable.GetString641(),
                new XAttribute(StringTable.GetString642(), Name),
                new XAttribute(StringTable.GetString643(), Group.PortName));
            return ret;
        }
    }

    public class PlotSettings {
        private double leftMargin;
        private double topMargin;
        private double rightMargin;
        private double bottomMargin;
        private double xScale;
        private double yScale;
        private double rotation;

        public const double DefaultWidth = 400d;
        public const double DefaultHeight = 300d;

        /// <summary>
        /// Each child is found by name and parsed with the invariant culture, so a value such as
        /// 1.5 reads the same under any locale. A missing child makes Element return null and the
        /// read fails at that point, leaving setters that already ran with their new values.
        /// </summary>
        public void LoadFromXml(XElement element) {
            NumberFormatInfo nfi = NumberFormatInfo.InvariantInfo;
            SetLeftMargin(double.Parse(element.Element(StringTable.GetString644()).Value, nfi));
            SetTopMargin(double.Parse(element.Element(StringTable.GetString645()).Value, nfi));
            SetRightMargin(double.Parse(element.Element(StringTable.GetString646()).Value, nfi));
            SetBottomMargin(double.Parse(element.Element(StringTable.GetString647()).Value, nfi));
            SetXScale(double.Parse(element.Element(StringTable.GetString648()).Value, nfi));
            SetYScale(double.Parse(element.Element(StringTable.GetString649()).Value, nfi));
            SetRotation(double.Parse(element.Element(StringTable.GetString650()).Value, nfi));
        }

        /// <summary>
        /// Uses the same seven child names as LoadFromXml, so the element produced here can be
        /// passed back to LoadFromXml or the second constructor.
        /// </summary>
        public XElement ToXElement() {
            XElement ret = new XElement(RootElementName,
                new XElement(StringTable.GetString644(), NumberFormatter2.Format(LeftMargin)),
                new XElement(StringTable.GetString645(), NumberFormatter2.Format(TopMargin)),
                new XElement(StringTable.GetString646(), NumberFormatter2.Format(RightMargin)),
                new XElement(StringTable.GetString647(), NumberFormatter2.Format(BottomMargin)),
                new XElement(StringTable.GetString648(), NumberFormatter2.Format(XScale)),
                new XElement(StringTable.GetString649(), NumberFormatter2.Format(YScale)),
                new XElement(StringTable.GetString650(), NumberFormatter2.Format(Rotation)));
            return ret;
        }

        public LoadoutManager Group { get; private set; }

        public double LeftMargin => leftMargin;
        public void SetLeftMargin(double value) => leftMargin = value;
        public double TopMargin => topMargin;
        public void SetTopMargin(double value) => topMargin = value;
        public double RightMargin => rightMargin;
        public void SetRightMargin(double value) => rightMargin = value;
        public double BottomMargin => bottomMargin;
        public void SetBottomMargin(double value) => bottomMargin = value;
        public double XScale => xScale;
        public void SetXScale(double value) => xScale = value;
        public double YScale => yScale;
        public void SetYScale(double value) => yScale = value;
        public double Rotation => rotation;
        public void SetRotation(double value) => rotation = value;

        public static string RootElementName => StringTable.GetString651();

        /// <summary>
        /// Only stores the group, so every margin, scale and rotation stays 0 until LoadFromXml or
        /// LoadFromStore runs.
        /// </summary>
        public PlotSettings(LoadoutManager group) {
            Group = group;
        }

        public PlotSettings(LoadoutManager group, XElement element) : this(group) {
            LoadFromXml(element);
        }

        /// <summary>
        /// Variables and then the tag are loaded before the text is read. The text is parsed as a
        /// whole XML document, and the child named RootElementName under its root supplies the
        /// values.
        /// </summary>
        public void LoadFromStore() {
            Group.Variables().Load();
            DataTag tag = Group.Variables()[StringTable.GetString652()];
            tag.Load();
            XDocument doc = XDocument.Parse(tag.GetTextValue());
            XElement element = doc.Root.Element(RootElementName);
            LoadFromXml(element);
        }

        /// <summary>
        /// Re-reads the stored document and swaps only the RootElementName child for a freshly
        /// built element, keeping every other part of the document. It then writes the whole text
        /// back and saves the tag. The child must already exist, because ReplaceWith is called on
        /// the result of Element.
        /// </summary>
        public void SaveToStore() {
            Group.Variables().Load();
            DataTag tag = Group.Variables()[StringTable.GetString652()];
            tag.Load();
            XDocument doc = XDocument.Parse(tag.GetTextValue());
            XElement element = ToXElement();
            XElement current = doc.Root.Element(RootElementName);
            current.ReplaceWith(element);
            tag.SetTextValue(doc.ToString());
            tag.Save();
        }

        /// <summary>
        /// Both HasGroup and SetGroupVisible map directly onto the group's Locked property, with no
        /// state kept here.
        /// </summary>
        public bool HasGroup => Group.Locked;

        public void SetGroupVisible(bool value) {
            Group.Locked = value;
        }
    }
}
