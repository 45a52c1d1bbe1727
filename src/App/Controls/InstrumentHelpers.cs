/*
 * Static helpers sit on top of the shell's Instrument and Channel controllers, with their text
 * keys, commands and labels drawn from App.Strings.StringTable. Extension methods send single
 * commands, read and write range extents, lazily attach a MergingRowCollection cache to a device,
 * and fetch named data tags whose text is parsed as XML. The XML getters feed ToXmlDocument and
 * ToXmlFragment, which assemble those tag roots into one tree after loading the channel's
 * variables. ReadConfiguration turns the main tag's XML into a MeasurementGroup of typed settings,
 * and ValueHelpers combine a cached measurement with the range settings to move one corner of the
 * range.
 */
using System.Linq;
using App.Controls;
using Allocation;
using Configuration;
using Instruments;
namespace App.Controls
{
    static class VersionInfo
    {
        internal const string Version = "6.03.041";
        /// <summary>
        /// Splits the table string on '.' and rejoins its first two pieces with a second table
        /// string between them, so a string shaped x.y.z yields x, the separator, then y. The
        /// string needs at least one '.', otherwise parts[1] throws IndexOutOfRangeException.
        /// </summary>
        internal static string MajorMinorVersion()
        {
            var parts = App.Strings.StringTable.GetString72().Split('.');
            var result = parts[0] + App.Strings.StringTable.GetString73() + parts[1];
            return result;
        }
    }
    public static class IdentifierBuilder
    {
        public static string JoinedIdentifier()
        {
            // Joins only the first three segments, with the same table string between each pair;
            // the fourth to seventh segments are not part of this identifier.
            string identifier = FirstSegment() + App.Strings.StringTable.GetString518() + SecondSegment() + App.Strings.StringTable.GetString518() + ThirdSegment();
            return identifier;
        }

        /// <summary>
        /// Each segment is a fixed table string, fetched again on every call.
        /// </summary>
        public static string FirstSegment() => App.Strings.StringTable.GetString519();
        public static string SecondSegment() => App.Strings.StringTable.GetString520();
        public static string ThirdSegment() => App.Strings.StringTable.GetString521();
        public static string FourthSegment() => App.Strings.StringTable.GetString522();
        public static string FifthSegment() => App.Strings.StringTable.GetString523();
        public static string SixthSegment() => App.Strings.StringTable.GetString524();
        public static string SeventhSegment() => App.Strings.StringTable.GetString525();
    }
    public static class ChannelCommands
    {
        /// <summary>
        /// Writes the table command through the channel's Sources with argument 1;
        /// InstrumentExtensions.ResetInstrument writes the same command string to an instrument.
        /// </summary>
        public static void ClearErrors(this App.Shell.Channel channel)
        {
            channel.Sources().WriteCommand(App.Strings.StringTable.GetString526(), 1);
        }
    }
    public static class ChannelCacheExtensions
    {
        /// <summary>
        /// Lazy creation: the first call stores a new MergingRowCollection in the channel's
        /// Subscribers under a fixed key, and later calls return that same object. The cast throws
        /// InvalidCastException if something else was stored under the key. GetInstrumentCache uses
        /// the same key on an instrument.
        /// </summary>
        public static MergingRowCollection GetChannelCache(this App.Shell.Channel channel)
        {
            var key = App.Strings.StringTable.GetString527();
            if (channel.Subscribers().Lookup(key) == null)
                channel.Subscribers().Store(key, new MergingRowCollection());
            return (MergingRowCollection)channel.Subscribers().Lookup(key);
        }
    }
    public static class TraceExtensions
    {
        /// <summary>
        /// Both trace getters index the channel's Variables by a fixed key without loading the tag;
        /// FileExport.GetTraceOneXml and GetTraceTwoXml load and parse what they return.
        /// </summary>
        public static DataTag GetTraceOne(this App.Shell.Channel channel)
        {
            return channel.Variables()[App.Strings.StringTable.GetString528()];
        }

