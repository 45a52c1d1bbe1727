/*
 * Holds one set of serial link, range and channel settings and moves it between three forms: an
 * XML document, a device's store, and another instance. LoadXml and ToXml use the same element
 * names, so a saved document reads back. LoadFromStore and SaveToStore mirror each other through
 * paired device calls. IsValid combines the per-field checks, and CopyFrom with SameAs let a
 * caller edit a copy and detect changes against the original.
 */
using System;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Globalization;
using App.Strings;
using App.Editor;
using App.Controls;
using Allocation;
using Instruments;

namespace App.Interop {
    public class SerialSettings {

        public uint BaudRate;

        public byte SlaveAddress;

        public bool ReportEnabled;

        public double Offset;

        public double Span;

        public bool LogEnabled;

        public bool IsValidAddress(byte address) {
            // The bounds 1 and 247 are passed to MathUtil.IsInRange; whether they are inclusive
            // depends on that helper.
            return MathUtil.IsInRange(address, 1, 247);
        }

        public bool IsNonNegative(double value) {
            return 0 <= value;
        }

        public bool IsBelowLimit(double value) {
            // IsValid passes Span here, so Span must exceed Offset by more than 0.1: with Offset
            // 0, a Span of 100 passes since 0 < 99.9, but a Span of 0.05 fails.
            return Offset < value - 0.1;
        }

        public bool IsValidLabel(string label) {
            if (string.IsNullOrEmpty(label)) return false;
            // Null or empty labels fail; labels of up to 15 characters pass.
            return 15 >= label.Length;
        }

        public bool IsValidScale(double value) {
            return MathUtil.IsInRange(value, 0.01, 100);
        }

        public bool IsValid() {
            // Uses &= rather than && so every check runs even after one fails; the result is true
            // only if all five pass.
            bool result = true;
            result &= IsValidAddress(SlaveAddress);
            result &= IsNonNegative(Offset);
            result &= IsBelowLimit(Span);
            result &= IsValidLabel(PortConfig.Label);
            result &= IsValidScale(PortConfig.Level);
            return result;
        }

        public void LoadXml(XDocument document) {
            XElement root = document.Root;
            // Every element except the parity one must exist: Element returns null for a missing
            // one, and reading .Value then throws NullReferenceException, leaving the fields
            // assigned so far changed.
            XElement port = root.Element(StringTable.GetString0());
            XElement range = root.Element(StringTable.GetString1());
            XElement channel = root.Element(StringTable.GetString2());
            NumberFormatInfo format = NumberFormatInfo.InvariantInfo;
            // byte.Parse throws OverflowException for numbers above 255.
            SlaveAddress = byte.Parse(port.Element(StringTable.GetString3()).Value);
            BaudRate = uint.Parse(port.Element(StringTable.GetString4()).Value);
            FlowControl = ConnectionTypeExtensions.FromDisplayString(port.Element(StringTable.GetString5()).Value);
            // Parity is optional in the document: the device default is set first and is replaced
            // only when the element is present.
            Parity = SerialDevice.DefaultParity();
            XElement parity = port.Element(StringTable.GetString6());
            if (parity != null) Parity = ModeExtensions.ParseMode(parity.Value);
            ReportEnabled = BoolFormatter.Parse(port.Element(StringTable.GetString7()).Value);
            // Offset and Span are parsed with the invariant culture, so the decimal separator in
            // the file does not depend on the user's locale.
            Offset = double.Parse(range.Element(StringTable.GetString8()).Value, format);
            Span = double.Parse(range.Element(StringTable.GetString9()).Value, format);
            ChannelSettingsText.ParseSettings(PortConfig, channel.Element(StringTable.GetString10()).Value);
            LogEnabled = BoolFormatter.Parse(channel.Element(StringTable.GetString11()).Value);
        }

