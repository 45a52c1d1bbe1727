/*
 * Builds a report of lower/upper value pairs on top of ReportBase in three ways: summary lines in
 * the totals section, a pair table, and records read back from a saved workbook. WriteRecord keeps
 * a cursor cell in _simpleObject, found on first use and moved one step Right after each write, so
 * successive summaries fill consecutive positions. WritePairRows writes two columns per record,
 * runs for at most MaxRows rows, and stops at the first row where no record has data left, so
 * records of different lengths are padded with filler. ReadRecord walks two parallel cells until
 * the high cell is empty and fills a PairRecord's low and high groups under a key built from the
 * low value.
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
    /// 하한/상한 값 쌍의 계측 결과 보고서를 작성하는 클래스 입니다.
    /// </summary>
    [ToolboxItem(false)]
    public class PairLogger : ReportBase
    {
        #region [ 멤버 필드 ]

        /// <summary>
        /// 기록할 수 있는 최대 행 수입니다.
        /// </summary>
        private const int MaxRows = 10000;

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
        public PairLogger(IContainer container, string siteTreeNodeName)
            : base(container, siteTreeNodeName, LocalizedResources.GetResourceBytes11())
        {
            // Title and subtitle are applied once here, after the base constructor has received
            // the resource bytes.
            Title(StringTable.nnc());
            Subtitle(StringTable.PairSubtitle());
        }

        #endregion

        /// <summary>
        /// 현재 시각이 포함된 보고서 파일 경로를 만듭니다.
        /// </summary>
        /// <param name="folder">보고서 폴더입니다.</param>
        /// <returns>보고서 파일 경로입니다.</returns>
        public static string BuildFilePath(string folder)
        {
            // The name is the PairFilePrefix, then the formatted current time, then the otd()
            // suffix, joined to folder with Path.Combine.
            string stamp = DateFormatter.FormatTimestamp(DateTime.Now);
            string fileName = StringTable.PairFilePrefix() + stamp + StringTable.otd();
            return Path.Combine(folder, fileName);
        }

        /// <summary>
        /// 요약 영역에 한 줄을 기록합니다.
        /// </summary>
        /// <param name="record">기록할 항목입니다.</param>
        public void WriteRecord(PairRecord record)
        {
            // The start cell is looked up only on the first call. Later calls continue from the
            // advanced cursor instead of overwriting the first position.
            if (_simpleObject == null)
            {
                _simpleObject = GetTotalsSection().FindCell(StringTable.SummaryStartCell());
            }

            // Columns 1, 3, 5 and 8 take the name, the lower value, the unit and the upper value.
            // Columns 2, 4, 6 and 7 take the GetString67 filler.
            MeasurementGroup summary = new MeasurementGroup(StringTable.SummaryGroup());
            summary.AddOrReplace(new Setting(StringTable.SummaryColumn1(), record.GetName(), ReportFlags.None));
            summary.AddOrReplace(new Setting(StringTable.SummaryColumn2(), StringTable.GetString67(), ReportFlags.None));
            summary.AddOrReplace(new Setting(StringTable.SummaryColumn3(), record.GetLowerValue(), ReportFlags.None));
            summary.AddOrReplace(new Setting(StringTable.SummaryColumn4(), StringTable.GetString67(), ReportFlags.None));
            summary.AddOrReplace(new Setting(StringTable.SummaryColumn5(), record.GetUnit(), ReportFlags.None));
            summary.AddOrReplace(new Setting(StringTable.SummaryColumn6(), StringTable.GetString67(), ReportFlags.None));
            summary.AddOrReplace(new Setting(StringTable.SummaryColumn7(), StringTable.GetString67(), ReportFlags.None));
            summary.AddOrReplace(new Setting(StringTable.SummaryColumn8(), record.GetUpperValue(), ReportFlags.None));

            // The group's Tags go into the cursor cell. The cursor then moves Right, so the next
            // record lands in the following position.
            _simpleObject.SetValue((object)summary.Tags);
            _simpleObject = _simpleObject.Right();
        }

        /// <summary>
        /// 요약 영역에 여러 항목을 기록합니다.
        /// </summary>
        /// <param name="records">기록할 항목들입니다.</param>
        public void WriteRecords(List<PairRecord> records)
        {
            // Records are written in list order through the shared cursor. An empty list writes
            // nothing.
            foreach (PairRecord record in records)
                WriteRecord(record);
        }

        /// <summary>
        /// 값 쌍 표를 기록합니다. 모든 항목의 값이 끝나면 멈춥니다.
        /// </summary>
        /// <param name="records">기록할 항목들입니다.</param>
        public void WritePairRows(List<PairRecord> records)
        {
            // The header has no separate axis column. Each record contributes two consecutive
            // keys, so records A and B give keys ToKey(0) and ToKey(1) for A and ToKey(2) and
            // ToKey(3) for B.
            MeasurementGroup header = new MeasurementGroup(StringTable.ovv());
            int index = 0;
            foreach (PairRecord record in records)
            {
                // The first column of each pair uses the CachedText973 label with the SecondsUnit
                // unit.
                header.AddOrReplace(new Setting(NumberFormatter2.ToKey(index), StringTable.CachedText973(), StringTable.SecondsUnit(), ReportFlags.None));
                index++;

                // The second column's label is the name, the lower value and the unit, joined with
                // GetString40.
                string label = record.GetName() + StringTable.GetString40() + record.GetLowerValue()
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

            index = 0;
            // MaxRows (10000) caps the table. The loop normally ends sooner through the hasData
            // check below.
            for (int row = 0; row < MaxRows; row++)
            {
                MeasurementGroup values = new MeasurementGroup(StringTable.RowGroup());
                bool hasData = false;

                foreach (PairRecord record in records)
                {
                    // A record with fewer low values than the current row writes GetString67 into
                    // both of its columns. This keeps each record's pair in the same column
                    // positions as the header.
                    if (record.GetLowValues().Count > row)
                    {
                        hasData = true;
                        values.AddOrReplace(new Setting(NumberFormatter2.ToKey(index), record.GetLowValues()[row].ValueAsDouble(), ReportFlags.None));
                        index++;
                        // The high value is read at the same row as the low value, so each record
                        // needs at least as many high values as low values.
                        values.AddOrReplace(new Setting(NumberFormatter2.ToKey(index), record.GetHighValues()[row].ValueAsDouble(), ReportFlags.None));
                        index++;
                    }
                    else
                    {
                        values.AddOrReplace(new Setting(NumberFormatter2.ToKey(index), StringTable.GetString67(), ReportFlags.None));
                        index++;
                        values.AddOrReplace(new Setting(NumberFormatter2.ToKey(index), StringTable.GetString67(), ReportFlags.None));
                        index++;
                    }
                }

                // When every record has run out of values, the method returns before writing, so
                // no all-filler row ever reaches the sheet. With records of 3 and 5 values, rows 0
                // to 4 are written and row 5 ends the loop.
                if (!hasData)
                    return;

                cell.SetValue((object)values.Tags);
                // Each written row is one group of tags, and the cursor then steps Right.
                cell = cell.Right();
            }
        }

        /// <summary>
        /// 저장된 통합 문서에서 항목을 읽습니다.
        /// </summary>
        /// <param name="workbook">읽을 통합 문서입니다.</param>
        /// <returns>읽은 항목입니다.</returns>
        public static PairRecord ReadRecord(Workbook workbook)
        {
            // The name, unit and lower value come from InfoCell1, InfoCell2 and InfoCell3 of the
            // nmz row. A non-string cell gives null because of the "as string" cast.
            SheetRow info = workbook.GetRows().Row(StringTable.nmz());
            string name = info.Cell(StringTable.InfoCell1()).GetValue() as string;
            string unit = info.Cell(StringTable.InfoCell2()).GetValue() as string;
            string lowerValue = info.Cell(StringTable.InfoCell3()).GetValue() as string;
            // The file name is passed as the fourth constructor argument, so it becomes the
            // record's upper value.
            string fileName = workbook.FileName();
            PairRecord record = new PairRecord(name, unit, lowerValue, fileName);

            SheetRow data = workbook.GetRows().Row(StringTable.DataSheetName());
            SheetCell lowCell = data.Cell(StringTable.DataColumn1());
            SheetCell highCell = data.Cell(StringTable.DataColumn2());

            // Reading stops at the first empty high cell. The low cell is unboxed to double
            // without a check, so it must hold a double wherever the high cell does.
            while (highCell.GetValue() != null)
            {
                double low = (double)lowCell.GetValue();
                double high = (double)highCell.GetValue();
                // The key is formatted from the low value and is used in both groups, so each low
                // and high pair shares one key.
                string key = string.Format(StringTable.ValueKeyFormat(), low);

                record.GetLowValues().AddOrReplace(new Setting(key, low, ReportFlags.None));
                record.GetHighValues().AddOrReplace(new Setting(key, high, ReportFlags.None));

                // Both cursors advance together to stay on the same sample.
                highCell = highCell.Right();
                lowCell = lowCell.Right();
            }

            return record;
        }

        /// <summary>
        /// 값 쌍 하나의 기록입니다.
        /// </summary>
        public class PairRecord
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly string _name;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly string _unit;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly string _lowerValue;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly string _upperValue;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly MeasurementGroup _lowValues;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly MeasurementGroup _highValues;

            /// <summary>
            /// Both value groups start empty and are filled by ReadRecord through the getters.
            /// </summary>
            public PairRecord(string name, string unit, string lowerValue, string upperValue)
            {
                _name = name;
                _unit = unit;
                _lowerValue = lowerValue;
                _upperValue = upperValue;
                _lowValues = new MeasurementGroup(StringTable.PairGroup());
                _highValues = new MeasurementGroup(StringTable.ValuesGroup());
            }

            public string GetName() => _name;

            public string GetUnit() => _unit;

            public string GetLowerValue() => _lowerValue;

            public string GetUpperValue() => _upperValue;

            public MeasurementGroup GetLowValues() => _lowValues;

            public MeasurementGroup GetHighValues() => _highValues;
        }
    }
}