        public static DataTag GetTraceTwo(this App.Shell.Channel channel)
        {
            return channel.Variables()[App.Strings.StringTable.GetString529()];
        }
    }
    public static class ModeTable
    {
        /// <summary>
        /// Each call builds a fresh ModeEntry from three table strings, passed in key, label, tag
        /// order.
        /// </summary>
        public static ModeEntry FirstMode() => new ModeEntry(App.Strings.StringTable.GetString530(), App.Strings.StringTable.GetString531(), App.Strings.StringTable.GetString532());
        public static ModeEntry SecondMode() => new ModeEntry(App.Strings.StringTable.GetString533(), App.Strings.StringTable.GetString534(), App.Strings.StringTable.GetString535());
        public static ModeEntry ThirdMode() => new ModeEntry(App.Strings.StringTable.GetString536(), App.Strings.StringTable.GetString537(), App.Strings.StringTable.GetString538());
        /// <summary>
        /// Compares the argument with each entry's label in first, second, third order using
        /// ordinal string equality and returns the first match. If none matches, it throws
        /// ArgumentException whose message is a table prefix followed by the label. A null label
        /// matches only an entry whose label is null.
        /// </summary>
        public static ModeEntry FindByValue(string label)
        {
            if (FirstMode().GetLabel() == label)
                return FirstMode();
            else if (SecondMode().GetLabel() == label)
                return SecondMode();
            else if (ThirdMode().GetLabel() == label)
                return ThirdMode();
            else
                throw new System.ArgumentException(App.Strings.StringTable.GetString539() + label);
        }

        /// <summary>
        /// Same search as FindByValue but on the key, with the same message prefix for an unknown
        /// key.
        /// </summary>
        public static ModeEntry FindByKey(string key)
        {
            if (FirstMode().GetKey() == key)
                return FirstMode();
            else if (SecondMode().GetKey() == key)
                return SecondMode();
            else if (ThirdMode().GetKey() == key)
                return ThirdMode();
            else
                throw new System.ArgumentException(App.Strings.StringTable.GetString539() + key);
        }

        /// <summary>
        /// Immutable value holding three strings; default(ModeEntry) has all three null.
        /// </summary>
        public struct ModeEntry
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private readonly string key;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private readonly string label;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private readonly string tag;
            public ModeEntry(string key, string label, string tag)
            {
                this.key = key;
                this.label = label;
                this.tag = tag;
            }