        public XDocument ToXml() {
            // The parity element is always written, even though LoadXml accepts its absence;
            // Offset and Span share one table format pattern.
            XDocument result = new XDocument(
                new XElement(StringTable.GetString12(),
                    new XElement(StringTable.GetString0(),
                        new XElement(StringTable.GetString3(), SlaveAddress.ToString()),
                        new XElement(StringTable.GetString4(), BaudRate.ToString()),
                        new XElement(StringTable.GetString5(), ConnectionTypeExtensions.ToDisplayString(FlowControl)),
                        new XElement(StringTable.GetString6(), ModeExtensions.ToText(Parity)),
                        new XElement(StringTable.GetString7(), BoolFormatter.Format(ReportEnabled))
                    ),
                    new XElement(StringTable.GetString1(),
                        new XElement(StringTable.GetString8(), NumberFormatter2.Format(Offset, StringTable.GetString13())),
                        new XElement(StringTable.GetString9(), NumberFormatter2.Format(Span, StringTable.GetString13()))
                    ),
                    new XElement(StringTable.GetString2(),
                        new XElement(StringTable.GetString10(), ChannelSettingsText.FormatSettings(PortConfig)),
                        new XElement(StringTable.GetString11(), BoolFormatter.Format(LogEnabled))
                    )
                )
            );
            return result;
        }

        public ChannelSettings PortConfig { get; set; }

        public ExportMode FlowControl { get; set; }

        public OutputMode Parity { get; set; }

        /// <summary>
        /// The list is built anew on each access, so a caller that changes it does not change the
        /// set others see.
        /// </summary>
        public static List<uint> SupportedBaudRates => new List<uint>{
            9600,
            19200,
            38400,
            57600,
            115200
        };

        public SerialSettings() {
            // Address 10, Offset 0 and Span 100 pass the address, non-negative and margin checks
            // in IsValid, and 115200 is one of SupportedBaudRates.
            PortConfig = new ChannelSettings(DisplayMode.Standard, StringTable.GetString14(), 1, true);
            FlowControl = ExportMode.Default;
            Parity = OutputMode.Default;
            BaudRate = 115200;
            SlaveAddress = 10;
            ReportEnabled = false;
            Offset = 0;
            Span = 100;
            LogEnabled = false;
        }

        public void LoadFromStore(SerialDevice device) {
            // The fields are passed straight as out arguments, which works only because they are
            // fields; properties such as FlowControl go through locals and are converted
            // afterwards.
            device.ReadHeader(out string flowText, out string parityText, out SlaveAddress, out BaudRate, out ReportEnabled);
            FlowControl = ConnectionTypeExtensions.FromDisplayString(flowText);
            Parity = ModeExtensions.ParseMode(parityText);
            device.ReadLimits(out Offset, out Span);
            LogEnabled = device.Enabled2();
            string label = device.Label();
            // The label text is parsed into the existing PortConfig object rather than replacing
            // it.
            ChannelSettingsText.ParseSettings(PortConfig, label);
        }

        public void SaveToStore(SerialDevice device) {
            string flowText = ConnectionTypeExtensions.ToDisplayString(FlowControl);
            string parityText = ModeExtensions.ToText(Parity);
            device.WriteHeader(flowText, parityText, SlaveAddress, BaudRate, ReportEnabled);
            device.SetLimits(Offset, Span);
            device.Enabled3(LogEnabled);
            device.Label(ChannelSettingsText.FormatSettings(PortConfig));
            // Trigger comes after every write, and the writes follow the same order of groups that
            // LoadFromStore reads.
            device.Trigger();
        }

        public void CopyFrom(SerialSettings other) {
            FlowControl = other.FlowControl;
            Parity = other.Parity;
            ReportEnabled = other.ReportEnabled;
            SlaveAddress = other.SlaveAddress;
            BaudRate = other.BaudRate;
            Offset = other.Offset;
            Span = other.Span;
            LogEnabled = other.LogEnabled;
            // PortConfig's members are copied one by one, so this instance keeps its own
            // ChannelSettings object and later edits to either do not leak into the other.
            PortConfig.Mode = other.PortConfig.Mode;
            PortConfig.Label = other.PortConfig.Label;
            PortConfig.Level = other.PortConfig.Level;
            PortConfig.Enabled = other.PortConfig.Enabled;
        }

        public bool SameAs(SerialSettings other) {
            // Doubles are compared exactly, so an Offset that differs only by rounding counts as a
            // change.
            if (FlowControl != other.FlowControl) return false;
            if (Parity != other.Parity) return false;
            if (ReportEnabled != other.ReportEnabled) return false;
            if (SlaveAddress != other.SlaveAddress) return false;
            if (BaudRate != other.BaudRate) return false;
            if (Offset != other.Offset) return false;
            if (Span != other.Span) return false;
            if (LogEnabled != other.LogEnabled) return false;
            if (!PortConfig.IsSameAs(other.PortConfig)) return false;
            return true;
        }

    }
}
