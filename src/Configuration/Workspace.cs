/*
 * Gives script code one object for dialogs, a row of numbered buttons, log output and measurement
 * drawing, all routed through the JobHost passed to the constructor. Each dialog method gets the
 * page from Core.ControlFlags(), builds and shows the dialog synchronously on the UI thread
 * through page.Invoke, and copies results into locals. If the dialog returned Abort (Cancel for
 * the connection dialog), it aborts the calling thread afterwards. Log text builds up in a shared
 * buffer through AppendText and is posted as one entry by WriteLine. Button numbers queued by
 * QueuePending run their callbacks in FlushPending, and drawing calls post commands to the same
 * ScriptRunner.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using App.Controls;
using App.Editor;
using App.Interop;
using App.Strings;
using App.Views;
using App.Xml;
using Allocation;

namespace Configuration
{
    /// <summary>
    /// スクリプトエンジン基本クラス
    /// </summary>
    public class Workspace
    {
        /// <summary>
        /// Host that every member reaches through Core to get the ScriptRunner and page; it is also
        /// handed to each Channel so buttons post through the same runner.
        /// </summary>
        private readonly JobHost core;

        #region ダイアログ系

        #region システム関係

        /// <summary>
        /// 中断確認ダイアログ
        /// </summary>
        public void ShowAbortDialog()
        {
            // The dialog must be created and shown on the page's UI thread, so all form work
            // happens inside Invoke, which waits for the lambda to finish before continuing.
            PageControl page = Core.ControlFlags().Page;
            bool abort = false;
            page.Invoke(new Action(() =>
            {
                InfoDialog dlg = new InfoDialog();
                dlg.TopMost = true;
                DialogResult sel = dlg.ShowDialog(AppHost.MainControl());
                if (DialogResult.Abort == sel) abort = true;
                page.OwnerForm.EnsureVisible();
            }));
            // The abort runs after Invoke returns so that it hits the calling script thread;
            // inside the lambda, CurrentThread would be the UI thread.
            if (abort) Thread.CurrentThread.Abort();
        }

        /// <summary>
        /// Listなどから選択するダイアログ
        /// </summary>
        public T SelectByKey<T>(IEnumerable<T> data) where T : Controller
        {
            // Keys join product name and serial number. Two controllers with the same pair
            // overwrite each other, so only the last one can be picked.
            var dic = new Dictionary<string, T>();

            foreach (var d in data) {
                string itemKey = d.Identity().ProductName() + StringTable.CachedText838() + d.Identity().SerialNumber();
                dic[itemKey] = d;
            }

            // If data is empty the key list is empty, and ChooseFromList throws ArgumentException
            // before any dialog appears.
            string value = ChooseItem(StringTable.GetSelectControllerCaption(), dic.Keys.ToList());
            // The chosen text is always one of the dictionary keys, so the lookup returns the
            // controller that produced it.
            return dic[value];
        }

        /// <summary>
        /// 文字列入力ダイアログ
        /// </summary>
        public string Prompt(string text, string hint)
        {
            var label = StringTable.GetPromptLabel();

            // Passes a null title, so the dialog hint stays unset; the prompt label comes from the
            // string table rather than from the caller.
            return PromptWithDefault(label, text, hint, null);
        }
        /// <summary>
        /// 文字列入力ダイアログ
        /// </summary>
        public string PromptWithDefault(string label, string text, string hint, string title)
        {
            // A label is required; an empty one throws before the UI thread is touched.
            if (string.IsNullOrEmpty(label)) throw new ConfigurationException(StringTable.GetLabelRequiredMessage());
            PageControl page = Core.ControlFlags().Page;
            bool abort = false;
            // Starts as the caller's text so the dialog opens prefilled with it. The value read
            // back after ShowDialog is returned whatever the result, so a non-Abort close still
            // yields the edited text.
            string rtVal = text;
            page.Invoke(new Action(() =>
            {
                page.OwnerForm.EnsureVisible();
                InputDialog dlg;
                dlg = new InputDialog(true, false);
                dlg.TopMost = true;
                dlg.Hint = title;
                dlg.Message = label;
                dlg.Input = rtVal;
                dlg.ValidationPattern = hint;
                // Unlike ShowTextDialog, this path also sets a validation pattern from hint and a
                // delimiter set of carriage return and tab.
                dlg.Delimiters = new char[] { '\r', '\t' };
                DialogResult sel = dlg.ShowDialog(AppHost.MainControl());
                rtVal = dlg.Input;
                if (DialogResult.Abort == sel) abort = true;
            }));
            if (abort) Thread.CurrentThread.Abort();
            return rtVal;
        }

        /// <summary>
        /// 時間間隔選択ダイアログ（整数秒）
        /// </summary>
        public int PickTimeout()
        {
            // Labels and values are parallel arrays and must keep the same length and order. For
            // example, the third label maps through index 2 to 5 seconds.
            string[] labels = new string[] {
                StringTable.GetOption1s(), StringTable.GetOption2s(), StringTable.GetOption5s(), StringTable.GetOption10s(),
                StringTable.GetOption30s(), StringTable.GetOption1min(), StringTable.GetOption2min(), StringTable.GetOption5min() };
            int[] values = new int[] { 1, 2, 5, 10, 30, 60, 120, 300 };
            string caption = StringTable.GetSelectIntervalCaption();
            // A string[] is usable as object[] through array covariance, so the same labels pass
            // straight to ChooseItem.
            object[] items = labels;
            string selected = ChooseItem(caption, items);
            List<string> labelList = new List<string>(labels);
            // If two labels ever resolved to the same text, IndexOf would return the first, so the
            // later value could never be returned.
            int index = labelList.IndexOf(selected);
            return values[index];
        }

        /// <summary>
        /// 時間間隔選択ダイアログ（秒）
        /// </summary>
        public double PickInterval()
        {
            // Ten labels pair with ten values in seconds. Picking the first label returns 0.05,
            // which is 50 ms.
            string[] labels = new string[] {
                StringTable.GetOption50ms(), StringTable.GetOption100ms(), StringTable.GetOption200ms(), StringTable.GetOption500ms(),
                StringTable.GetOption1s(), StringTable.GetOption5s(), StringTable.GetOption10s(), StringTable.GetOption20s(),
                StringTable.GetOption30s(), StringTable.GetOption60s() };
            double[] values = new double[] { 0.05, 0.1, 0.2, 0.5, 1d, 5d, 10d, 20d, 30d, 60d };
            string caption = StringTable.GetSelectIntervalCaption();
            object[] items = labels;
            string selected = ChooseItem(caption, items);
            List<string> labelList = new List<string>(labels);
            int index = labelList.IndexOf(selected);
            return values[index];
        }

        /// <summary>
        /// 測定器接続ダイアログ
        /// </summary>
        public Controller OpenDocument(string title = null, string hint = null)
        {
            // Title is given a default when empty, but neither title nor hint is passed to
            // ScanDialog.
            PageControl page = Core.ControlFlags().Page;
            if (string.IsNullOrEmpty(title)) title = StringTable.GetSelectControllerTitle();
            bool abort = false;
            string name = null;
            uint id = 0u;
            // Defaults are used only until the dialog fills in the address; if the dialog is
            // cancelled, the thread aborts before the defaults could be used.
            ConnectionOptions options = ConnectionOptions.CreateDefault();
            page.Invoke(new Action(() =>
            {
                page.OwnerForm.EnsureVisible();
                ScanDialog dlg;
                dlg = new ScanDialog();
                DialogResult sel = dlg.ShowDialog(AppHost.MainControl());
                // Here Cancel, not Abort, is what ends the calling thread; every other result
                // reads the selected device.
                if (DialogResult.Cancel == sel)
                {
                    abort = true;
                }
                else
                {
                    name = dlg.SelectedDevice.GetServerName();
                    id = dlg.SelectedDevice.GetTimeout();
                    options = dlg.Address;
                }
            }));
            if (abort) Thread.CurrentThread.Abort();
            // The controller gets the server name and the timeout value read from the selected
            // device, then the chosen address options.
            Controller controller = new Controller((IContainer)Core, name, id);
            controller.Address(options);
            return controller;
        }

        /// <summary>
        /// 測定器接続ダイアログ（ポート名を返す）
        /// </summary>
        public string GetDocumentPath(string title, string hint = null)
        {
            Controller controller = OpenDocument(title, hint);
            // Goes through the full connection dialog, so a cancel aborts the thread here as well.
            return controller.PortName;
        }

        /// <summary>
        /// メッセージ表示ダイアログ
        /// </summary>
        public void ShowInfo(string label, string message)
        {
            // Calls the three-argument overload with a null title.
            ShowInfo(label, message, null);
        }

        /// <summary>
        /// メッセージ表示ダイアログ
        /// </summary>
        public void ShowInfo(string label, string message, string title)
        {
            // Both the label and the message must be non-empty; either check throws
            // ConfigurationException before any UI work.
            if (string.IsNullOrEmpty(label)) throw new ConfigurationException(StringTable.GetLabelRequiredMessage());
            if (string.IsNullOrEmpty(message)) throw new ConfigurationException(StringTable.GetMessageRequiredMessage());
            PageControl page = Core.ControlFlags().Page;
            bool abort = false;
            page.Invoke(new Action(() =>
            {
                page.OwnerForm.EnsureVisible();
                ConfirmDialog2 dlg;
                dlg = new ConfirmDialog2(true);
                dlg.TopMost = true;
                dlg.Title = title;
                dlg.Label = label;
                dlg.Message = message;

                DialogResult sel = dlg.ShowDialog(AppHost.MainControl());
                if (DialogResult.Abort == sel) abort = true;
            }));
            if (abort) Thread.CurrentThread.Abort();
        }

        /// <summary>
        /// 文字列入力ダイアログ
        /// </summary>
        private string ShowTextDialog(string label, string text, string title, bool multiline)
        {
            // Shared body for the QueryText variants. It works like PromptWithDefault but sets no
            // validation pattern or delimiters and passes multiline through to the dialog.
            if (string.IsNullOrEmpty(label)) throw new ConfigurationException(StringTable.GetLabelRequiredMessage());
            PageControl page = Core.ControlFlags().Page;
            bool abort = false;
            // The edited input is read back after any result other than Abort and returned to the
            // caller.
            string rtVal = text;
            page.Invoke(new Action(() =>
            {
                page.OwnerForm.EnsureVisible();
                InputDialog dlg;
                dlg = new InputDialog(true, multiline);
                dlg.TopMost = true;
                dlg.Hint = title;
                dlg.Message = label;
                dlg.Input = rtVal;
                DialogResult sel = dlg.ShowDialog(AppHost.MainControl());
                rtVal = dlg.Input;
                if (DialogResult.Abort == sel) abort = true;
            }));
            if (abort) Thread.CurrentThread.Abort();
            return rtVal;
        }

        /// <summary>
        /// 文字列入力ダイアログ
        /// </summary>
        public string QueryText(string label, string text) => ShowTextDialog(label, text, null, false);

        /// <summary>
        /// 文字列入力ダイアログ
        /// </summary>
        public string QueryTextWithDefault(string label, string text, string title) => ShowTextDialog(label, text, title, false);

        /// <summary>
        /// 複数行文字列入力ダイアログ
        /// </summary>
        public string QueryTextRaw(string label, string text) => ShowTextDialog(label, text, null, true);

        /// <summary>
        /// 文字列入力ダイアログ
        /// </summary>
        public string QueryTextWithDefault2(string label, string text, string title) => ShowTextDialog(label, text, title, false);

        /// <summary>
        /// Yes/No選択ダイアログ
        /// </summary>
        public bool Confirm(string label, string message)
        {
            // Calls ConfirmWithDefault with a null title.
            return ConfirmWithDefault(label, message, null);
        }

        /// <summary>
        /// Yes/No選択ダイアログ
        /// </summary>
        public bool ConfirmWithDefault(string label, string message, string title)
        {
            // Only the label is checked; message may be empty here, unlike ShowInfo.
            if (string.IsNullOrEmpty(label)) throw new ConfigurationException(StringTable.GetLabelRequiredMessage());
            PageControl page = Core.ControlFlags().Page;
            bool abort = false;
            bool val = false;
            page.Invoke(new Action(() =>
            {
                page.OwnerForm.EnsureVisible();
                ConfirmDialog dlg;
                dlg = new ConfirmDialog(true);
                dlg.TopMost = true;
                dlg.Title = title;
                dlg.Label = label;
                dlg.Message = message;

                DialogResult sel = dlg.ShowDialog(AppHost.MainControl());
                if (DialogResult.Abort == sel) abort = true;
                // Only Yes gives true; No, Cancel or closing the dialog leave val false.
                if (DialogResult.Yes == sel) val = true;
            }));
            if (abort) Thread.CurrentThread.Abort();
            return val;
        }

        /// <summary>
        /// 数値入力ダイアログ
        /// </summary>
        public uint ShowNumber(string label, string unit, uint defVal)
        {
            // Calls the four-argument overload with a null title.
            return ShowNumber(label, unit, defVal, null);
        }

        /// <summary>
        /// 数値入力ダイアログ
        /// </summary>
        public uint ShowNumber(string label, string unit, uint defVal, string title)
        {
            if (string.IsNullOrEmpty(label)) throw new ConfigurationException(StringTable.GetLabelRequiredMessage());
            PageControl page = Core.ControlFlags().Page;
            bool abort = false;
            // Starts at defVal, but dlg.Value is copied back after any result, so the caller gets
            // whatever value the dialog holds when it closes.
            uint val = defVal;
            page.Invoke(new Action(() =>
            {
                page.OwnerForm.EnsureVisible();
                NumberDialog dlg;
                dlg = new NumberDialog(true);
                dlg.TopMost = true;
                dlg.Title = title;
                dlg.Label = label;
                dlg.Unit = unit;
                dlg.Value = defVal;

                DialogResult sel = dlg.ShowDialog(AppHost.MainControl());
                val = dlg.Value;
                if (DialogResult.Abort == sel) abort = true;
            }));
            if (abort) Thread.CurrentThread.Abort();
            return val;
        }

        /// <summary>
        /// インデックスを返す選択ダイアログ
        /// </summary>
        public int ChooseFromList(string label, string title, IReadOnlyList<object> items)
        {
            // Checks run in a fixed order: empty label, then null items, then an empty list. Each
            // throws before the UI thread is touched.
            if (string.IsNullOrEmpty(label)) throw new ConfigurationException(StringTable.GetLabelRequiredMessage());
            if (items == null) throw new ArgumentNullException(StringTable.GetItemsParameterName());
            if (items.Count == 0) throw new ArgumentException(StringTable.GetItemsEmptyMessage());
            PageControl page = Core.ControlFlags().Page;
            int val = 0;
            bool abort = false;
            page.Invoke(new Action(() =>
            {
                page.OwnerForm.EnsureVisible();
                ListDialog dlg;
                dlg = new ListDialog(true);
                dlg.TopMost = true;
                dlg.Title = title;
                dlg.Label = label;

                // The dialog gets its own copy of the list, so it cannot change the caller's
                // collection.
                dlg.Items = new List<object>(items);
                DialogResult sel = dlg.ShowDialog(AppHost.MainControl());
                // Returns the dialog's selected index as is; ChooseItem uses it to index the
                // original list.
                val = dlg.SelectedIndex;

                if (DialogResult.Abort == sel) abort = true;
            }));
            if (abort) Thread.CurrentThread.Abort();
            return val;
        }

        /// <summary>
        /// 選択ダイアログ
        /// </summary>
        public string ChooseItem(string label, string title, IReadOnlyList<object> items)
        {
            // The cast throws InvalidCastException if the chosen element is not a string.
            return (string)items[ChooseFromList(label, title, items)];
        }


        /// <summary>
        /// 選択ダイアログ
        /// </summary>
        public string ChooseItem(string label, IReadOnlyList<object> items)
        {
            // The cast to string picks the three-argument overload with a null title.
            return ChooseItem(label, (string)null, items);
        }


        /// <summary>
        /// 選択ダイアログ
        /// </summary>
        public string ChooseItem(string label, params object[] items)
        {
            // params lets callers pass items inline. The array is cast to IReadOnlyList<object> so
            // it goes to the list overload.
            return ChooseItem(label, (string)null, (IReadOnlyList<object>)items);
        }

        /// <summary>
        /// 選択ダイアログ
        /// </summary>
        public int ChooseIndex(string label, IReadOnlyList<object> items)
        {
            // Same as ChooseItem but returns the position instead of the text.
            return ChooseFromList(label, null, items);
        }

        #endregion
        #endregion

        #region 測定関係
        /// <summary>
        /// ボタン一覧
        /// </summary>
        public IReadOnlyList<Channel> Channels => channels.AsReadOnly();

        /// <summary>
        /// Fixed shortcuts for indexes 0 to 15. The list length comes from
        /// ScriptEditorForm.GetIconSize() in the constructor, so any shortcut past that count
        /// throws on access.
        /// </summary>
        public Channel Channel0 { get => Channels[0]; }
        public Channel Channel1 { get => Channels[1]; }
        public Channel Channel2 { get => Channels[2]; }
        public Channel Channel3 { get => Channels[3]; }
        public Channel Channel4 { get => Channels[4]; }
        public Channel Channel5 { get => Channels[5]; }
        public Channel Channel6 { get => Channels[6]; }
        public Channel Channel7 { get => Channels[7]; }
        public Channel Channel8 { get => Channels[8]; }
        public Channel Channel9 { get => Channels[9]; }
        public Channel Channel10 { get => Channels[10]; }
        public Channel Channel11 { get => Channels[11]; }
        public Channel Channel12 { get => Channels[12]; }
        public Channel Channel13 { get => Channels[13]; }
        public Channel Channel14 { get => Channels[14]; }
        public Channel Channel15 { get => Channels[15]; }

        /// <summary>
        /// 全ボタンの初期化
        /// </summary>
        public void ResetChannels()
        {
            // SetName with an empty string already posts the hide command, so each channel's hide
            // command is posted twice by this loop.
            foreach (var channel in Channels)
            {
                channel.SetName(String.Empty);
                channel.SetCallback((Action<Channel>)null);
                channel.Refresh(false);
            }

        }
        /// <summary>
        /// ボタンの設定
        /// </summary>
        public void SetChannel(int rt, string val, Action<Channel> action = null)
        {
            // Accepts 0 through Count−1. For example, with 16 channels, rt = 16 or −1 throws with
            // a message built from the count, a range name and the rejected value.
            if (!(0 <= rt && Channels.Count > rt))
            {
                string message = string.Format(StringTable.GetChannelRangeFormat(), Channels.Count, StringTable.GetChannelRangeName(), rt);
                throw new Exception(message);
            }
            // Set installs the callback before the name, so the action is in place by the time the
            // button is shown.
            Channels[rt].Set(val, action);
        }

        #endregion


        #region キューからの処理
        /// <summary>
        /// Button numbers waiting to run, shared between QueuePending and FlushPending.
        /// </summary>
        private Queue<int> Pending { get => pending; }
        /// <summary>
        /// キューにボタン番号を入れる
        /// </summary>
        internal void QueuePending(int hnum)
        {
            // A number already waiting is not queued again, so repeated clicks before a flush run
            // the button only once.
            if (Pending.Contains(hnum)) return;
            Pending.Enqueue(hnum);
        }
        /// <summary>
        /// キューからボタンを取り出して実行
        /// </summary>
        internal void FlushPending()
        {
            while (Pending.Count != 0)
            {
                // The number is peeked, not dequeued, so it stays in the queue while its callback
                // runs. A QueuePending of the same number during the callback is therefore
                // ignored.
                int hnum = Pending.Peek();
                var button = Channels[hnum];
                try
                {
                    // Without a callback, the button is handed to the host's OnLogEntry.
                    if (button.Callback != null) button.Callback.Invoke(button);
                    else Core.OnLogEntry(button);
                }
                catch (Exception except)
                {
                    // A failing callback is logged, and the loop moves on to the next queued
                    // button instead of stopping.
                    LogException(except);
                }

                // Removed only after its handler has finished or failed.
                Pending.Dequeue();
            }


        }
        #endregion

        #region GUI側設定関連
        /// <summary>
        /// ログ出力
        /// </summary>
        public void WriteLog(string path)
        {
            // Failures, including those from the runner call or the file write, go to
            // ErrorReporter and are not thrown to the script.
            try
            {
                ScriptRunner taget = Core.ControlFlags();
                // The runner is asked for the log text with the path as argument. The result is
                // cast to string and written to that same path.
                File.WriteAllText(path, (string)taget.Call(StringTable.GetWriteLogCommand(), path));


            }
            catch (Exception e)
            {
                ErrorReporter.Report(e);
            }
        }
        /// <summary>
        /// Same pattern as WriteLog, but with the trace command.
        /// </summary>
        public void WriteTrace(string path)
        {
            try
            {
                ScriptRunner target = Core.ControlFlags();
                File.WriteAllText(path, (string)target.Call(StringTable.GetWriteTraceCommand(), path));

            }
            catch (Exception e)
            {
                ErrorReporter.Report(e);
            }
        }



        /// <summary>
        /// ログ消去
        /// </summary>
        public void ClearLog()
        {
            ScriptRunner taget = Core.ControlFlags();
            taget.Post(StringTable.GetClearLogCommand(), null);

        }

        /// <summary>
        /// Posts the three values in the order ms, s, m as one int array.
        /// </summary>
        public void SetRange(int ms, int s, int m)
        {
            ScriptRunner target = Core.ControlFlags();
            target.Post(StringTable.GetSetRangeCommand(), new int[] { ms, s, m });
        }

        /// <summary>
        /// Reuses the set-range command with hrs in the first slot and −1 in the other two.
        /// </summary>
        public void SetValue(int hrs)
        {
            ScriptRunner target = Core.ControlFlags();
            target.Post(StringTable.GetSetRangeCommand(), new int[] { hrs, -1, -1 });

        }


        /// <summary>
        /// Always throws NotSupportedException.
        /// </summary>
        public void Unsupported()
        {
            throw new NotSupportedException(StringTable.GetUnsupportedMessage());
        }


        public void ResetView()
        {
            ScriptRunner taget = Core.ControlFlags();
            taget.Post(StringTable.GetResetViewCommand(), null);
        }

        public void ShowMeasurement(MeasurementGroup st)
        {
            ScriptRunner target = Core.ControlFlags();
            target.Post(StringTable.GetShowMeasurementCommand(), st);
        }

        public void ClearMeasurements()
        {
            ScriptRunner taget = Core.ControlFlags();
            taget.Post(StringTable.GetClearMeasurementsCommand(), null);
        }

        /// <summary>
        /// Wraps the single group in a one-element array for AddMeasurements.
        /// </summary>
        public void AddMeasurement(MeasurementGroup circ)
        {
            MeasurementGroup[] cirarr = new MeasurementGroup[] { circ };

            AddMeasurements(cirarr);
        }
        /// <summary>
        /// Sets Group on the caller's own object, so the change remains visible to the caller after
        /// the call.
        /// </summary>
        public void AddNamedMeasurement(string text, MeasurementGroup circ)
        {
            List<MeasurementGroup> coordList = new List<MeasurementGroup>();
            coordList.Add(circ);
            MeasurementGroup[] cirarr = coordList.ToArray();

            cirarr.ToList().ForEach(vl =>
            {
                vl.Group = text;
            });

            AddMeasurements(cirarr);

        }


        /// <summary>
        /// 図の描画
        /// </summary>
        public void AddMeasurements(MeasurementGroup[] circarr)
        {
            ScriptRunner target = Core.ControlFlags();
            // Array.Clone is a shallow copy. Later changes to the caller's array slots do not
            // reach the posted array, but the MeasurementGroup objects are shared.
            Object marshallobj = circarr.Clone();
            target.Post(StringTable.GetAddMeasurementsCommand(), marshallobj);

        }
        /// <summary>
        /// 測定値の描画
        /// </summary>
        public void AddMeasurementSet(string label, params Setting[] measvalues)
        {
            // Here label becomes the group's constructor name; compare AddNamedMeasurementSet,
            // where label goes to Group instead.
            var stackpar = new MeasurementGroup(label);
            stackpar.AddValues(measvalues);
            AddMeasurement(stackpar);

        }

        /// <summary>
        /// 測定値の描画
        /// </summary>
        public void AddNamedMeasurementSet(string label, string itemName, params Setting[] measvalues)
        {
            // itemName is the name and label is stored as Group, the reverse of
            // AddMeasurementSet's use of label.
            var stackpar = new MeasurementGroup(itemName);

            stackpar.Group = label;
            stackpar.AddValues(measvalues);
            AddMeasurement(stackpar);

        }


        /// <summary>
        /// 測定器表示
        /// </summary>
        public void WriteRunDetails(ContactRecord mes)
        {
            // The port-name prefix selects one of two attribute strings for the last line:
            // port-based when it matches, address and timeout when it does not.
            bool isEmulated = mes.Store.PortName.StartsWith(StringTable.GetString757());
            string deviceAttr = string.Format(StringTable.GetDeviceAttributeFormat(), mes.Store.Address(), mes.Store.Timeout);
            string emuAttr = string.Format(StringTable.GetEmulatorAttributeFormat(), mes.Store.Port);
            string attribute = isEmulated ? emuAttr : deviceAttr;

            // Each field is written as its own log entry, label first, through WriteLine.
            WriteLine(StringTable.GetPrefixLabel() + mes.ProductName());
            WriteLine(StringTable.GetEmailLabel() + mes.SerialNumber());
            WriteLine(StringTable.GetPhoneLabel() + mes.Phone);
            WriteLine(StringTable.GetMobileLabel() + mes.Mobile);
            WriteLine(StringTable.GetFaxLabel() + mes.Fax);
            WriteLine(StringTable.GetWebsiteLabel() + mes.Website);
            WriteLine(StringTable.GetCompanyLabel() + mes.Company);
            WriteLine(StringTable.GetFullNameLabel() + mes.FullName);
            WriteLine(StringTable.GetStreetLabel() + mes.Street);
            WriteLine(StringTable.GetCityLabel() + mes.City + StringTable.GetCitySuffix());
            WriteLine(StringTable.GetRegionLabel() + mes.Region);
            // The store line joins the port name and the chosen attribute with a separator string.
            WriteLine(StringTable.GetStoreLabel() + mes.Store.PortName + StringTable.GetString40() + attribute);
        }

        public void WriteValues(DeviceDescriptor org)
        {
            // One log line per attribute, formatted with invariant culture through
            // AppendFormatted.
            foreach (var kv in org.Attributes)
            {
                AppendFormatted(StringTable.GetValuePairFormat(), kv.Key, StringTable.GetValuePrefix() + kv.Value);
            }
        }
        #endregion


        #region ログ系
        /// <summary>
        /// 最終パス取得
        /// </summary>
        /// <returns></returns>
        public string LastPath
        {
            get
            {
                // Queries the runner each time the property is read; nothing is cached.
                ScriptRunner target = Core.ControlFlags();
                var log = target.Call(StringTable.GetLastPathCommand(), null);
                // A null result becomes an empty string. Any other non-string result would throw
                // InvalidCastException on the cast.
                if (log == null) return String.Empty;
                return (string)log;
            }
        }

        /// <summary>
        /// 最終名称取得
        /// </summary>
        /// <returns></returns>
        public string LastName
        {
            get
            {
                // Same query pattern as LastPath with a different command.
                ScriptRunner target = Core.ControlFlags();
                var log = target.Call(StringTable.GetLastNameCommand(), null);
                if (log == null) return String.Empty;
                return (string)log;
            }
        }

        #region 標準ログ
        /// <summary>
        /// エラーログ表示
        /// </summary>
        public void LogException(Exception except)
        {
            // Logs only the outer exception's message, without inner exceptions.
            LogExceptionChain(except, false);
        }

        /// <summary>
        /// エラーログ表示 recursive=trueで再帰表示
        /// </summary>
        public void LogExceptionChain(Exception except, bool recursive)
        {
            // One timestamp is taken per exception, so inner exceptions logged by recursion get
            // their own later times.
            string execTime = DateFormatter.Format(DateTime.Now);
            // Splitting on CR and LF with empty entries removed means "a\r\nb" gives two lines,
            // "a" and "b". An empty message writes nothing.
            string[] lines = except.Message.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < lines.Length; i++)
            {
                // Only the first line carries the error prefix and time; later lines get the other
                // prefix.
                if (i == 0)
                    WriteLine(StringTable.GetErrorPrefix() + execTime + StringTable.GetString55() + lines[i]);
                else
                    WriteLine(StringTable.GetString235() + lines[i]);
            }

            // Both operands are plain bools, so the non-short-circuit & gives the same result as
            // &&. Each level writes a separator, then recurses down the InnerException chain.
            if ((except.InnerException != null) & recursive) {
                WriteSeparator(DefaultLabels().InfoLabel());
                LogExceptionChain(except.InnerException, recursive);
            }
        }

        /// <summary>
        /// リスト・配列を文字列化して，任意のセパレータに結合する．
        /// </summary>
        public void WriteJoined(IReadOnlyList<object> list, string sep)
        {
            // A separator is added only once the text is non-empty. For example, [null, "x", "y"]
            // with "," gives "x,y", while ["a", null, "b"] gives "a,,b".
            string str = String.Empty;
            foreach (var item in list) {
                if (!String.IsNullOrEmpty(str))  str += sep;

                str += item?.ToString();
            }
            WriteLine(str);
        }



        /// <summary>
        /// 結果の表示.
        /// </summary>
        public void WriteReport(JobInfo mset)
        {
            // The prefix depends on IsComplete. These are the same string-table entries that
            // Labels returns as InfoLabel and ErrorLabel.
            string sumBase = mset.IsComplete() ? StringTable.GetString235() : StringTable.GetString241();

            string str = sumBase + string.Format(StringTable.GetJobSummaryFormat(), mset.Index(), mset.Key());
            WriteLine(str);

            // Tag, address and kind lines are each written only when their value is non-empty;
            // entry lines are always written, one per entry.
            if (!string.IsNullOrEmpty(mset.Tag()))
            {
                string eachHead = StringTable.GetTagLabel() + mset.Tag() + StringTable.GetEndpointSeparator() + mset.Endpoint();
                WriteLine(eachHead);
            }
            if (!string.IsNullOrEmpty(mset.Address()))
            {
                string measT = StringTable.GetAddressLabel() + mset.Address();
                WriteLine(measT);
            }
            if (!string.IsNullOrEmpty(mset.Kind()))
            {
                string txLen = StringTable.GetKindLabel() + mset.Kind();
                WriteLine(txLen);
            }

            foreach (var measval in mset.Entries())
            {
                string rst = StringTable.GetEntryPrefix() + measval.ColorLabel() + measval.Extra();
                WriteLine(rst);
            }
        }


        /// <summary>
        /// ログ表示
        /// </summary>
        public void WriteInfo(string log)
        {
            try
            {
                // Failures are reported through ErrorReporter and are not thrown to the caller.
                // The text does not go into the line buffer.
                ScriptRunner taget = Core.ControlFlags();
                taget.Call(StringTable.GetWriteInfoCommand(), log);
            }
            catch (Exception e)
            {
                ErrorReporter.Report(e);
            }
        }


        public void WriteFormatted(string log, params object[] args)
        {
            // Invariant number formatting keeps output the same on every machine; for example, 1.5
            // prints as "1.5" even where the culture uses a decimal comma.
            NumberFormatInfo info = NumberFormatInfo.InvariantInfo;
            string logFromF = string.Format(info, log, args);
            WriteInfo(logFromF);
        }




        #endregion

        /// <summary>
        /// ログ表示（構文有り）
        /// </summary>
        public void AppendText(string log)
        {
            // Sent to the runner and then appended to the buffer, so the buffer grows even if the
            // runner call failed.
            try
            {
                ScriptRunner taget = Core.ControlFlags();
                taget.Call(StringTable.GetAppendTextCommand(), log);
            }
            catch (Exception e)
            {
                ErrorReporter.Report(e);
            }
            buffer += log;
        }

        /// <summary>
        /// Only appends to the buffer through AppendText; no line break is added and nothing is
        /// posted until WriteLine.
        /// </summary>
        public void WriteFormattedLine(string log, params object[] args)
        {
            NumberFormatInfo info = NumberFormatInfo.InvariantInfo;
            string logFromF = string.Format(info, log, args);
            AppendText(logFromF);
        }



        /// <summary>
        /// ログ表示確定
        /// </summary>
        public void WriteLine(string log = "")
        {
            // Adds a newline to the text, then posts the whole buffer collected since the last
            // WriteLine. For example, AppendText("a") followed by WriteLine("b") posts "ab".
            AppendText(log + Environment.NewLine);
            ScriptRunner taget = Core.ControlFlags();
            // Trailing CR and LF are trimmed so the posted entry carries no newline at the end.
            var msghtml = buffer.TrimEnd('\r', '\n');
            taget.Post(msghtml);
            // The buffer is cleared so the next line starts empty.
            buffer = String.Empty;
        }

        /// <summary>
        /// Formats with invariant culture and then ends the line, unlike WriteFormattedLine.
        /// </summary>
        public void AppendFormatted(string log, params object[] args)
        {
            NumberFormatInfo info = NumberFormatInfo.InvariantInfo;
            string logFromF = string.Format(info, log, args);
            WriteLine(logFromF);
        }

        /// <summary>
        /// ヘッダ表示
        /// </summary>
        public void WriteSeparator(string msg = "")
        {
            // An empty message is replaced by the hint label, so the separator never appears
            // without a prefix.
            if (string.IsNullOrEmpty(msg)) msg = DefaultLabels().HintLabel();
            WriteLine(msg + Separator);
        }

        /// <summary>
        /// 測定値の表示
        /// </summary>
        public void WriteMeasurement(Setting senVal, string msg = "")
        {
            // Arguments go to the format in the order prefix, name, value text, unit.
            AppendFormatted(StringTable.GetMeasurementFormat(), msg, senVal.Name(), senVal.ValueAsString(), senVal.Unit());
        }

        /// <summary>
        /// センサ測定値リストの表示
        /// </summary>
        public void WriteMeasurements(MeasurementGroup senVals, string msg = "")
        {
            // A null group writes nothing at all, including no header line.
            if (null == senVals) return;
            WriteLine(msg + senVals.Name);
            // msg is used both on the group header line and as the prefix for each value line.
            foreach (Setting senVal in senVals)  WriteMeasurement(senVal, msg);
        }
        #endregion
        #region その他

        /// <summary>
        /// 区切り線
        /// </summary>
        public static string Separator => new string('-', 80);


        /// <summary>
        /// ログ表示用ラベルを返す．
        /// </summary>
        public Labels CreateLabels => new Labels();

        /// <summary>
        /// ログ表示用ラベルを返す．
        /// </summary>
        public static Labels DefaultLabels() => new Labels();
        #endregion


        #region  コンストラクタ
        private readonly List<Channel> channels = new List<Channel>();
        private readonly Queue<int> pending = new Queue<int>();

        private string buffer = string.Empty;
        /// <summary>
        /// Creates one Channel per icon slot, numbered 0 to n−1 in list order, so a button number
        /// and its list index always match.
        /// </summary>
        public Workspace(JobHost core)
        {
            this.core = core;
            for (int ii = 0; ii < ScriptEditorForm.GetIconSize(); ii++) channels.Add(new Channel(core, ii));

        }
        #endregion

        private JobHost Core => core;

        /// <summary>
        /// 最大１６個のボタンを扱う
        /// </summary>
        public class Channel
        {
            /// <summary>
            /// 持ち主のコア.
            /// </summary>
            private readonly JobHost owner;

            /// <summary>
            /// ボタン番号.
            /// </summary>
            private readonly int index;

            /// <summary>
            /// ボタンクリック時のアクション
            /// </summary>
            private Action<Channel> callback;

            /// <summary>
            /// ラベル文字列.
            /// </summary>
            private string name = string.Empty;

            /// <summary>
            /// Starts with an empty name and no callback; nothing is posted until SetName or
            /// Refresh is called.
            /// </summary>
            internal Channel(JobHost core, int num)
            {
                owner = core;
                index = num;
            }
            #region プロパティ
            /// <summary>
            /// 持ち主のコア.
            /// </summary>
            private JobHost Owner => owner;

            /// <summary>
            /// ボタン番号.
            /// </summary>
            public int Index => index;

            /// <summary>
            /// ラベル文字列.
            /// </summary>
            public string Name => name;

            /// <summary>
            /// ラベル文字列.
            /// </summary>
            public void SetName(string value)
            {
                // Null is stored as empty, so Name is never null. A non-empty name posts the show
                // command and an empty one posts the hide command.
                name = value ?? string.Empty;
                Refresh(!string.IsNullOrEmpty(name));
            }


            /// <summary>
            /// ボタンクリック時のアクション
            /// </summary>
            public Action<Channel> Callback => callback;

            /// <summary>
            /// ボタンクリック時のアクション
            /// </summary>
            public void SetCallback(Action<Channel> value) => callback = value;
            #endregion

            #region ■■■ 基本メソッド ■■■
            /// <summary>
            /// 表示処理
            /// </summary>
            public void Refresh(bool value)
            {
                // Posts either the show command with index and name or the hide command with the
                // index alone.
                var target = Owner.ControlFlags();
                if (value) target.Post(StringTable.GetShowChannelCommand(), string.Format(StringTable.GetString177(), Index, Name));

                else target.Post(StringTable.GetHideChannelCommand(), string.Format(StringTable.GetHideChannelFormat(), Index));
            }
            /// <summary>
            /// 表示処理
            /// </summary>
            public void Set(string value, Action<Channel> act = null)
            {
                SetCallback(act);
                SetName(value);
            }
            #endregion

            #region terminator method
            /// <summary>
            /// 表示初期化処理．
            /// </summary>
            public void Reset()
            {
                // Clears the name first, which posts the hide command, then removes the callback.
                // This is the reverse of Set's order.
                SetName(string.Empty);
                SetCallback((Action<Channel>)null);
            }

            #endregion


        }

        /// <summary>
        /// ログ表示用クラス
        /// </summary>
        public class Labels
        {
            /// <summary>
            /// Each label is read from the string table on every call.
            /// </summary>
            public string FileLabel() => StringTable.GetString512();

            public string EditLabel() => StringTable.GetString513();

            public string ViewLabel() => StringTable.GetString516();

            public string ErrorLabel() => StringTable.GetString241();

            public string InfoLabel() => StringTable.GetString235();

            public string WarningLabel() => StringTable.GetString231();

            public string HintLabel() => StringTable.GetString233();

            public string ToolLabel() => StringTable.GetString517();

            /// <summary>
            /// Gives the tag names that LogTextBox.ColorTags reports as known.
            /// </summary>
            public IList<string> Categories() => LogTextBox.ColorTags.GetKnownTags();
        }
    }

}
