/*
 * Adds an elapsed-seconds column in front of every row that ReportBase writes. AppendTotalRow
 * measures time from the base StartTime, which it sets on first use. AppendRow accumulates time
 * into _elapsedTime across calls, writes only while the enabled flag is set, and treats a pending
 * reset by counting exactly one second for that call. BuildReportPath composes a per-product log
 * folder and a file name from the instrument's and channel's serial numbers and the current time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using Allocation;
using App.Controls;
using App.Interop;
using App.Shell;
using App.Strings;
using App.Views;

namespace App.Reports
{
    /// <summary>
    /// 경과 시간과 함께 계측 결과를 기록하는 클래스 입니다.
    /// </summary>
    [ToolboxItem(false)]
    public class TimedLogger : ReportBase
    {
        #region [ 멤버 필드 ]

        /// <summary>
        /// 마지막으로 기록한 시각입니다.
        /// </summary>
        private DateTime _measureBeginTime = DateTime.MinValue;
        /// <summary>
        /// Running total reported by AppendRow. Only AppendRow changes it, and only by adding, so
        /// it keeps growing for the life of the instance.
        /// </summary>
        private TimeSpan _elapsedTime = TimeSpan.Zero;
        /// <summary>
        /// Backing flag for GetResetPending and SetResetPending. AppendRow clears it after handling
        /// it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _readyLoadProcess = false;
        /// <summary>
        /// Backing flag for GetEnabled and SetEnabled. It starts false, so AppendRow writes nothing
        /// until SetEnabled(true) is called.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _flagMeasBegin = false;

        #endregion

        #region [ 생성자 ]

        /// <summary>
        /// 인스턴스를 초기화 합니다.
        /// </summary>
        /// <param name="container">구성요소 컨테이너 입니다.</param>
        /// <param name="siteTreeNodeName">현장 트리 노드명 입니다.</param>
        public TimedLogger(IContainer container, string siteTreeNodeName)
            : base(container, siteTreeNodeName, LocalizedResources.GetResourceBytes12())
        {
            // Unlike the other report classes, this one also sets Notes in addition to the title
            // and subtitle.
            Title(StringTable.nnc());
            Subtitle(StringTable.TimedSubtitle());
            Notes(StringTable.TimedNotes());
        }

        #endregion

        /// <summary>
        /// 헤더 이름입니다.
        /// </summary>
        public static readonly string[] HeaderNames = new string[] { StringTable.ElapsedTimeHeader() };

        /// <summary>
        /// 계측기 정보와 현재 시각이 포함된 보고서 파일 경로를 만듭니다.
        /// </summary>
        /// <param name="instrument">계측기입니다.</param>
        /// <returns>보고서 파일 경로입니다.</returns>
        public static string BuildReportPath(Instrument instrument)
        {
            // The folder is the application logs folder plus a subfolder named after the
            // instrument's product name.
            string folder = Path.Combine(AppHost.LogsFolder(), instrument.Identity().ProductName());
            string stamp = DateFormatter.FormatTimestamp(DateTime.Now);
            string suffix = instrument.Identity().Website;
            string name = instrument.Identity().SerialNumber();
            string channelName = instrument.GetChannel().Identity().SerialNumber();
            // When Website is null or empty, GetString40 is used. Otherwise the Website value is
            // wrapped in GetString135 on both sides.
            string suffixPart = string.IsNullOrEmpty(suffix)
                ? StringTable.GetString40()
                : StringTable.GetString135() + suffix + StringTable.GetString135();
            // The name is GetString589, the instrument serial, the suffix part, the joiner, the
            // channel serial, the joiner, the timestamp and the otd() suffix, in that order.
            string fileName = StringTable.GetString589() + name + suffixPart + StringTable.FileNameJoiner()
                + channelName + StringTable.FileNameJoiner() + stamp + StringTable.otd();
            return Path.Combine(folder, fileName);
        }

        #region  [ Override Method ]

        /// <summary>
        /// 시작 시각부터의 경과 시간을 붙여 합계 행을 기록합니다.
        /// </summary>
        /// <param name="measData">계측 데이터 입니다.</param>
        public override void AppendTotalRow(MeasurementGroup measData)
        {
            // StartTime is set on the first call while it still holds MinValue, so the first total
            // row reports 0 seconds.
            if (System.DateTime.MinValue == StartTime)
                StartTime = System.DateTime.Now;

            TimeSpan ts = System.DateTime.Now - StartTime;

            MeasurementGroup new_meas_data = new MeasurementGroup(StringTable.RowGroup());
            // The elapsed time is truncated to whole seconds, so 59.9 s is written as 59.
            new_meas_data.AddOrReplace(new Setting(StringTable.CachedText973(), (int)ts.TotalSeconds, StringTable.SecondsUnit(), ReportFlags.None));

            // The elapsed column is added first, so it comes before the caller's measurements in
            // the group passed to the base.
            new_meas_data.AddRange(measData);

            base.AppendTotalRow(new_meas_data);
        }

        /// <summary>
        /// 누적 경과 시간을 붙여 계측 행을 기록합니다.
        /// </summary>
        /// <param name="measData">계측 데이터 입니다.</param>
        public override void AppendRow(MeasurementGroup measData)
        {
            // While disabled, the row is dropped and no elapsed time is accumulated.
            if (!GetEnabled())
                return;

            DateTime now = DateTime.Now;
            // On the first call the begin time becomes now, so that call adds zero to the total.
            if (DateTime.MinValue == _measureBeginTime)
                _measureBeginTime = now;

            if (GetResetPending())
            {
                // A pending reset moves the begin time back one second, so this call adds exactly
                // one second: a total of 120 s becomes 121 s. The flag is then cleared.
                _measureBeginTime = now.AddSeconds(-1d);
                SetResetPending(false);
            }

            // The total grows by the time since the previous enabled call: calls 5 s apart add 5
            // s. The begin time then moves to now for the next call.
            _elapsedTime = _elapsedTime.Add(now - _measureBeginTime);
            _measureBeginTime = now;

            MeasurementGroup new_meas_data = new MeasurementGroup(StringTable.RowGroup());
            // The accumulated total is truncated to whole seconds and placed ahead of the caller's
            // measurements.
            new_meas_data.AddOrReplace(new Setting(StringTable.CachedText973(), (int)_elapsedTime.TotalSeconds, StringTable.SecondsUnit(), ReportFlags.None));
            new_meas_data.AddRange(measData);

            base.AppendRow(new_meas_data);
        }

        #endregion

        public bool GetResetPending() => _readyLoadProcess;

        public void SetResetPending(bool value) => _readyLoadProcess = value;

        public bool GetEnabled() => _flagMeasBegin;

        public void SetEnabled(bool value) => _flagMeasBegin = value;
    }
}
