/*
 * Builds a report of values with auxiliary values on top of ReportBase in three ways: summary
 * lines in the totals section, a value table, and records read back from a saved workbook.
 * WriteRecord keeps a cursor cell in _simpleObject, found on first use and moved one step Right
 * after each write, so successive summaries fill consecutive positions. WriteValueRows writes one
 * shared value column taken from records[0], then one column per record holding its auxiliary
 * value at the same row. ReadRecord reads two parallel data cells until the auxiliary cell is
 * empty and fills a ValueRecord's two groups under a key built from the value.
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
    /// 값과 보조 값의 계측 결과 보고서를 작성하는 클래스 입니다.
    /// </summary>
    [ToolboxItem(false)]
    public class ValueLogger : ReportBase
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
        public ValueLogger(IContainer container, string siteTreeNodeName)
            : base(container, siteTreeNodeName, LocalizedResources.GetResourceBytes15())
        {
            // Title and subtitle are applied once here, after the base constructor has received
            // the resource bytes.
            Title(StringTable.nnc());
            Subtitle(StringTable.ValueSubtitle());
        }
        #endregion

        /// <summary>
        /// 현재 시각이 포함된 보고서 파일 경로를 만듭니다.
        /// </summary>
        /// <param name="folder">보고서 폴더입니다.</param>
        /// <returns>보고서 파일 경로입니다.</returns>
        public static string BuildFilePath(string folder)
        {
            // The name is the ValueFilePrefix, then the formatted current time, then the otd()
            // suffix, joined to folder with Path.Combine.
            string stamp = DateFormatter.FormatTimestamp(DateTime.Now);
            string fileName = StringTable.ValueFilePrefix() + stamp + StringTable.otd();
            return Path.Combine(folder, fileName);
        }

        /// <summary>
        /// 요약 영역에 한 줄을 기록합니다.
        /// </summary>
        /// <param name="record">기록할 항목입니다.</param>
        public void WriteRecord(ValueRecord record)
        {
            // The start cell is looked up only on the first call. Later calls continue from the
            // advanced cursor.
            if (_simpleObject == null)
            {
                _simpleObject = GetTotalsSection().FindCell(StringTable.SummaryStartCell());
            }

            // Columns 1, 3, 5 and 8 take the name, the lower bound, the unit and the upper bound.
            // Columns 2, 4, 6 and 7 take the GetString67 filler.
            MeasurementGroup summary = new MeasurementGroup(StringTable.SummaryGroup());
            summary.AddOrReplace(new Setting(StringTable.SummaryColumn1(), record.GetName(), ReportFlags.None));
            summary.AddOrReplace(new Setting(StringTable.SummaryColumn2(), StringTable.GetString67(), ReportFlags.None));
            summary.AddOrReplace(new Setting(StringTable.SummaryColumn3(), record.GetLowerBound(), ReportFlags.None));
            summary.AddOrReplace(new Setting(StringTable.SummaryColumn4(), StringTable.GetString67(), ReportFlags.None));
            summary.AddOrReplace(new Setting(StringTable.SummaryColumn5(), record.GetUnit(), ReportFlags.None));
            summary.AddOrReplace(new Setting(StringTable.SummaryColumn6(), StringTable.GetString67(), ReportFlags.None));
            summary.AddOrReplace(new Setting(StringTable.SummaryColumn7(), StringTable.GetString67(), ReportFlags.None));
            summary.AddOrReplace(new Setting(StringTable.SummaryColumn8(), record.GetUpperBound(), ReportFlags.None));

            // The group's Tags go into the cursor cell, and the cursor moves Right for the next
            // record.
            _simpleObject.SetValue((object)summary.Tags);
            _simpleObject = _simpleObject.Right();
        }

        /// <summary>
        /// 요약 영역에 여러 항목을 기록합니다.
        /// </summary>
        /// <param name="records">기록할 항목들입니다.</param>
        public void WriteRecords(List<ValueRecord> records)
        {
            // Records are written in list order through the shared cursor. An empty list writes
            // nothing.
            foreach (ValueRecord record in records)
                WriteRecord(record);
        }

        /// <summary>
        /// 값 표를 기록합니다.
        /// </summary>
        /// <param name="records">기록할 항목들입니다.</param>
        public void WriteValueRows(List<ValueRecord> records)
        {
            // The header starts with the value column under ValueColumnKey, then adds one column
            // per record under ToKey(0), ToKey(1) and so on.
            MeasurementGroup header = new MeasurementGroup(StringTable.ovv());
            header.AddOrReplace(new Setting(StringTable.ValueColumnKey(), StringTable.CachedText982(), StringTable.GetString598(), ReportFlags.None));

            int index = 0;
            foreach (ValueRecord record in records)
            {
                // Each record's label is the name, the lower bound and the unit, joined with
                // GetString40.
                string label = record.GetName() + StringTable.GetString40() + record.GetLowerBound()
                    + StringTable.GetString40() + record.GetUnit();
                header.AddOrReplace(new Setting(NumberFormatter2.ToKey(index), label, StringTable.GetString600(), ReportFlags.None));
                index++;
            }

            // The header tags and labels fill the first two positions of the PrimarySheetName row,
            // and data rows start at the third.
            SheetCell cell = GetRows().Row(StringTable.PrimarySheetName()).Cell(StringTable.CachedText1124());
            cell.SetValue((object)header.Tags);
            cell = cell.Right();
            cell.SetValue((object)header.Labels);
            cell = cell.Right();

            // The row count comes from records[0]'s values, so the list must not be empty and
            // every record needs at least that many auxiliary values.
            for (int row = 0; row < records[0].GetValues().Count; row++)
            {
                MeasurementGroup values = new MeasurementGroup(StringTable.RowGroup());
                // The index is reset for every row, so each row's keys match the header's
                // per-record keys.
                index = 0;
                // The value column of each row is records[0]'s value at that row, shared by all
                // record columns.
                values.AddOrReplace(new Setting(StringTable.ValueColumnKey(), records[0].GetValues()[row].ValueAsDouble(), ReportFlags.None));

                foreach (ValueRecord record in records)
                {
                    // Each record contributes its auxiliary value at the same row position.
                    values.AddOrReplace(new Setting(NumberFormatter2.ToKey(index), record.GetAuxiliaryValues()[row].ValueAsDouble(), ReportFlags.None));
                    index++;
                }

                // Each row is one group of tags, and the cursor steps Right after it.
                cell.SetValue((object)values.Tags);
                cell = cell.Right();
            }
        }

        /// <summary>
        /// 저장된 통합 문서에서 항목을 읽습니다.
        /// </summary>
        /// <param name="workbook">읽을 통합 문서입니다.</param>
        /// <returns>읽은 항목입니다.</returns>
        public static ValueRecord ReadRecord(Workbook workbook)
        {
            // The name, unit and lower bound come from InfoCell1, InfoCell2 and InfoCell3 of the
            // nmz row. A non-string cell gives null because of the "as string" cast.
            SheetRow info = workbook.GetRows().Row(StringTable.nmz());
            string name = info.Cell(StringTable.InfoCell1()).GetValue() as string;
            string unit = info.Cell(StringTable.InfoCell2()).GetValue() as string;
            string lowerBound = info.Cell(StringTable.InfoCell3()).GetValue() as string;
            // The file name is passed as the fourth constructor argument, so it becomes the
            // record's upper bound.
            string fileName = workbook.FileName();
            ValueRecord record = new ValueRecord(name, unit, lowerBound, fileName);

            SheetRow data = workbook.GetRows().Row(StringTable.DataSheetName());
            SheetCell valueCell = data.Cell(StringTable.DataColumn1());
            SheetCell auxiliaryCell = data.Cell(StringTable.DataColumn2());

            // Reading stops at the first empty auxiliary cell. The value cell is unboxed to double
            // without a check, so it must hold a double wherever the auxiliary cell does.
            while (auxiliaryCell.GetValue() != null)
            {
                double auxiliary = (double)auxiliaryCell.GetValue();
                double value = (double)valueCell.GetValue();
                // The key is formatted from the value and is shared by both groups, so each
                // sample's value and auxiliary entries line up.
                string key = string.Format(StringTable.ValueKeyFormat(), value);

                record.GetAuxiliaryValues().AddOrReplace(new Setting(key, auxiliary, ReportFlags.None));
                record.GetValues().AddOrReplace(new Setting(key, value, ReportFlags.None));

                // Both cursors advance together to stay on the same sample.
                auxiliaryCell = auxiliaryCell.Right();
                valueCell = valueCell.Right();
            }

            return record;
        }

        /// <summary>
        /// 값 하나의 기록입니다.
        /// </summary>
        public class ValueRecord
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly string _name;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly string _unit;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly string _lowerBound;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly string _upperBound;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly MeasurementGroup _values;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly MeasurementGroup _auxiliaryValues;

            /// <summary>
            /// Both groups start empty and are filled by ReadRecord through the getters.
            /// </summary>
            public ValueRecord(string name, string unit, string lowerBound, string upperBound)
            {
                _name = name;
                _unit = unit;
                _lowerBound = lowerBound;
                _upperBound = upperBound;
                _values = new MeasurementGroup(StringTable.ValueGroup());
                _auxiliaryValues = new MeasurementGroup(StringTable.ValuesGroup());
            }

            public string GetName() => _name;

            public string GetUnit() => _unit;

            public string GetLowerBound() => _lowerBound;

            public string GetUpperBound() => _upperBound;

            public MeasurementGroup GetValues() => _values;

            public MeasurementGroup GetAuxiliaryValues() => _auxiliaryValues;
        }
    }
}