            public string GetKey() => key;
            public string GetLabel() => label;
            public string GetTag() => tag;
        }
    }
    public static class FileExport
    {
        /// <summary>
        /// Bundles the source files into a file named by name inside the data directory;
        /// Path.Combine returns name alone if name is rooted.
        /// </summary>
        public static void WriteFile(string name, params string[] srcfiles)
        {
            var path = System.IO.Path.Combine(GetDataDirectory(), name);
            FileBundler.Bundle(path, srcfiles);
        }

        /// <summary>
        /// Names the output by the first five characters of name, so "sample01" becomes "sampl"; a
        /// name shorter than five characters makes Substring throw ArgumentOutOfRangeException.
        /// </summary>
        public static void WriteFileByPrefix5(string name, params string[] srcfiles)
        {
            var prefix = name.Substring(0, 5);
            var path = System.IO.Path.Combine(GetDataDirectory(), prefix);
            FileBundler.Bundle(path, srcfiles);
        }

        /// <summary>
        /// As WriteFileByPrefix5 with seven characters: "sample01" becomes "sample0", and a name
        /// shorter than seven throws.
        /// </summary>
        public static void WriteFileByPrefix7(string name, params string[] srcfiles)
        {
            var prefix = name.Substring(0, 7);
            var path = System.IO.Path.Combine(GetDataDirectory(), prefix);
            FileBundler.Bundle(path, srcfiles);
        }

        /// <summary>
        /// Filters the group with a fixed table key and the flag true, then requires exactly one
        /// match. An empty result throws one message and two or more matches throw another, so the
        /// returned item is the sole match.
        /// </summary>
        public static Settings.SettingItem GetSingleResource(Settings.SettingsGroup group)
        {
            Settings.SettingsGroup matches = group.Filter(App.Strings.StringTable.GetString540(), true);
            if (!matches.Any())
                throw new System.Exception(App.Strings.StringTable.GetString541());
            if (!(1 == matches.Count()))
                throw new System.Exception(App.Strings.StringTable.GetString542());
            return matches.First();
        }

        /// <summary>
        /// The data directory is a table string; WriteFile and its prefix variants combine it with
        /// the output name.
        /// </summary>
        public static string GetDataDirectory() => App.Strings.StringTable.GetString543();
        /// <summary>
        /// Loads the channel's variables before any tag getter runs. It then builds one root
        /// holding an identifier element followed by the config, main, trace one, trace two and
        /// status roots, in that order. Any tag whose text is not well-formed XML makes the whole
        /// call throw.
        /// </summary>
        public static System.Xml.Linq.XDocument ToXmlDocument(this App.Shell.Channel channel)
        {
            channel.Variables().Load();
            var document = new System.Xml.Linq.XDocument();
            document.Add(new System.Xml.Linq.XElement(App.Strings.StringTable.GetString12(), new System.Xml.Linq.XElement(App.Strings.StringTable.GetString544(), channel.Identity().GetIdentifier()), GetConfigXml(channel), GetMainXml(channel), GetTraceOneXml(channel), GetTraceTwoXml(channel), GetStatusXml(channel)));
            return document;
        }

        /// <summary>
        /// Unlike ToXmlDocument, it returns a bare element, uses the identity's own ToXml instead
        /// of an identifier element, and leaves out the config root.
        /// </summary>
        public static System.Xml.Linq.XElement ToXmlFragment(this App.Shell.Channel channel)
        {
            channel.Variables().Load();
            var element = new System.Xml.Linq.XElement(App.Strings.StringTable.GetString545(), channel.Identity().ToXml(), GetMainXml(channel), GetTraceOneXml(channel), GetTraceTwoXml(channel), GetStatusXml(channel));
            return element;
        }

        /// <summary>
        /// Each XML getter loads its tag, parses the tag's text as a whole document and returns the
        /// root element, so the text must hold exactly one root; malformed text throws
        /// XmlException.
        /// </summary>
        public static System.Xml.Linq.XElement GetMainXml(this App.Shell.Channel channel)
        {
            DataTag tag = channel.Variables().GetMainTag();
            tag.Load();
            return System.Xml.Linq.XDocument.Parse(tag.GetTextValue()).Root;
        }

        public static System.Xml.Linq.XElement GetStatusXml(this App.Shell.Channel channel)
        {
            DataTag tag = channel.Variables().GetStatusTag();
            tag.Load();
            return System.Xml.Linq.XDocument.Parse(tag.GetTextValue()).Root;
        }

        /// <summary>
        /// The config root is used only by ToXmlDocument.
        /// </summary>
        public static System.Xml.Linq.XElement GetConfigXml(this App.Shell.Channel channel)
        {
            DataTag tag = channel.Variables().GetConfigTag();
            tag.Load();
            return System.Xml.Linq.XDocument.Parse(tag.GetTextValue()).Root;
        }

        public static System.Xml.Linq.XElement GetTraceOneXml(this App.Shell.Channel channel)
        {
            DataTag tag = TraceExtensions.GetTraceOne(channel);
            tag.Load();
            return System.Xml.Linq.XDocument.Parse(tag.GetTextValue()).Root;
        }

        public static System.Xml.Linq.XElement GetTraceTwoXml(this App.Shell.Channel channel)
        {
            DataTag tag = TraceExtensions.GetTraceTwo(channel);
            tag.Load();
            return System.Xml.Linq.XDocument.Parse(tag.GetTextValue()).Root;
        }
    }
    public static class ValueHelpers
    {
        /// <summary>
        /// Reads the current range state and writes it back unchanged through SetRange, calling
        /// Stop afterwards only when stop is true.
        /// </summary>
        public static void ReapplyState(App.Shell.Instrument instrument, bool stop)
        {
            var state = instrument.GetRangeState();
            instrument.SetRange(state);
            if (stop)
                instrument.Stop();
        }

        /// <summary>
        /// Narrows the cached measurements to one table prefix and requires exactly one match,
        /// otherwise it throws; the match's value is returned as a double.
        /// </summary>
        public static double ReadMeasuredValue(App.Shell.Instrument instrument)
        {
            string prefix = App.Strings.StringTable.GetString546();
            MeasurementGroup matches = instrument.Cache().ReadByPrefix().FilterByPrefix(prefix);
            if (!(1 == matches.Count()))
                throw new System.Exception(App.Strings.StringTable.GetString547());
            return matches[0].ValueAsDouble();
        }

        /// <summary>
        /// Moves the minimum corner of the range: MinX takes the current measured value and MinY
        /// the requested value, so with measured 2.5 and value 10 the written range starts at (2.5,
        /// 10). Any exception from SetRange is swallowed and reported as false, and Stop is then
        /// skipped. Exceptions from reading the settings or the measured value are outside the try
        /// and still propagate.
        /// </summary>
        public static bool TrySetValue(App.Shell.Instrument instrument, double value, bool stop)
        {
            var range = instrument.GetRangeSettings();
            var measured = ReadMeasuredValue(instrument);
            range.MinX = measured;
            range.MinY = value;
            try
            {
                instrument.SetRange(range);
            } catch
            {
                return false;
            }

            if (stop)
                instrument.Stop();
            return true;
        }

        /// <summary>
        /// Mirror of TrySetValue for the maximum corner: MaxX gets the measured value and MaxY the
        /// requested one, with the same false-on-failure and stop rules.
        /// </summary>
        public static bool TrySetLimit(App.Shell.Instrument instrument, double value, bool stop)
        {
            var range = instrument.GetRangeSettings();
            var measured = ReadMeasuredValue(instrument);
            range.MaxX = measured;
            range.MaxY = value;
            try
            {
                instrument.SetRange(range);
            } catch
            {
                return false;
            }

            if (stop)
                instrument.Stop();
            return true;
        }
    }
    public static class InstrumentExtensions
    {
        /// <summary>
        /// Writes the same command string that ChannelCommands.ClearErrors writes to a channel,
        /// here through the instrument's Sources.
        /// </summary>
        public static void ResetInstrument(this App.Shell.Instrument instrument)
        {
            instrument.Sources().WriteCommand(App.Strings.StringTable.GetString526(), 1);
        }

        public static void StartIfStopped(this App.Shell.Instrument instrument)
        {
            if (App.Strings.StringTable.GetString548() == instrument.Sources().ReadLine(1))
                return;
            instrument.Start2();
        }

        /// <summary>
        /// Parses the Value2 text of a single tag read into an Extent.
        /// </summary>
        public static Extent ReadRangeValue(this App.Shell.Instrument instrument)
        {
            return Extent.Parse(instrument.ReadTag(App.Strings.StringTable.GetString549(), 1).Value2);
        }

        /// <summary>
        /// Writes the formatted extent under a table key, then calls ClearFlag after the write only
        /// when clear is true.
        /// </summary>
        public static void ApplySetpoint(this App.Shell.Instrument instrument, Extent range, bool clear = false)
        {
            instrument.WriteText(App.Strings.StringTable.GetString550(), range.Format(), 1);
            if (clear)
                ClearFlag(instrument);
        }

        /// <summary>
        /// The read result is discarded; issuing the read is the whole effect.
        /// </summary>
        public static void ClearFlag(this App.Shell.Instrument instrument)
        {
            instrument.ReadTag(App.Strings.StringTable.GetString551(), 1);
        }
    }
    public static class InstrumentCacheExtensions
    {
        /// <summary>
        /// Same create-once-then-return pattern and the same key as
        /// ChannelCacheExtensions.GetChannelCache, applied to the instrument's Subscribers.
        /// </summary>
        public static MergingRowCollection GetInstrumentCache(this App.Shell.Instrument instrument)
        {
            var key = App.Strings.StringTable.GetString527();
            if (instrument.Subscribers().Lookup(key) == null)
                instrument.Subscribers().Store(key, new MergingRowCollection());
            return (MergingRowCollection)instrument.Subscribers().Lookup(key);
        }
    }
    public static class ConfigurationExtensions
    {
        /// <summary>
        /// Both buffer getters index the instrument's Variables by fixed table keys and do not load
        /// the tag.
        /// </summary>
        public static DataTag GetFirstBuffer(this App.Shell.Instrument instrument)
        {
            return instrument.Variables()[App.Strings.StringTable.GetString552()];
        }

        public static DataTag GetSecondBuffer(this App.Shell.Instrument instrument)
        {
            return instrument.Variables()[App.Strings.StringTable.GetString553()];
        }

        /// <summary>
        /// Loads all variables only when the main tag is missing, but always reloads the main tag
        /// itself before parsing its text as XML. Nine child elements are read. The first is a
        /// double with invariant formatting, and the other eight are ints parsed with the current
        /// culture. A missing element throws NullReferenceException on .Value.
        /// </summary>
        public static MeasurementGroup ReadConfiguration(this App.Shell.Instrument instrument)
        {
            if (instrument.Variables().GetMainTag() == null)
                instrument.Variables().Load();
            DataTag tag = instrument.Variables().GetMainTag();
            tag.Load ();
            var format = System.Globalization.NumberFormatInfo.InvariantInfo;
            var root = System.Xml.Linq.XDocument.Parse(tag.GetTextValue()).Root;
            var valueA = double.Parse(root.Element(App.Strings.StringTable.GetString554()).Value, format);
            var valueB = int.Parse(root.Element(App.Strings.StringTable.GetString555()).Value);
            var valueC = int.Parse(root.Element(App.Strings.StringTable.GetString556()).Value);
            var valueD = int.Parse(root.Element(App.Strings.StringTable.GetString557()).Value);
            var valueE = int.Parse(root.Element(App.Strings.StringTable.GetString558()).Value);
            var valueF = int.Parse(root.Element(App.Strings.StringTable.GetString559()).Value);
            var valueG = int.Parse(root.Element(App.Strings.StringTable.GetString560()).Value);
            var valueH = int.Parse(root.Element(App.Strings.StringTable.GetString561()).Value);
            var valueI = int.Parse(root.Element(App.Strings.StringTable.GetString562()).Value);
            // The third value is divided by 1000, so 2500 becomes 2.5; valueD is stored
            // unconverted.
            var seconds = valueC / 1000d;
            // The group name joins a table prefix, the instrument's name, a table separator and
            // the port name.
            MeasurementGroup group = new MeasurementGroup(App.Strings.StringTable.GetString563() + instrument.Identity().GetName() + App.Strings.StringTable.GetString564() + instrument.PortName);
            // Only this setting and the seconds setting pass a third string argument.
            group.AddOrReplace(new Setting(App.Strings.StringTable.GetString565(), valueA, App.Strings.StringTable.GetString566()));
            group.AddOrReplace(new Setting(App.Strings.StringTable.GetString567(), valueB));
            group.AddOrReplace(new Setting(App.Strings.StringTable.GetString568(), seconds, App.Strings.StringTable.GetString569()));
            // The fifth value is added before the fourth, each under its own table name.
            group.AddOrReplace(new Setting(App.Strings.StringTable.GetString570(), valueE));
            group.AddOrReplace(new Setting(App.Strings.StringTable.GetString571(), valueD));
            group.AddOrReplace(new Setting(App.Strings.StringTable.GetString572(), valueF));
            group.AddOrReplace(new Setting(App.Strings.StringTable.GetString573(), valueG));
            group.AddOrReplace(new Setting(App.Strings.StringTable.GetString574(), valueH));
            group.AddOrReplace(new Setting(App.Strings.StringTable.GetString575(), valueI));
            return group;
        }
    }
}
