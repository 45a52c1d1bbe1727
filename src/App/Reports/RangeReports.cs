/*
 * Six report types built on ReportBase are defined here; each gets a resource block and a title
 * and subtitle when constructed. Every type builds its log file path under the logs folder in a
 * subfolder named after the instrument's product name. The file name is built from the instrument
 * and channel serial numbers, a per-report suffix and a timestamp. Every AppendTotalRow override
 * stamps StartTime on first use and puts the elapsed whole seconds before the caller's
 * measurements. The two range reports keep an IsEnabled flag that turns false at the first
 * out-of-range value and stays false; UpdateStatus then writes the matching text under the comment
 * key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

using App.Controls;
using App.Interop;
using App.Shell;
using App.Strings;
using App.Views;
using Allocation;
using Configuration;
using Instruments;

namespace App.Reports {
    [ToolboxItem(false)]
    public class NominalRangeReport : ReportBase {
        /// <summary>
        /// Starts true and is only ever combined with check results by AND, so after one failed
        /// check it stays false for the rest of this report's life.
        /// </summary>
        public bool IsEnabled { get; private set; }

        public NominalRangeReport(IContainer container, string name)
            : base(container, name, LocalizedResources.GetResourceBytes19()) {
            Title(StringTable.nnc());
            Subtitle(StringTable.RangeReportSubtitle());
            IsEnabled = true;
        }

        /// <summary>
        /// The name is GetString589, the instrument serial, a joiner, the channel serial, the
        /// report suffix, the timestamp and otd, in that order. The folder is only combined here,
        /// not created.
        /// </summary>
        public static string BuildFilePath(Instrument instrument) {
            string wd = Path.Combine(AppHost.LogsFolder(), instrument.Identity().ProductName());
            string date = DateFormatter.FormatTimestamp(DateTime.Now);
            string nm = StringTable.GetString589()
                + instrument.Identity().SerialNumber() + StringTable.FileNameJoiner()
                + instrument.GetChannel().Identity().SerialNumber() + StringTable.NominalRangeFileSuffix() + date
                + StringTable.otd();
            return Path.Combine(wd, nm);
        }

        /// <summary>
        /// StartTime equal to DateTime.MinValue means it was never set, so the first call starts
        /// the clock and reports 0. With a start at 10:00:00 and a call at 10:02:05.7, the cast
        /// truncates 125.7 to 125. The elapsed setting goes into the new group before the caller's
        /// entries.
        /// </summary>
        public override void AppendTotalRow(MeasurementGroup msg) {
            if (DateTime.MinValue == StartTime)
                StartTime = DateTime.Now;
            var elapsed = DateTime.Now - StartTime;
            var arg = new MeasurementGroup(StringTable.ResultGroupName());
            arg.AddOrReplace(new Setting(StringTable.CachedText973(),
                (int)elapsed.TotalSeconds, StringTable.SecondsUnit(), ReportFlags.None));
            arg.AddRange(msg);
            base.AppendTotalRow(arg);
        }

        /// <summary>
        /// The row holds nominal, mean, scale, lower, upper and the judgement, followed by the
        /// caller's measurements. For nominal 10 and tolerance 0.5 the band is 9.5 to 10.5, so a
        /// measured 10.6 gives false and IsEnabled becomes false for good.
        /// </summary>
        public void WriteRangeResults(ToleranceRange range, MeasurementGroup msg) {
            var args = new MeasurementGroup(StringTable.ResultGroupName());
            args.AddOrReplace(new Setting(StringTable.NominalLabel(), range.Nominal, StringTable.GetString598(), ReportFlags.None));
            args.AddOrReplace(new Setting(StringTable.MeanLabel(), range.Mean, StringTable.GetString602(), ReportFlags.None));
            args.AddOrReplace(new Setting(StringTable.ScaleLabel(), range.Scale, StringTable.GetString604(), ReportFlags.None));
            args.AddOrReplace(new Setting(StringTable.LowerLabel(), range.Lower, StringTable.GetString598(), ReportFlags.None));
            args.AddOrReplace(new Setting(StringTable.UpperLabel(), range.Upper, StringTable.GetString598(), ReportFlags.None));
            double value = 0d;
            bool ok = range.TryCheckValue(msg, out value);
            IsEnabled = IsEnabled & ok;
            args.AddOrReplace(new Setting(StringTable.JudgementLabel(), ok, ReportFlags.None));
            // The measured value itself appears in the row only through these entries, not as a
            // separate setting.
            args.AddRange(msg);
            base.AppendRow(args);
        }

        /// <summary>
        /// Writes otg while every check so far has passed and oth otherwise. Called before any
        /// WriteRangeResults, it writes otg, because IsEnabled starts true.
        /// </summary>
        public void UpdateStatus() {
            string status = IsEnabled ? StringTable.otg() : StringTable.oth();
            SetValue(ConfigurableReport.CommentKey(), status);
        }

        public static readonly string[] Dependencies = new string[]{StringTable.ReceiveEventName()};

        /// <summary>
        /// An immutable band: Lower and Upper come only from Nominal and Tolerance, while Mean and
        /// Scale are carried just for the report row.
        /// </summary>
        public class ToleranceRange {
            private readonly double nominal;
            private readonly double mean;
            private readonly double scale;
            private readonly double tolerance;

            public ToleranceRange(double nominal, double mean, double scale, double tolerance) {
                this.nominal = nominal;
                this.mean = mean;
                this.scale = scale;
                this.tolerance = tolerance;
            }

            public double Nominal => nominal;
            public double Mean => mean;
            public double Scale => scale;
            public double Tolerance => tolerance;
            public double Lower => Nominal - Tolerance;
            public double Upper => Nominal + Tolerance;

            /// <summary>
            /// Reads the first entry matched by the MeasuredValueKey prefix. The bounds are
            /// inclusive, so a value equal to Lower or Upper passes. A NaN value fails, because
            /// both comparisons are false.
            /// </summary>
            public bool TryCheckValue(MeasurementGroup msg, out double value) {
                value = msg.FilterByPrefix(StringTable.MeasuredValueKey())[0].ValueAsDouble();
                var ret = Lower <= value && Upper >= value;
                return ret;
            }
        }
    }

    [ToolboxItem(false)]
    public class ValueRangeReport : ReportBase {
        /// <summary>
        /// Works the same way as NominalRangeReport.IsEnabled: it starts true and is cleared for
        /// good by the first failed check.
        /// </summary>
        public bool IsEnabled { get; private set; }

        public ValueRangeReport(IContainer container, string name)
            : base(container, name, LocalizedResources.GetResourceBytes18()) {
            Title(StringTable.nnc());
            Subtitle(StringTable.RangeReportSubtitle());
            IsEnabled = true;
        }

        /// <summary>
        /// The format receives the instrument serial, channel serial, level and timestamp in that
        /// order. Because string.Format is called without a provider, the level is formatted with
        /// the current culture.
        /// </summary>
        public static string BuildFilePath(Instrument instrument, double level) {
            string wd = Path.Combine(AppHost.LogsFolder(), instrument.Identity().ProductName());
            string date = DateFormatter.FormatTimestamp(DateTime.Now);
            string nm = string.Format(StringTable.ValueRangeFileNameFormat(),
                instrument.Identity().SerialNumber(), instrument.GetChannel().Identity().SerialNumber(), level, date);
            return Path.Combine(wd, nm);
        }

        /// <summary>
        /// Same elapsed-seconds total row as the other reports, with the clock started on the first
        /// call.
        /// </summary>
        public override void AppendTotalRow(MeasurementGroup msg) {
            if (DateTime.MinValue == StartTime)
                StartTime = DateTime.Now;
            var elapsed = DateTime.Now - StartTime;
            var arg = new MeasurementGroup(StringTable.ResultGroupName());
            arg.AddOrReplace(new Setting(StringTable.CachedText973(),
                (int)elapsed.TotalSeconds, StringTable.SecondsUnit(), ReportFlags.None));
            arg.AddRange(msg);
            base.AppendTotalRow(arg);
        }

        /// <summary>
        /// Writes the same settings as the nominal report except Mean. The band is nominal plus or
        /// minus scale, so nominal 5 and scale 0.2 accept values from 4.8 to 5.2 inclusive.
        /// </summary>
        public void WriteRangeResults(ValueRange range, MeasurementGroup msg) {
            var args = new MeasurementGroup(StringTable.ResultGroupName());
            args.AddOrReplace(new Setting(StringTable.NominalLabel(), range.Nominal, StringTable.GetString598(), ReportFlags.None));
            args.AddOrReplace(new Setting(StringTable.ScaleLabel(), range.Scale, StringTable.GetString604(), ReportFlags.None));
            args.AddOrReplace(new Setting(StringTable.LowerLabel(), range.Lower, StringTable.GetString598(), ReportFlags.None));
            args.AddOrReplace(new Setting(StringTable.UpperLabel(), range.Upper, StringTable.GetString598(), ReportFlags.None));
            double value = 0d;
            bool ok = range.TryCheckValue(msg, out value);
            IsEnabled = IsEnabled & ok;
            args.AddOrReplace(new Setting(StringTable.JudgementLabel(), ok, ReportFlags.None));
            args.AddRange(msg);
            base.AppendRow(args);
        }

        public void UpdateStatus() {
            string status = IsEnabled ? StringTable.otg() : StringTable.oth();
            SetValue(ConfigurableReport.CommentKey(), status);
        }

        public static readonly string[] Dependencies = new string[]{StringTable.ReceiveEventName()};

        /// <summary>
        /// Lower and Upper are derived from Nominal and Scale; Mean is stored and exposed but does
        /// not enter the bounds.
        /// </summary>
        public class ValueRange {
            private readonly double nominal;
            private readonly double mean;
            private readonly double scale;

            public ValueRange(double nominal, double mean, double scale) {
                this.nominal = nominal;
                this.mean = mean;
                this.scale = scale;
            }

            public double Nominal => nominal;
            public double Mean => mean;
            public double Scale => scale;
            public double Lower => Nominal - Scale;
            public double Upper => Nominal + Scale;

            public bool TryCheckValue(MeasurementGroup msg, out double value) {
                value = msg.FilterByPrefix(StringTable.MeasuredValueKey())[0].ValueAsDouble();
                var ret = Lower <= value && Upper >= value;
                return ret;
            }
        }
    }

    /// <summary>
    /// Adds a single-value row writer and a fixed-row writer on top of the shared path and
    /// total-row behaviour.
    /// </summary>
    [ToolboxItem(false)]
    public class TimingReport : ReportBase {
        public TimingReport(IContainer container, string name)
            : base(container, name, LocalizedResources.GetResourceBytes14()) {
            Title(StringTable.nnc());
            Subtitle(StringTable.TimingSubtitle());
            Notes(StringTable.TimingNotes());
        }

        public static string BuildFilePath(Instrument instrument) {
            string wd = Path.Combine(AppHost.LogsFolder(), instrument.Identity().ProductName());
            string date = DateFormatter.FormatTimestamp(DateTime.Now);
            string nm = StringTable.GetString589()
                + instrument.Identity().SerialNumber() + StringTable.FileNameJoiner()
                + instrument.GetChannel().Identity().SerialNumber() + StringTable.TimingFileSuffix() + date
                + StringTable.otd();
            return Path.Combine(wd, nm);
        }

        public override void AppendTotalRow(MeasurementGroup msg) {
            if (DateTime.MinValue == StartTime)
                StartTime = DateTime.Now;
            var elapsed = DateTime.Now - StartTime;
            var arg = new MeasurementGroup(StringTable.ResultGroupName());
            arg.AddOrReplace(new Setting(StringTable.CachedText973(),
                (int)elapsed.TotalSeconds, StringTable.SecondsUnit(), ReportFlags.None));
            arg.AddRange(msg);
            base.AppendTotalRow(arg);
        }

        /// <summary>
        /// The row holds one setting with the given value, followed by the caller's measurements.
        /// </summary>
        public void WriteValue(double value, MeasurementGroup msg) {
            var args = new MeasurementGroup(StringTable.ResultGroupName());
            args.AddOrReplace(new Setting(StringTable.CachedText982(), value, StringTable.GetString598(), ReportFlags.None));
            args.AddRange(msg);
            base.AppendRow(args);
        }

        /// <summary>
        /// Finds the cell holding the key in the named row and fills the four cells to its right:
        /// value unchanged, then first, second and third each divided by 60, so 90 becomes 1.5. If
        /// the key is missing, it throws with the key appended to the message before anything is
        /// written.
        /// </summary>
        public void WriteTimes(double value, double first, double second, double third) {
            SheetRow row = GetRows().Row(StringTable.TimingSheetName());
            string key = StringTable.TimingRowKey();
            SheetCell cell = row.FindCell(key);
            if (cell == null) throw new Exception(StringTable.RowNotFoundMessage() + key);
            cell = cell.Right();
            cell.SetValue((object)value);
            cell = cell.Right();
            cell.SetValue((object)(first / 60d));
            cell = cell.Right();
            cell.SetValue((object)(second / 60d));
            cell = cell.Right();
            cell.SetValue((object)(third / 60d));
        }

        public static readonly string[] Dependencies = new string[]{StringTable.ReceiveEventName()};
    }

    /// <summary>
    /// Writes one count per row; apart from its resource, subtitle, notes and file suffix it
    /// matches TallyReport.
    /// </summary>
    [ToolboxItem(false)]
    public class CountReport : ReportBase {
        public CountReport(IContainer container, string name)
            : base(container, name, LocalizedResources.GetResourceBytes08()) {
            Title(StringTable.nnc());
            Subtitle(StringTable.CountSubtitle());
            Notes(StringTable.CountNotes());
        }

        public static string BuildFilePath(Instrument instrument) {
            string wd = Path.Combine(AppHost.LogsFolder(), instrument.Identity().ProductName());
            string date = DateFormatter.FormatTimestamp(DateTime.Now);
            string nm = StringTable.GetString589()
                + instrument.Identity().SerialNumber() + StringTable.FileNameJoiner()
                + instrument.GetChannel().Identity().SerialNumber() + StringTable.CountFileSuffix() + date
                + StringTable.otd();
            return Path.Combine(wd, nm);
        }

        public override void AppendTotalRow(MeasurementGroup msg) {
            if (DateTime.MinValue == StartTime)
                StartTime = DateTime.Now;
            var elapsed = DateTime.Now - StartTime;
            var arg = new MeasurementGroup(StringTable.ResultGroupName());
            arg.AddOrReplace(new Setting(StringTable.CachedText973(),
                (int)elapsed.TotalSeconds, StringTable.SecondsUnit(), ReportFlags.None));
            arg.AddRange(msg);
            base.AppendTotalRow(arg);
        }

        /// <summary>
        /// The count goes in first under CountLabel with the GetString67 unit, followed by the
        /// caller's measurements.
        /// </summary>
        public void WriteCount(int count, MeasurementGroup msg) {
            var args = new MeasurementGroup(StringTable.ResultGroupName());
            args.AddOrReplace(new Setting(StringTable.CountLabel(), count, StringTable.GetString67(), ReportFlags.None));
            args.AddRange(msg);
            base.AppendRow(args);
        }

        public static readonly string[] Dependencies = new string[]{StringTable.ReceiveEventName()};
    }

    /// <summary>
    /// Has the same row and total-row behaviour as CountReport and differs only in resource,
    /// subtitle, notes and file suffix.
    /// </summary>
    [ToolboxItem(false)]
    public class TallyReport : ReportBase {
        public TallyReport(IContainer container, string name)
            : base(container, name, LocalizedResources.GetResourceBytes17()) {
            Title(StringTable.nnc());
            Subtitle(StringTable.TallySubtitle());
            Notes(StringTable.TallyNotes());
        }

        public static string BuildFilePath(Instrument instrument) {
            string wd = Path.Combine(AppHost.LogsFolder(), instrument.Identity().ProductName());
            string date = DateFormatter.FormatTimestamp(DateTime.Now);
            string nm = StringTable.GetString589()
                + instrument.Identity().SerialNumber() + StringTable.FileNameJoiner()
                + instrument.GetChannel().Identity().SerialNumber() + StringTable.TallyFileSuffix() + date
                + StringTable.otd();
            return Path.Combine(wd, nm);
        }

        public override void AppendTotalRow(MeasurementGroup msg) {
            if (DateTime.MinValue == StartTime)
                StartTime = DateTime.Now;
            var elapsed = DateTime.Now - StartTime;
            var arg = new MeasurementGroup(StringTable.ResultGroupName());
            arg.AddOrReplace(new Setting(StringTable.CachedText973(),
                (int)elapsed.TotalSeconds, StringTable.SecondsUnit(), ReportFlags.None));
            arg.AddRange(msg);
            base.AppendTotalRow(arg);
        }

        /// <summary>
        /// Same row layout as CountReport.WriteCount: the count first, then the caller's entries.
        /// </summary>
        public void WriteCount(int count, MeasurementGroup msg) {
            var args = new MeasurementGroup(StringTable.ResultGroupName());
            args.AddOrReplace(new Setting(StringTable.CountLabel(), count, StringTable.GetString67(), ReportFlags.None));
            args.AddRange(msg);
            base.AppendRow(args);
        }

        public static readonly string[] Dependencies = new string[]{StringTable.ReceiveEventName()};
    }

    /// <summary>
    /// Has no row writer of its own, so rows come only through ReportBase members and this
    /// total-row override.
    /// </summary>
    [ToolboxItem(false)]
    public class SummaryReport2 : ReportBase {
        public SummaryReport2(IContainer container, string name)
            : base(container, name, LocalizedResources.GetResourceBytes16()) {
            Title(StringTable.nnc());
            Subtitle(StringTable.SummarySubtitle());
            Notes(StringTable.SummaryNotes());
        }

        public static string BuildFilePath(Instrument instrument) {
            string wd = Path.Combine(AppHost.LogsFolder(), instrument.Identity().ProductName());
            string date = DateFormatter.FormatTimestamp(DateTime.Now);
            string nm = StringTable.GetString589()
                + instrument.Identity().SerialNumber() + StringTable.FileNameJoiner()
                + instrument.GetChannel().Identity().SerialNumber() + StringTable.SummaryFileSuffix() + date
                + StringTable.otd();
            return Path.Combine(wd, nm);
        }

        /// <summary>
        /// Like BuildFilePath, but GetString40, the caller's label and a joiner come before the
        /// timestamp in place of a report suffix. The label is inserted as given.
        /// </summary>
        public static string BuildNamedFilePath(Instrument instrument, string label) {
            string wd = Path.Combine(AppHost.LogsFolder(), instrument.Identity().ProductName());
            string date = DateFormatter.FormatTimestamp(DateTime.Now);
            string nm = StringTable.GetString589()
                + instrument.Identity().SerialNumber() + StringTable.FileNameJoiner()
                + instrument.GetChannel().Identity().SerialNumber() + StringTable.GetString40() + label
                + StringTable.FileNameJoiner() + date
                + StringTable.otd();
            return Path.Combine(wd, nm);
        }

        /// <summary>
        /// Same elapsed-seconds total row as the other reports; StartTime is set on the first call
        /// if it is still DateTime.MinValue.
        /// </summary>
        public override void AppendTotalRow(MeasurementGroup msg) {
            if (DateTime.MinValue == StartTime)
                StartTime = DateTime.Now;
            var elapsed = DateTime.Now - StartTime;
            var arg = new MeasurementGroup(StringTable.ResultGroupName());
            arg.AddOrReplace(new Setting(StringTable.CachedText973(),
                (int)elapsed.TotalSeconds, StringTable.SecondsUnit(), ReportFlags.None));
            arg.AddRange(msg);
            base.AppendTotalRow(arg);
        }
    }
}
