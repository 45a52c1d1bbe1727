using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using App.Editor;

namespace App.Interop
{
    /// <summary>
    /// The program's error and message reporting: every report becomes a TraceItem in Traces and a line of the
    /// day's log file in AppHost.LogsFolder(). The trace flags (Options page) add each error's full trace to the
    /// log (IsEnabled) and let informational messages into it (IsVerbose).
    /// </summary>
    public static class ErrorReporter
    {
        private static readonly TraceFlags flags = new TraceFlags();

        public static TraceList Traces { get; } = new TraceList(1000);

        public static TraceFlags Flags() => flags;

        public static string LogPath() => Path.Combine(AppHost.LogsFolder(), DateTime.Now.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + ".log");

        public static void Report(Exception ex)
        {
            var item = new TraceItem(ex);
            Traces.AddTrimmed(item);
            Write(item.ToLogText());
            if (flags.IsEnabled())
                Write(item.ToReport());
        }

        public static void Report(string message)
        {
            var item = new TraceItem("Error", message, StackTraces.CaptureStack());
            Traces.AddTrimmed(item);
            Write(item.ToLogText());
        }

        public static void Log(object message)
        {
            if (flags.IsVerbose())
                Write(ToTimestampString(message?.ToString()));
        }

        /// <summary>Logs a frame that came from a device.</summary>
        public static void LogIncoming(string source, string kind, string pair) => Log("<< " + source + " [" + kind + "] " + pair);

        /// <summary>Logs a frame that went to a device.</summary>
        public static void LogOutgoing(string target, string kind, string pair) => Log(">> " + target + " [" + kind + "] " + pair);

        public static string ToTimestampString(string message)
        {
            return DateFormatter.Format(DateTime.Now) + " " + message;
        }

        public static void ToInformationString(string message) => Log(message);

        public static void ToMessageBoxInformation(Exception ex)
        {
            Report(ex);
            MessageBox.Show(AppHost.MainControl(), ex.Message, AppHost.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ToMessageBoxWarning(string message)
        {
            Report(message);
            MessageBox.Show(AppHost.MainControl(), message, AppHost.AssemblyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static string GetModuleFileName(Process process) => process.MainModule.FileName;

        /// <summary>Reads (write false) or writes the trace flags in the state file.</summary>
        public static void SyncFlags(XmlSettingsStore store, bool write)
        {
            bool enabled = flags.IsEnabled(), verbose = flags.IsVerbose();
            store.TransferBool(write, "ErrorReporter", "Trace", ref enabled);
            store.TransferBool(write, "ErrorReporter", "Verbose", ref verbose);
            flags.IsEnabled(enabled);
            flags.IsVerbose(verbose);
        }

        private static void Write(string text)
        {
            Debug.WriteLine(text);
            try
            {
                Directory.CreateDirectory(AppHost.LogsFolder());
                File.AppendAllText(LogPath(), text + Environment.NewLine);
            }
            catch (IOException)
            {
            }
        }
    }

    /// <summary>Lines of an exception's text for the debug output.</summary>
    public static class ExceptionFormatter
    {
        public static string[] GetExceptionText(Exception ex)
        {
            return new[] { ex.GetType().FullName + ": " + ex.Message }.Concat(StackLines(ex)).ToArray();
        }

        /// <summary>The messages of an exception and of its inner exceptions.</summary>
        public static IEnumerable<string> Messages(Exception ex)
        {
            for (var inner = ex; inner != null; inner = inner.InnerException)
                yield return inner.GetType().Name + ": " + inner.Message;
        }

        public static string[] StackLines(Exception ex) => SizeFormatter.SplitLines(ex.StackTrace, true);

        public static string[] GetInnerExceptionText(Exception ex)
        {
            var lines = new List<string>();
            for (var inner = ex.InnerException; inner != null; inner = inner.InnerException)
                lines.AddRange(GetExceptionText(inner));
            return lines.ToArray();
        }
    }

    /// <summary>Opens files, folders and links with the programs the desktop has for them.</summary>
    public static class ShellLauncher
    {
        public static void OpenFile(string path)
        {
            try { OpenFileOrThrow(path); }
            catch (Exception ex) { ErrorReporter.Report(ex); }
        }

        public static void OpenDirectory(string path)
        {
            try { OpenDirectoryOrThrow(path); }
            catch (Exception ex) { ErrorReporter.Report(ex); }
        }

        public static void OpenFileOrThrow(string path)
        {
            if (!File.Exists(path)) throw new FileNotFoundException(path);
            Process.Start(path);
        }

        public static void OpenDirectoryOrThrow(string path)
        {
            if (!Directory.Exists(path)) throw new DirectoryNotFoundException(path);
            Process.Start(path);
        }

        public static void StartProcessOrThrow(string path) => Process.Start(path);
    }

    /// <summary>Checks a script path that a user gave.</summary>
    public static class PathValidator
    {
        public static bool IsValid(string path) => !string.IsNullOrWhiteSpace(path) && path.IndexOfAny(Path.GetInvalidPathChars()) < 0 && File.Exists(path);
    }

    /// <summary>
    /// The start options of the program: each command-line argument "key=value" adds the value to the entry of its key
    /// (e.g. script=/path/job.cs options=close).
    /// </summary>
    public class ConfigStore
    {
        private static readonly ConfigStore instance = new ConfigStore(Environment.GetCommandLineArgs().Skip(1));
        private readonly Dictionary<string, App.Editor.PropertyBag> entries = new Dictionary<string, App.Editor.PropertyBag>();

        public ConfigStore(IEnumerable<string> arguments)
        {
            int index = 0;
            foreach (var argument in arguments.Where(a => a.Contains("=")))
            {
                var key = argument.Substring(0, argument.IndexOf('='));
                Entry(key).Add((index++).ToString(), argument.Substring(key.Length + 1));
            }
        }

        public static ConfigStore Default() => instance;

        public App.Editor.PropertyBag Entry(string key)
        {
            if (!entries.TryGetValue(key, out var bag)) entries[key] = bag = new App.Editor.PropertyBag();
            return bag;
        }
    }

    /// <summary>Date and time texts.</summary>
    public static class DateFormatter
    {
        public static string Format(DateTime time) => time.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);

        public static string FormatTimestamp(DateTime time) => time.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture);

        public static string FormatDate(DateTime time) => time.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture);

        public static string FormatTime(DateTime time) => time.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
    }

