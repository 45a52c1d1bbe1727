/*
 * Builds a channel report on top of ReportBase in three ways: summary lines in the totals section,
 * a table of per-record values, and records read back from a saved workbook. WriteRecord keeps a
 * cursor cell in _simpleObject. It finds that cell on first use and moves it one step Right after
 * each write, so later calls fill consecutive positions for the life of the instance. The two
 * public table writers both call WriteRows with a ColumnSpec, which picks the target row and the
 * column label and chooses between primary and secondary values. ReadRecord walks three parallel
 * cells until the primary cell is empty and fills a ChannelRecord's three groups under one shared
 * key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using Allocation;
using App.Controls;
using App.Interop;
using App.Strings;
using App.Views;
using Configuration;

namespace App.Reports
{
    /// <summary>
    /// 채널별 계측 결과 보고서를 작성하는 클래스 입니다.
    /// </summary>
    [ToolboxItem(false)]
    public class ChannelLogger : ReportBase
    {
        #region [ 멤버 필드 ]

        /// <summary>
        /// 요약 정보를 기록할 셀입니다.
        /// </summary>
        private SheetCell _simpleObject = null;

        #endregion

        #region [ 생성자 ]

        /// <summary>
        /// 인스턴스를 초기화 합니다.
        /// </summary>
        /// <param name="container">구성요소 컨테이너 입니다.</param>
        /// <param name="siteTreeNodeName">현장 트리 노드명 입니다.</param>
        public ChannelLogger(IContainer container, string siteTreeNodeName)
            : base(container, siteTreeNodeName, LocalizedResources.GetResourceBytes04())
        {
            // Title and subtitle are applied once here, after the base constructor has received
            // the resource bytes.
            Title(StringTable.nnc());
            Subtitle(StringTable.ChannelSubtitle());
        }

        #endregion

        /// <summary>
        /// 현재 시각이 포함된 보고서 파일 경로를 만듭니다.
        /// </summary>
        /// <param name="folder">보고서 폴더입니다.</param>
        /// <returns>보고서 파일 경로입니다.</returns>
        public static string BuildFilePath(string folder)
        {
            // The name is the ChannelFilePrefix, then the current time formatted by DateFormatter,
            // then the otd() suffix. Path.Combine joins it to folder, so each call reflects the
            // moment it runs.
            string stamp = DateFormatter.FormatTimestamp(DateTime.Now);
            string fileName = StringTable.ChannelFilePrefix() + stamp + StringTable.otd();
            return Path.Combine(folder, fileName);
        }

        /// <summary>
        /// 요약 영역에 한 줄을 기록합니다.
        /// </summary>
        /// <param name="record">기록할 항목입니다.</param>
        public void WriteRecord(ChannelRecord record)
        {
            // The start cell is looked up only on the first call. Later calls reuse the advanced
            // cursor, so WriteRecord and WriteRecords continue one after another instead of
            // overwriting the first position.
            if (_simpleObject == null)
            {
                _simpleObject = GetTotalsSection().FindCell(StringTable.SummaryStartCell());
            }

            // Columns 1, 3 and 8 take the title, the category and the description. Columns 2 and 4
            // take the GetString67 filler, and columns 5 to 7 are not set for this report.
            MeasurementGroup summary = new MeasurementGroup(StringTable.SummaryGroup());
            summary.AddOrReplace(new Setting(StringTable.SummaryColumn1(), record.GetTitle(), ReportFlags.None));
            summary.AddOrReplace(new Setting(StringTable.SummaryColumn2(), StringTable.GetString67(), ReportFlags.None));
            summary.AddOrReplace(new Setting(StringTable.SummaryColumn3(), record.GetCategory(), ReportFlags.None));
            summary.AddOrReplace(new Setting(StringTable.SummaryColumn4(), StringTable.GetString67(), ReportFlags.None));
            summary.AddOrReplace(new Setting(StringTable.SummaryColumn8(), record.GetDescription(), ReportFlags.None));

            // The group's Tags go into the cursor cell. The cursor then moves Right, so the next
            // record lands in the following position.
            _simpleObject.SetValue((object)summary.Tags);
            _simpleObject = _simpleObject.Right();
        }

        /// <summary>
        /// 요약 영역에 여러 항목을 기록합니다.
        /// </summary>
        /// <param name="records">기록할 항목들입니다.</param>
        public void WriteRecords(List<ChannelRecord> records)
        {
            // Records are written in list order through the shared cursor. An empty list writes
            // nothing and leaves the cursor where it was.
            foreach (ChannelRecord record in records)
                WriteRecord(record);
        }

        /// <summary>
        /// 주 값 표를 기록합니다.
        /// </summary>
        /// <param name="records">기록할 항목들입니다.</param>
        public void WriteRowsWithBounds(List<ChannelRecord> records)
        {
            // The primary table goes to PrimarySheetName under the GetString600 label. IsPrimary
            // is true, so WriteRows reads each record's GetPrimaryValues.
            ColumnSpec spec = new ColumnSpec(StringTable.GetString600(), StringTable.PrimarySheetName(), true);
            WriteRows(records, spec);
        }

        /// <summary>
        /// 보조 값 표를 기록합니다.
        /// </summary>
        /// <param name="records">기록할 항목들입니다.</param>
        public void WriteRowsWithoutBounds(List<ChannelRecord> records)
        {
            // The secondary table goes to SecondarySheetName under the GetString610 label.
            // IsPrimary is false, so WriteRows reads GetSecondaryValues.
            ColumnSpec spec = new ColumnSpec(StringTable.GetString610(), StringTable.SecondarySheetName(), false);
            WriteRows(records, spec);
        }

        /// <summary>
        /// Writes a header (tags, then labels) followed by one value group per row position,
        /// starting from the CachedText1124 cell of the row chosen by spec.Unit. The row count and
        /// the time column both come from records[0], so the list must not be empty and every
        /// record is indexed at the same row positions.
        /// </summary>
        private void WriteRows(List<ChannelRecord> records, ColumnSpec spec)
        {
            MeasurementGroup header = new MeasurementGroup(StringTable.ovv());
            // The time column comes first under TimeColumnKey, ahead of the per-record columns.
            header.AddOrReplace(new Setting(StringTable.TimeColumnKey(), StringTable.TimeColumnLabel(), StringTable.CachedText1211(), ReportFlags.None));

            int index = 0;
            foreach (ChannelRecord record in records)
            {
                // Each record gets key ToKey(index) in list order. With three records, the keys
                // are ToKey(0), ToKey(1) and ToKey(2), and the same keys are reused for every data
                // row below.
                header.AddOrReplace(new Setting(NumberFormatter2.ToKey(index), record.GetTitle(), spec.Label, ReportFlags.None));
                index++;
            }

            // The first two positions hold the header tags and labels. The cursor leaves this
            // block pointing at the third position, where the data rows begin.
            SheetCell cell = GetRows().Row(spec.Unit).Cell(StringTable.CachedText1124());
            cell.SetValue((object)header.Tags);
            cell = cell.Right();
            cell.SetValue((object)header.Labels);
            cell = cell.Right();

            // An empty records list throws ArgumentOutOfRangeException here, after the header has
            // already been written.
            for (int row = 0; row < records[0].GetValues().Count; row++)
            {
                // The index is reset for every row, so each row's keys match the header keys
                // 0..n-1.
                index = 0;
                MeasurementGroup values = new MeasurementGroup(StringTable.RowGroup());
                // The time value for this row is taken from records[0]'s axis values at the same
                // position.
                values.AddOrReplace(new Setting(StringTable.TimeColumnKey(), records[0].GetValues()[row].ValueAsDouble(), ReportFlags.None));

                foreach (ChannelRecord record in records)
                {
                    // The spec decides which group of each record feeds this table, so one loop
                    // serves both the primary and the secondary tables.
                    MeasurementGroup source = spec.IsPrimary ? record.GetPrimaryValues() : record.GetSecondaryValues();
                    values.AddOrReplace(new Setting(NumberFormatter2.ToKey(index), source[row].ValueAsDouble(), ReportFlags.None));
                    index++;
                }

                // Each row is written as one group of tags, and the cursor steps Right for the
                // next row.
                cell.SetValue((object)values.Tags);
                cell = cell.Right();
            }
        }

        /// <summary>
        /// 저장된 통합 문서에서 항목을 읽습니다.
        /// </summary>
        /// <param name="workbook">읽을 통합 문서입니다.</param>
        /// <returns>읽은 항목입니다.</returns>
        public static ChannelRecord ReadRecord(Workbook workbook)
        {
            // The title comes from InfoCell1 and the category from InfoCell3 of the nmz row.
            // Because of the "as string" cast, a non-string cell gives null instead of throwing.
            SheetRow info = workbook.GetRows().Row(StringTable.nmz());
            string title = info.Cell(StringTable.InfoCell1()).GetValue() as string;
            string category = info.Cell(StringTable.InfoCell3()).GetValue() as string;
            // The workbook's file name is passed as the third constructor argument, so it becomes
            // the record's description.
            string fileName = workbook.FileName();
            ChannelRecord record = new ChannelRecord(title, category, fileName);

            SheetRow data = workbook.GetRows().Row(StringTable.DataSheetName());
            SheetCell axisCell = data.Cell(StringTable.DataColumn1());
            SheetCell primaryCell = data.Cell(StringTable.DataColumn2());
            SheetCell secondaryCell = data.Cell(StringTable.DataColumn3());

            // Reading stops at the first empty primary cell. The axis and secondary cells are
            // unboxed to double without a check, so they must hold doubles wherever the primary
            // cell does.
            while (primaryCell.GetValue() != null)
            {
                double primary = (double)primaryCell.GetValue();
                double axis = (double)axisCell.GetValue();
                double secondary = (double)secondaryCell.GetValue();
                // The key is formatted from the axis value and is shared by all three groups, so
                // entries for the same sample line up across the groups.
                string key = string.Format(StringTable.ValueKeyFormat(), axis);

                record.GetPrimaryValues().AddOrReplace(new Setting(key, primary, ReportFlags.None));
                record.GetValues().AddOrReplace(new Setting(key, axis, ReportFlags.None));
                record.GetSecondaryValues().AddOrReplace(new Setting(key, secondary, ReportFlags.None));

                // All three cursors advance together to stay on the same sample.
                primaryCell = primaryCell.Right();
                axisCell = axisCell.Right();
                secondaryCell = secondaryCell.Right();
            }

            return record;
        }

        /// <summary>
        /// An immutable bundle that lets WriteRows serve both tables. Label is the per-record
        /// column label, Unit is the name passed to GetRows().Row, and IsPrimary selects the value
        /// group.
        /// </summary>
        private class ColumnSpec
        {
            public readonly string Label;
            public readonly string Unit;
            public readonly bool IsPrimary;

            public ColumnSpec(string label, string unit, bool isPrimary)
            {
                Label = label;
                Unit = unit;
                IsPrimary = isPrimary;
            }
        }

        /// <summary>
        /// 채널 하나의 기록입니다.
        /// </summary>
        public class ChannelRecord
        {
            /// <summary>
            /// These fields are hidden from debugger windows, and the getters below are their only
            /// access.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly string _title;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly string _category;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly string _description;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly MeasurementGroup _values;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly MeasurementGroup _primaryValues;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly MeasurementGroup _secondaryValues;

            /// <summary>
            /// The three groups start empty. ReadRecord fills them through the getters, each of
            /// which returns the group held in its field.
            /// </summary>
            public ChannelRecord(string title, string category, string description)
            {
                _title = title;
                _category = category;
                _description = description;
                _values = new MeasurementGroup(StringTable.ChannelGroup1());
                _primaryValues = new MeasurementGroup(StringTable.ValuesGroup());
                _secondaryValues = new MeasurementGroup(StringTable.ChannelGroup2());
            }

            public string GetTitle() => _title;

            public string GetCategory() => _category;

            public string GetDescription() => _description;

            public MeasurementGroup GetValues() => _values;

            public MeasurementGroup GetPrimaryValues() => _primaryValues;

            public MeasurementGroup GetSecondaryValues() => _secondaryValues;
        }
    }
}
