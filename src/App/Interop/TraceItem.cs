/*
 * TraceItem records one trace event: origin, channel, time and run-time text, a category, a
 * message and a list of StackItems. It is built from a category, message and captured stack, from
 * an exception whose stack-trace text is parsed line by line, or from XML through FromXml. Time
 * and run time are kept as strings for serialization, while Timestamp and Duration hold the parsed
 * values, which FromXml restores with ParseTimes. ToXml, ToLogText and ToReport render the item as
 * text, and GetSourceExcerpts reads a stack entry's source file from disk around its line.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using App.Editor;
using App.Strings;

namespace App.Interop
{
    [Serializable]
    [XmlRoot("Obdelix.TraceItem")]
    [DebuggerDisplay("{" + nameof(Category) + "} - {" + nameof(Message) + "}")]
    public class TraceItem
    {
        /// <summary>도메인</summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _origin = string.Empty;
        /// <summary>쓰레드</summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _channel = string.Empty;
        /// <summary>현재 시간</summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _time = DateFormatter.Format(DateTime.Now);
        /// <summary>개체 구동 시간</summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _runtime = Formatter.FormatTime(TimeSpan.Zero);
        /// <summary>방법</summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _category = string.Empty;
        /// <summary>메시지</summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _message = string.Empty;
        /// <summary>스텍 정보</summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<StackItem> _stackTrace = new List<StackItem>();

        /// <summary>
        /// The three severities are distinct single bits, 1, 2 and 4, with Medium between Low and
        /// High.
        /// </summary>
        [SpecialName]
        public static byte SeverityLow() { return 0x1; }
        [SpecialName]
        public static byte SeverityHigh() { return 0x4; }
        [SpecialName]
        public static byte SeverityMedium() { return 0x2; }

        /// <summary>
        /// Trace Item 최상위 소스 열기
        /// </summary>
        public List<SourceExcerpt> GetSourceExcerpts(string directoryReference, StackItem stackTrace = null, int readCount = 10)
        {
            List<SourceExcerpt> files = new List<SourceExcerpt>();
            // Without an explicit entry the top of the stored stack is used; with neither, the
            // result is an empty list.
            if (stackTrace == null && _stackTrace.Count > 0) stackTrace = _stackTrace[0];
            if (stackTrace == null) return files;

            // At least 3 lines are read so the stack line and the two after it fit the window.
            if (3 > readCount) readCount = 3;

            string[] paths;
            // A rooted path is read directly; otherwise the path is used as a file-name search
            // pattern under directoryReference and all its subdirectories, so several files can
            // match and each yields its own excerpt.
            if (System.IO.Path.IsPathRooted(stackTrace.Path))
            {
                paths = new string[] { stackTrace.Path };
            }
            else
            {
                if (!System.IO.Directory.Exists(directoryReference)) return files;
                paths = System.IO.Directory.GetFiles(directoryReference, stackTrace.Path, System.IO.SearchOption.AllDirectories);
            }

            if (paths.Length == 0) return files;

            foreach (string path in paths)
            {
                if (!System.IO.File.Exists(path)) continue;
                string[] fileLines = System.IO.File.ReadAllLines(path);
                // Files with no line after the stack line are skipped; Line is treated as 1-based.
                if (fileLines.Length <= stackTrace.Line) continue;

                List<string> lines = new List<string>();
                int lineCount = stackTrace.Line;
                for (int i = lineCount - readCount + 2; i < lineCount + 2; i++)
                {
                    if (0 > i) continue;
                    if ((fileLines.Length - 1) < i) break;

                    // Each line gets a StringTable prefix, its 1-based number padded to width 4,
                    // then a separator and the source text.
                    string lineCP = StringTable.GetString55() + (i + 1).ToString().PadLeft(4) + StringTable.GetString259() + fileLines[i];
                    lines.Add(lineCP);
                }
                // lines.Count - 3 is the position of the stack line inside the window, as in the
                // example above.
                files.Add(new SourceExcerpt(path, lines, lines.Count - 3, lineCount));
            }

            return files;
        }

        /// <summary>
        /// XML 직렬화
        /// </summary>
        public string ToXml()
        {
            try
            {
                XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                // A single namespace entry, prefix and name both from StringTable, takes the place
                // of the default namespace declarations the serializer would add.
                ns.Add(StringTable.GetString67(), StringTable.GetString67());

                XmlSerializer xmlSS = new XmlSerializer(typeof(TraceItem));
                // StringWriter reports UTF-16 by default; this subclass makes the XML declaration
                // state UTF-8.
                Utf8StringWriter writer = new Utf8StringWriter();
                xmlSS.Serialize(writer, this, ns);
                writer.Close();
                return writer.ToString();
            }
            catch (Exception ex)
            {
                // Any failure is written to debug output and reported as null, the same convention
                // FromXml and ToLogText use.
                Debug.WriteLine(ex);
                return null;
            }
        }

        /// <summary>
        /// XML 역직렬화
        /// </summary>
        public static TraceItem FromXml(string text)
        {
            try
            {
                XmlSerializer xmlSer = new XmlSerializer(typeof(TraceItem));
                using (StringTextReader reader = new StringTextReader(text))
                {
                    TraceItem item = (TraceItem)xmlSer.Deserialize(reader);
                    // Timestamp and Duration are not serialized, so they are rebuilt from the Time
                    // and Runtime strings after reading.
                    item.ParseTimes();
                    return item;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                return null;
            }
        }

        [SpecialName]
        public string ToLogText()
        {
            try
            {
                string time = Time;
                string method = Category;
                string message = string.Empty;
                foreach (string msg in MessageLines)
                {
                    if (!string.IsNullOrEmpty(message)) message += Environment.NewLine;
                    // Each message line becomes its own log line of time, category and text joined
                    // by a StringTable separator; a message with no lines yields an empty string.
                    message += time + StringTable.GetString62() + method + StringTable.GetString62() + msg;
                }

                return message;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                return null;
            }
        }

        public string ToReport()
        {
            string nl = Environment.NewLine;
            // The header lists the fields one per line; the message lines and then the stack
            // entries follow, each ending with a newline and a StringTable string. This renderer
            // has no exception handler of its own.
            string report = StringTable.GetString245() + nl + nl
                + StringTable.GetString246() + Origin + nl
                + StringTable.GetString247() + Channel + nl
                + StringTable.GetString248() + Time + nl
                + StringTable.GetString249() + Runtime + nl
                + StringTable.GetString250() + TopMethod + nl
                + StringTable.GetString251() + string.Format(StringTable.GetString252(), TopPath, TopLine) + nl
                + StringTable.GetString253() + Category + StringTable.GetString135() + CategoryLabel + nl;
            report += nl;
            report += StringTable.GetString254();
            foreach (string line in MessageLines) report = report + line + nl + StringTable.GetString255();
            report += nl;
            report += StringTable.GetString256();
            foreach (StackItem item in StackItems) report = report + item.ToString() + nl + StringTable.GetString255();
            return report;
        }

        [XmlElement("Origin")]
        public string Origin
        {
            get { return _origin; }
            set { _origin = value; }
        }
        [XmlElement("Channel")]
        public string Channel
        {
            get { return _channel; }
            set { _channel = value; }
        }
        [XmlElement("Time")]
        public string Time
        {
            get { return _time; }
            set { _time = value; }
        }
        [XmlElement("Runtime")]
        public string Runtime
        {
            get { return _runtime; }
            set { _runtime = value; }
        }
        [XmlElement("Category")]
        public string Category
        {
            get { return _category; }
            set { _category = value; }
        }
        [XmlElement("Message")]
        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }
        /// <summary>
        /// The property has no setter; XmlSerializer fills a read-only list by adding to the
        /// existing instance.
        /// </summary>
        [XmlArray("StackTrace")]
        [XmlArrayItem("StackItem")]
        public List<StackItem> StackItems
        {
            get { return _stackTrace; }
        }

        [XmlIgnore]
        public string TopMethod
        {
            // An empty stack gives an empty string; a null first entry gives null.
            get { return _stackTrace.Count == 0 ? string.Empty : _stackTrace[0]?.Method; }
        }
        [XmlIgnore]
        public string TopPath
        {
            get { return _stackTrace.Count == 0 ? string.Empty : _stackTrace[0]?.Path; }
        }
        [XmlIgnore]
        public int TopLine
        {
            get { return _stackTrace.Count == 0 ? 0 : _stackTrace[0].Line; }
        }
        /// <summary>
        /// multi message
        /// </summary>
        [XmlIgnore]
        public System.Collections.ObjectModel.ReadOnlyCollection<string> MessageLines
        {
            // A new collection is built from the split message on every read.
            get => new System.Collections.ObjectModel.ReadOnlyCollection<string>(SizeFormatter.SplitLines(_message, true));
        }
        [XmlIgnore]
        public string CategoryLabel
        {
            get => TraceLevels.GetLabel(_category);
        }
        /// <summary>
        /// level color image
        /// </summary>
        [XmlIgnore]
        public System.Drawing.Color CategoryColor
        {
            get => TraceLevels.GetColor(_category);
        }
        /// <summary>
        /// single message
        /// </summary>
        [XmlIgnore]
        public string ShortMessage
        {
            // Occurrences of the log separator string are replaced before blanks are collapsed and
            // the text is passed to SizeFormatter.Ellipsis with a length of 200.
            get => SizeFormatter.Ellipsis(SizeFormatter.CollapseBlanks(_message.Replace(StringTable.GetString62(), StringTable.GetString257())), 200u);
        }
        /// <summary>
        /// trace item creation time
        /// </summary>
        [XmlIgnore]
        public DateTime Timestamp
        {
            get { return _In; }
            private set { _In = value; }
        }
        /// <summary>
        /// trace item operation time
        /// </summary>
        [XmlIgnore]
        public TimeSpan Duration
        {
            get { return _Out; }
            private set { _Out = value; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime _In = DateTime.Now;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private TimeSpan _Out = TimeSpan.Zero;

        private TraceItem() { }

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="type">유형</param>
        /// <param name="message">메시지</param>
        public TraceItem(string type, object message, List<StackItem> trace)
        {
            _In = DateTime.Now;
            _time = DateFormatter.Format(_In);

            // Duration here is AppHost.ProcessUptime at the moment of creation, and _runtime its
            // text form, which ParseTimes later parses back.
            _Out = AppHost.ProcessUptime;
            _runtime = Formatter.FormatDuration(_Out);

            _category = type;
            // A null message, or one whose ToString returns null, is stored as an empty string; a
            // null trace list makes AddRange throw.
            _message = message != null ? message.ToString() ?? string.Empty : string.Empty;
            _stackTrace.AddRange(trace);
        }
        public TraceItem(Exception ex)
        {
            _origin = string.Empty;
            _channel = string.Empty;
            _time = DateFormatter.Format(DateTime.Now);
            _runtime = Formatter.FormatTime(TimeSpan.Zero);
            _category = string.Empty;
            _message = string.Empty;
            _stackTrace = new List<StackItem>();
            _In = DateTime.Now;
            _Out = TimeSpan.Zero;

            _In = DateTime.Now;
            _time = DateFormatter.Format(_In);

            _Out = AppHost.ProcessUptime;
            _runtime = Formatter.FormatDuration(_Out);

            _category = StringTable.GetString214();
            _message = ex.Message;

            // Splitting on the CR and LF characters separately with empty entries removed handles
            // both line-ending styles; an exception that was never thrown has a null StackTrace
            // and yields no entries.
            string[] lines = (ex.StackTrace ?? string.Empty).Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            List<StackItem> list = new List<StackItem>();
            foreach (string line in lines)
            {
                // Each line is assumed to start with a fixed prefix whose length comes from
                // StringTable; that many characters are dropped.
                string sTxt = line.Remove(0, StringTable.GetString260().Length);
                // The remainder splits on two StringTable markers into method, file and line
                // parts. lineNum stays -1 without a third part and becomes 0 when that part does
                // not parse, and StackItem.ToString omits only 0.
                string[] dd = sTxt.Split(new string[] { StringTable.GetString261(), StringTable.GetString262() }, StringSplitOptions.None);
                string method = 0 != dd.Length ? dd[0] : line;
                string fileName = 1 < dd.Length ? dd[1] : string.Empty;
                int lineNum = -1;
                if (2 < dd.Length) int.TryParse(dd[2], out lineNum);

                StackItem dt = new StackItem(method, fileName, lineNum);
                list.Add(dt);
            }
            _stackTrace.AddRange(list);
        }
        public TraceItem(double ticks, string type, string message, List<StackItem> trace)
            : this(type, message, trace)
        {
            // ticks is read as seconds, and both Duration and its text replace the uptime values
            // the chained constructor set.
            _Out = TimeSpan.FromSeconds(ticks);
            _runtime = Formatter.FormatDuration(_Out);
        }

        private void ParseTimes()
        {
            // Each value keeps its earlier default when its text does not parse.
            if (DateTime.TryParse(_time, out DateTime In)) _In = In;
            if (TimeSpan.TryParse(_runtime, out TimeSpan Out)) _Out = Out;
        }
        private class Utf8StringWriter : System.IO.StringWriter
        {
            public override System.Text.Encoding Encoding => System.Text.Encoding.UTF8;
        }
        private class StringTextReader : System.IO.StringReader
        {
            public StringTextReader(string text) : base(text) { }
        }
    }
}