    /// <summary>Number texts.</summary>
    public static class NumberFormatter
    {
        public static string FormatNumber(uint value) => value.ToString("N0", CultureInfo.InvariantCulture);
    }

    /// <summary>Numbers as devices read them.</summary>
    public static class NumberFormatter2
    {
        public static string Format(double value) => value.ToString("R", CultureInfo.InvariantCulture);

        public static string Format(double value, string format) => value.ToString(format, CultureInfo.InvariantCulture);

        public static string ToKey(int value) => value.ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>Flags as devices read them.</summary>
    public static class BoolFormatter
    {
        public static string Format(bool value) => value ? App.Strings.StringTable.GetString31() : App.Strings.StringTable.GetString30();

        public static bool Parse(string text) => text == App.Strings.StringTable.GetString31() || (text == App.Strings.StringTable.GetString30() ? false
            : throw new FormatException(App.Strings.StringTable.GetString47() + text + App.Strings.StringTable.GetString699()));
    }

    /// <summary>Time span texts.</summary>
    public static class Formatter
    {
        public static string FormatTime(TimeSpan span) => span.ToString(@"hh\:mm\:ss", CultureInfo.InvariantCulture);

        public static string FormatDuration(TimeSpan span) => span.ToString(@"d\.hh\:mm\:ss\.fff", CultureInfo.InvariantCulture);
    }

    /// <summary>Text helpers.</summary>
    public static class SizeFormatter
    {
        public static string[] SplitLines(string text, bool removeEmpty)
        {
            return (text ?? string.Empty).Split(new[] { "\r\n", "\n", "\r" }, removeEmpty ? StringSplitOptions.RemoveEmptyEntries : StringSplitOptions.None);
        }

        public static string CollapseBlanks(string text) => string.Join(" ", text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries));

        public static string Strip(string text, string characters) => text.Trim(characters.ToCharArray());

        public static int GetSize(string text) => System.Text.Encoding.UTF8.GetByteCount(text);

        public static string Ellipsis(string text, uint length) => text.Length <= length ? text : text.Substring(0, (int)length - 3) + "...";

        /// <summary>Whether a text has only printable ASCII characters (what a device shows).</summary>
        public static bool IsValidText(string text) => text.All(c => c >= ' ' && c <= '~');
    }

    /// <summary>XML texts in their indented and one-line forms. A text that is not XML (a JSON or plain text tag of a
    /// device digest) is its own indented form.</summary>
    public static class XmlFormatter
    {
        public static string FormatIndented(string xml)
        {
            try { return System.Xml.Linq.XElement.Parse(xml).ToString(); }
            catch (System.Xml.XmlException) { return xml; }
        }

        public static string FormatCompact(string xml) => System.Xml.Linq.XElement.Parse(xml).ToString(System.Xml.Linq.SaveOptions.DisableFormatting);
    }

    /// <summary>Colours named by their text (a known colour name or #RRGGBB).</summary>
    public static class ColorNames
    {
        public static Color ToColor(string text) => text.StartsWith("#") ? ColorTranslator.FromHtml(text) : Color.FromName(text);

        public static string ToLabel(string text) => ToColor(text).IsKnownColor ? ToColor(text).Name : text;
    }

    /// <summary>Labels and colours of the trace categories.</summary>
    public static class TraceLevels
    {
        public static string GetLabel(string category) => string.IsNullOrEmpty(category) ? "Message" : category;

        public static Color GetColor(string category) => category == "Exception" || category == "Error" ? Color.Firebrick : Color.SteelBlue;
    }

    /// <summary>The program's window icon: a blank placeholder, the original is not in the sources.</summary>
    public static class IconResources
    {
        public static Icon Icon1() => Icon.FromHandle(Icons.Placeholder(32, 32).GetHicon());
    }

    /// <summary>A free text of the assembly, shown in window captions.</summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class AssemblyCustomTextAttribute : Attribute
    {
        public AssemblyCustomTextAttribute(string text) => Text = text;

        public string Text { get; }
    }

    /// <summary>A setting or configuration that can't be used as it is.</summary>
    public class ConfigurationException : Exception
    {
        public ConfigurationException(string message) : base(message) { }
    }

    /// <summary>The extra pages of the settings dialog, beside About and Options.</summary>
    public static class PageRegistry
    {
        private static readonly List<App.Shell.SettingsPage> pages = new List<App.Shell.SettingsPage>();

        public static List<App.Shell.SettingsPage> Pages() => pages;
    }
}
