/*
 * Runs a timed logging view for a serial device session. A one-second timer loads calibration
 * values from the device, plots them on the chart and, when recording is ticked, appends them as a
 * row to a log file for the current run. ShowEditor works as a start/stop toggle: it picks a
 * server through a dialog and starts a new session, or it stops the running one. OnSettingsSaved
 * then calibrates the device and starts the timer. The static Enable flag mirrors the timer and
 * decides which checkboxes can be changed, so the log format chosen by _chkC4 cannot change during
 * a run. SyncSettings saves the log folder, two checkbox states and the auto-stop option.
 */
using App.Controls;
using App.Editor;
using App.Interop;
using App.Strings;
using App.Xml;
using Allocation;
using Instruments;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace App.Views
{
    public class LoggerForm : SessionSettingsForm
    {
        private IContainer components = null;

        /// <summary>
        /// Static, so every instance shares it. OnRefresh and OnVisibilityChanged copy
        /// tmInfo.Enabled into it and _Stop clears it, so GetIsRunning reports a run no matter
        /// which form asks.
        /// </summary>
        private static bool Enable = false;
        /// <summary>
        /// Full path of the current run's log. The first _Record call that finds it empty builds
        /// it, and _Stop resets it to null, so each run opens a new file named with its first
        /// timestamp.
        /// </summary>
        private string fileName = null;
        /// <summary>
        /// When true, _Stop checks the device before shutting the session down. SyncSettings saves
        /// and loads it, and the constructor sets it to true.
        /// </summary>
        private bool mAutoStop = true;


        private TableLayoutPanel _tlyA;

        private StyledLabel2 label2;
        private StyledLabel2 label3;
        private StyledLabel2 label5;
        private StyledLabel2 label6;
        private StyledLabel2 label8;
        private StyledLabel2 label10;
        private StyledLabel2 label12;
        private StyledLabel2 label13;
        private StyledLabel2 label15;
        private StyledLabel2 label19;
        private StyledLabel2 label20;
        private StyledLabel2 label21;
        private StyledLabel2 label22;
        private StyledLabel2 label23;
        private StyledLabel2 label24;


        private TableLayoutPanel _tlyB;
        /// <summary>
        /// One-second timer whose ticks drive the sampling cycle; its Enabled state is the real
        /// running flag.
        /// </summary>
        private Timer tmInfo;
        private ChartPanel dcpCurve;
        private StyledLinkLabel _chkC3;
        private StyledCheckBox _chkC4;
        private StyledLinkLabel _lkURL;
        private StyledLinkLabel _lkURL_Edit;

        /// <summary>
        /// Appends one row per tick, and only while _chkC2 is ticked. File.AppendText opens the
        /// file and the using block closes it on each call, so each row is flushed and the file
        /// released before the next tick.
        /// </summary>
        private void _Record()
        {
            try
            {
                if (_chkC2.Checked)
                {
                    DateTime dt = DateTime.Now;

                    // The name is built once per run from a format string, the session's serial
                    // number and the first tick's timestamp.
                    if (string.IsNullOrEmpty(fileName))
                    {
                        string flfoo = StringTable.oiy();
                        string nam = GetActiveSession().Identity().SerialNumber();
                        string flnam = string.Format(flfoo, nam, DateFormatter.FormatTimestamp(dt));

                        fileName = Path.Combine(LogFolder, flnam);
                    }


                    using (StreamWriter sw = File.AppendText(this.fileName))
                    {
                        // An empty stream means a new file, so the two header rows are written
                        // once, before the first data row. Appending to a non-empty existing file
                        // skips them.
                        if (sw.BaseStream.Length == 0)
                        {
                            sw.WriteLine(Header_1());
                            sw.WriteLine(Header_2());
                        }


                        string oMessage = string.Empty;

                        // The extended format adds three values to the eight shared columns.
                        // Header_1 and Header_2 read the same checkbox, and _State disables it
                        // while running, so headers and rows keep one column layout within a file.
                        if (_chkC4.Checked)
                        {
                            oMessage = string.Format(Message_H(),
                                new object[]
                                {
                                    DateFormatter.Format(dt),
                                    CalibrationDefaults.FormattedScale,
                                    NumberFormatter2.Format(CalibrationDefaults.Zero, StringTable.GetString32()),
                                    NumberFormatter2.Format(CalibrationDefaults.Minimum, StringTable.oin()),
                                    NumberFormatter2.Format(CalibrationDefaults.Maximum, StringTable.oin()),
                                    NumberFormatter2.Format(CalibrationDefaults.Tolerance, StringTable.oin()),
                                    CalibrationDefaults.Samples.ToString(StringTable.GetString586()),
                                    CalibrationDefaults.Interval.ToString(StringTable.GetString586()),

                                    CalibrationDefaults.Alpha.ToString(StringTable.GetString32()),
                                    CalibrationDefaults.Beta.ToString(StringTable.oin()),
                                    CalibrationDefaults.Gamma.ToString(StringTable.oin())
                                }
                            );
                        }
                        else
                        {
                            oMessage = string.Format(Message(),
                                new object[]
                                {
                                    DateFormatter.Format(dt),
                                    CalibrationDefaults.FormattedScale,
                                    NumberFormatter2.Format(CalibrationDefaults.Zero, StringTable.GetString32()),
                                    NumberFormatter2.Format(CalibrationDefaults.Minimum, StringTable.oin()),
                                    NumberFormatter2.Format(CalibrationDefaults.Maximum, StringTable.oin()),
                                    NumberFormatter2.Format(CalibrationDefaults.Tolerance, StringTable.oin()),
                                    CalibrationDefaults.Samples.ToString(StringTable.GetString586()),
                                    CalibrationDefaults.Interval.ToString(StringTable.GetString586())
                                }
                            );
                        }

                        sw.WriteLine(oMessage);
                        sw.Flush();
                    }

                }

            }
            catch (Exception ex)
            {
                // Failures are reported and shown, but the timer keeps running, so the next tick
                // tries again.
                ErrorReporter.Report(ex);
                ShowError(StringTable.oiz());
            }

        }

        /// <summary>
        /// Row templates, filled with eight arguments (Message) or eleven (Message_H) by _Record
        /// and the header methods.
        /// </summary>
        private string Message() => StringTable.oja();
        private string Message_H() => StringTable.ojb();
        /// <summary>
        /// Fills the same template as the data rows with column captions, so each caption sits over
        /// its value column.
        /// </summary>
        private string Header_1()
        {
            if (_chkC4.Checked)
            {
                return string.Format(
                    Message_H(),
                    new object[]
                    {
                        StringTable.CachedText973(),
                        StringTable.CachedText982(),
                        StringTable.CachedText983(),
                        StringTable.CachedText987(),
                        StringTable.CachedText985(),
                        StringTable.CachedText986(),
                        StringTable.ojc(),
                        StringTable.GetString234(),
                        StringTable.ojd(),
                        StringTable.oje(),
                        StringTable.ojf()

                    }
                );
            }
            else
            {
                return string.Format(
                    Message(),
                    new object[]
                    {
                        StringTable.CachedText973(),
                        StringTable.CachedText982(),
                        StringTable.CachedText983(),
                        StringTable.CachedText987(),
                        StringTable.CachedText985(),
                        StringTable.CachedText986(),
                        StringTable.ojc(),
                        StringTable.GetString234()
                    }
                );
            }
        }

        /// <summary>
        /// Second header row on the same template, filled with a second set of texts per column;
        /// some texts repeat across several columns.
        /// </summary>
        private string Header_2()
        {
            if (_chkC4.Checked)
            {
                return string.Format(
                           Message_H(),
                           new object[]
                           {
                               StringTable.ojg(),
                               StringTable.ojh(),
                               StringTable.oji(),
                               StringTable.ojj(),
                               StringTable.ojk(),
                               StringTable.ojl(),

                               StringTable.ojg(),
                               StringTable.ojg(),
                               StringTable.oji(),
                               StringTable.ojm(),
                               StringTable.ojm()

                           }
                       );
            }
            else
            {
                return string.Format(
                           Message(),
                           new object[]
                           {
                               StringTable.ojg(),
                               StringTable.ojh(),
                               StringTable.oji(),
                               StringTable.ojj(),
                               StringTable.ojk(),
                               StringTable.ojl(),

                               StringTable.ojg(),
                               StringTable.ojg()
                           }
                       );
            }
        }

        /// <summary>
        /// Updates the title, the five value labels and which checkboxes can be used. OnRefresh
        /// calls it after Enable has been synced.
        /// </summary>
        private void _State()
        {
            SetTitle(tmInfo.Enabled ? StringTable.oil() : StringTable.obu());

            if (Enable)
            {
                string oaa = string.Format(StringTable.oim(), CalibrationDefaults.Samples, CalibrationDefaults.Interval);
                ShowInfo(oaa);

                dcpCurve.SetSecondSeriesEnabled(_chkC1.Checked);
                dcpCurve.SetThirdSeriesEnabled(false);
            }

            label5.Text = CalibrationDefaults.FormattedScale;
            label21.Text = NumberFormatter2.Format(CalibrationDefaults.Zero, StringTable.GetString32());
            label22.Text = NumberFormatter2.Format(CalibrationDefaults.Minimum, StringTable.oin());
            label23.Text = NumberFormatter2.Format(CalibrationDefaults.Maximum, StringTable.oin());
            label24.Text = NumberFormatter2.Format(CalibrationDefaults.Tolerance, StringTable.oin());

            // Recording options are locked during a run. _chkC4 also needs recording ticked: for
            // example, when stopped with _chkC2 unticked, _chkC4 stays disabled.
            _chkC2.Enabled = !Enable;
            _chkC4.Enabled = _chkC2.Enabled && _chkC2.Checked;
            // _chkC1 and the _chkC3 link can only be used during a run.
            _chkC1.Enabled = Enable;
            _chkC3.Enabled = Enable;
        }

        /// <summary>
        /// Loads the device's calibration values into CalibrationDefaults, and _Graph and _Record
        /// read them later in the same tick. With _chkC4 ticked it also loads limits. It returns
        /// quietly when there is no connected session.
        /// </summary>
        private void _Curve()
        {
            try
            {
                if (GetActiveSession() == null) return;
                if (!GetActiveSession().IsConnected()) return;

                SerialDevice engrpfpc = GetActiveSession() as SerialDevice;

                CalibrationDefaults.LoadCalibration(engrpfpc);
                if (_chkC4.Checked) _BikeInfo();
            }
            catch (Exception ex)
            {
                ErrorReporter.Report(ex);
                ShowError(StringTable.oiu());
            }
        }

        /// <summary>
        /// Loads limit values from the connected device; _Curve calls it only when the extended
        /// format is chosen.
        /// </summary>
        private void _BikeInfo()
        {
            try
            {

                if (GetActiveSession() == null) return;
                if (!GetActiveSession().IsConnected()) return;

                SerialDevice engrpfpc = GetActiveSession() as SerialDevice;

                CalibrationDefaults.LoadLimits(engrpfpc);
            }
            catch (Exception ex)
            {
                ErrorReporter.Report(ex);
                ShowError(StringTable.ojn());
            }
        }

        /// <summary>
        /// Adds one chart point stamped with the current time, using the values _Curve just loaded;
        /// the fourth value passed is always zero here.
        /// </summary>
        private void _Graph()
        {

            if (GetActiveSession() == null) return;
            if (!GetActiveSession().IsConnected()) return;

            DateTime dNow = DateTime.Now;
            double ifloat = CalibrationDefaults.Scale;
            double speed = CalibrationDefaults.Zero;
            double dis = CalibrationDefaults.Minimum;
            double power = CalibrationDefaults.Maximum;
            double eng_t = CalibrationDefaults.Tolerance;

            //Add Data on Graph
            dcpCurve.AddPoint(dNow, ifloat, speed, 0d, dis, power, eng_t);
        }

        /// <summary>
        /// While running, this stops the run. Otherwise it clears the chart, shuts the current
        /// session down and asks for a server in a dialog.
        /// </summary>
        public override void ShowEditor()
        {
            if (GetIsRunning())
            {
                _Stop();
            }
            else
            {
                try
                {
                    dcpCurve.ClearPoints();

                    ArgumentList max = CalibrationDefaults.DefaultOptions;
                    // Show Dialog
                    LoadingDialog dialog = new LoadingDialog(max);
                    // The session is shut down before the dialog opens; if the dialog is
                    // cancelled, the session is started again.
                    if (GetActiveSession() != null)
                    {
                        GetActiveSession().Shutdown();
                    }
                    // Check Result
                    DialogResult result = new DialogResult();
                    result = dialog.ShowDialog(AppHost.MainControl());
                    if (result != DialogResult.OK) { GetActiveSession()?.Start(); return; }

                    // Server, timeout and address are stored in the base fields so
                    // OnVisibilityChanged can rebuild the same session later.
                    serverName = dialog.SelectedItem.GetServerName();
                    timeoutMilliseconds = dialog.SelectedItem.GetTimeout();
                    currentOptions = max.Address;

                    // Create instance
                    SetActiveSession(new SerialDevice(null, serverName, timeoutMilliseconds));
                    GetActiveSession().Address(currentOptions);
                    GetActiveSession().Start();

                    // Write Message
                    ShowInfo(StringTable.nhb());

                    // Calibrates the new device and starts the timer; Enable catches up on the
                    // next refresh.
                    OnSettingsSaved();

                }
                catch (Exception ex)
                {
                    ErrorReporter.Report(ex);
                    ShowError(ex.Message);
                }
            }
        }

        /// <summary>
        /// Clears the chart, calibrates the session's device and starts sampling. The active
        /// session must already be a SerialDevice here.
        /// </summary>
        protected override void OnSettingsSaved()
        {
            dcpCurve.ClearPoints();

            (GetActiveSession() as SerialDevice).Calibrate();
            ShowInfo(StringTable.oiv());
            tmInfo.Start();
        }


        public void ReloadIfReady()
        {
            if (GetActiveSession() == null) return;
            if (!GetActiveSession().IsConnected())
            {
            }
        }

        /// <summary>
        /// Opens the current log folder; the folder must exist, which OnVisibilityChanged ensures
        /// when the form becomes visible.
        /// </summary>
        private void _URL_Clicked()
        {
            ShellLauncher.OpenDirectoryOrThrow(LogFolder);
        }

        /// <summary>
        /// Lets the user pick a new log folder. The static LogFolder changes for every instance,
        /// but a run already in progress keeps its existing fileName.
        /// </summary>
        private void _URL_Configuration()
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.SelectedPath = LogFolder;

            if (fbd.ShowDialog() == DialogResult.OK)
            {
                LogFolder = fbd.SelectedPath;
            }
        }

        /// <summary>
        /// Clears the connected device's data. It is reached from the _chkC3 link, which _State
        /// enables only during a run.
        /// </summary>
        public void SaveDocument()
        {
            try
            {
                if (GetActiveSession() == null) return;
                if (!GetActiveSession().IsConnected()) return;

                SerialDevice engrpfpc = GetActiveSession() as SerialDevice;

                engrpfpc.Clear();
            }
            catch (Exception ex)
            {
                ErrorReporter.Report(ex);
                ShowError(StringTable.ojo());
            }
        }

        /// <summary>
        /// With auto-stop on, it reads the device id and calls Arm when the id is zero. It then
        /// stops the timer before shutting down, so no tick reaches a closed session, and forgets
        /// the log file so the next run starts a new one.
        /// </summary>
        private void _Stop()
        {
            if (mAutoStop)
            {
                SerialDevice engrpfpc = GetActiveSession() as SerialDevice;

                bool isStop = engrpfpc.ReadDeviceId() != 0U;
                if (!isStop) engrpfpc.Arm();

                ShowInfo(StringTable.oiw());

            }

            tmInfo.Stop();
            fileName = null;

            _Data_Enable(false);
            GetActiveSession().Shutdown();
        }

        /// <summary>
        /// After the base settings, copies the log folder, the chart and recording checkboxes and
        /// the auto-stop flag to or from the store; isRead chooses the direction.
        /// </summary>
        protected override void SyncSettings(XmlSettingsStore qkom, bool isRead, string arg_comServ)
        {
            base.SyncSettings(qkom, isRead, arg_comServ);

            qkom.TransferString(isRead, XmlSettingsStore.SettingsTitle(), StringTable.ojp(), ref LogFolder);
            qkom.TransferProperty(isRead, XmlSettingsStore.SettingsTitle(), StringTable.ojq(), _chkC1, StringTable.ojr());
            qkom.TransferProperty(isRead, XmlSettingsStore.SettingsTitle(), StringTable.ojs(), _chkC2, StringTable.ojr());
            qkom.TransferBool(isRead, XmlSettingsStore.SettingsTitle(), StringTable.ojt(), ref mAutoStop);
        }

        public static bool GetIsRunning() => Enable;
        private static void _Data_Enable(bool arg) => Enable = arg;

        private string _Data_FileName() => fileName;
        private void _Data_FileName(string arg) => fileName = arg;

        /// <summary>
        /// Syncs Enable from the timer before _State uses it to set the controls.
        /// </summary>
        protected override void OnRefresh()
        {
            base.OnRefresh();

            _Data_Enable(tmInfo.Enabled);
            _State();
        }


        #region ===Base Functions===
        /// <summary>
        /// Defaults are second chart series shown, recording off and auto-stop on; SyncSettings can
        /// replace these when settings are read.
        /// </summary>
        public LoggerForm()
        {
            InitializeComponent();

            SetHelpVisible(false);
            SetOwnerPairVisible(false);
            SetStatusPairVisible(false);

            base.SetTitle(StringTable.obu());
            _chkC1.Checked = true;
            _chkC2.Checked = false;

            mAutoStop = true;
        }

        protected internal override void OnItemsUpdated(System.Collections.ObjectModel.Collection<ToolbarItem> qfuncDatas)
        {
            base.OnItemsUpdated(qfuncDatas);
        }

        /// <summary>
        /// Order matters: values are loaded first, then plotted and logged, so the chart and the
        /// file share one sample per second.
        /// </summary>
        private void _Guaranteed_Tick(object sender, EventArgs e)
        {
            _Curve();
            _Graph();
            _Record();
        }

        /// <summary>
        /// When the form becomes visible, it makes sure the log folder exists. With no session it
        /// reconnects using the stored server settings and discards a half-built session on
        /// failure; otherwise it restarts the existing session.
        /// </summary>
        protected override void OnVisibilityChanged(bool isLinert)
        {
            if (isLinert)
            {
                System.IO.Directory.CreateDirectory(LogFolder);
            }

            if (GetActiveSession() == null)
            {
                try
                {
                    SetActiveSession(new SerialDevice(null, serverName, timeoutMilliseconds));
                    GetActiveSession().Address(currentOptions);
                    GetActiveSession().Start();
                }
                catch
                {
                    GetActiveSession()?.Shutdown();
                    SetActiveSession(null);
                }
            }
            else
            {
                GetActiveSession().Start();
            }

            _Data_Enable(tmInfo.Enabled);
        }

        /// <summary>
        /// Closing is allowed at once when idle. During a run a confirm dialog decides: Abort stops
        /// the run through ShowEditor and allows the close, and any other answer keeps the form
        /// open.
        /// </summary>
        protected override bool CanCloseCore()
        {
            if (!GetIsRunning()) return true;
            ConfirmDialog2 wait = new ConfirmDialog2(true);
            wait.Title = StringTable.oju();
            wait.Message = StringTable.ojv();
            DialogResult result = wait.ShowDialog();
            if (DialogResult.Abort == result)
            {
                ShowEditor();
                return true;
            }

            return false;
        }

        private void _Machine_Setup(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SaveDocument();
        }

        private void _Dialog_Init(object sender, EventArgs e)
        {
            _URL_Configuration();
        }

        private void _Dialog_Status(object sender, EventArgs e)
        {
            _URL_Clicked();
        }
        #endregion


        #region === Windows Form Designer generated code ===

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the chart on the left and a value panel on the right. label5 and label21 to
        /// label24 hold the values _State writes, and the timer is set to 1000 ms and wired to the
        /// tick handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._tlyA = new System.Windows.Forms.TableLayoutPanel();
            this._tlyB = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new StyledLabel2();
            this.label3 = new StyledLabel2();
            this.label5 = new StyledLabel2();
            this.label6 = new StyledLabel2();
            this.label8 = new StyledLabel2();
            this.label10 = new StyledLabel2();
            this.label12 = new StyledLabel2();
            this.label13 = new StyledLabel2();
            this.label15 = new StyledLabel2();
            this.label19 = new StyledLabel2();
            this.label20 = new StyledLabel2();
            this.label21 = new StyledLabel2();
            this.label22 = new StyledLabel2();
            this.label23 = new StyledLabel2();
            this.label24 = new StyledLabel2();
            this._chkC1 = new StyledCheckBox();
            this._chkC2 = new StyledCheckBox();
            this._chkC3 = new StyledLinkLabel();
            this._chkC4 = new StyledCheckBox();
            this._lkURL = new StyledLinkLabel();
            this._lkURL_Edit = new StyledLinkLabel();
            this.dcpCurve = new ChartPanel();
            this.tmInfo = new System.Windows.Forms.Timer(this.components);
            this._tlyA.SuspendLayout();
            this._tlyB.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tlyA
            // 
            this._tlyA.AutoSize = true;
            this._tlyA.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._tlyA.ColumnCount = 4;
            this._tlyA.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this._tlyA.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tlyA.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this._tlyA.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._tlyA.Controls.Add(this._tlyB, 3, 1);
            this._tlyA.Controls.Add(this.dcpCurve, 1, 1);
            this._tlyA.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tlyA.Location = new System.Drawing.Point(8, 78);
            this._tlyA.Name = StringTable.nvg();
            this._tlyA.RowCount = 3;
            this._tlyA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._tlyA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tlyA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._tlyA.Size = new System.Drawing.Size(934, 514);
            this._tlyA.TabIndex = 5;
            // 
            // _tlyB
            // 
            this._tlyB.AutoSize = true;
            this._tlyB.ColumnCount = 4;
            this._tlyB.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._tlyB.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._tlyB.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._tlyB.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this._tlyB.Controls.Add(this.label2, 0, 0);
            this._tlyB.Controls.Add(this.label3, 0, 1);
            this._tlyB.Controls.Add(this.label5, 2, 0);
            this._tlyB.Controls.Add(this.label6, 3, 0);
            this._tlyB.Controls.Add(this.label8, 0, 2);
            this._tlyB.Controls.Add(this.label10, 0, 3);
            this._tlyB.Controls.Add(this.label12, 0, 4);
            this._tlyB.Controls.Add(this.label13, 3, 1);
            this._tlyB.Controls.Add(this.label15, 3, 2);
            this._tlyB.Controls.Add(this.label19, 3, 3);
            this._tlyB.Controls.Add(this.label20, 3, 4);
            this._tlyB.Controls.Add(this.label21, 2, 1);
            this._tlyB.Controls.Add(this.label22, 2, 2);
            this._tlyB.Controls.Add(this.label23, 2, 3);
            this._tlyB.Controls.Add(this.label24, 2, 4);
            this._tlyB.Controls.Add(this._chkC1, 0, 6);
            this._tlyB.Controls.Add(this._chkC2, 0, 7);
            this._tlyB.Controls.Add(this._chkC3, 0, 10);
            this._tlyB.Controls.Add(this._chkC4, 1, 8);
            this._tlyB.Controls.Add(this._lkURL, 0, 12);
            this._tlyB.Controls.Add(this._lkURL_Edit, 0, 13);
            this._tlyB.Dock = System.Windows.Forms.DockStyle.Right;
            this._tlyB.Location = new System.Drawing.Point(679, 23);
            this._tlyB.Name = StringTable.ogm();
            this._tlyB.RowCount = 14;
            this._tlyB.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tlyB.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tlyB.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tlyB.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tlyB.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tlyB.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._tlyB.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tlyB.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tlyB.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tlyB.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._tlyB.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._tlyB.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tlyB.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._tlyB.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._tlyB.Size = new System.Drawing.Size(252, 468);
            this._tlyB.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this._tlyB.SetColumnSpan(this.label2, 2);
            this.label2.Location = new System.Drawing.Point(3, 3);
            this.label2.Name = StringTable.ogn();
            this.label2.Size = new System.Drawing.Size(89, 17);
            this.label2.TabIndex = 0;
            this.label2.Text = StringTable.CachedText982();
            this.label2.ForeColorScheme = ItemKind.Caption;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this._tlyB.SetColumnSpan(this.label3, 2);
            this.label3.Location = new System.Drawing.Point(3, 24);
            this.label3.Name = StringTable.ogo();
            this.label3.Size = new System.Drawing.Size(51, 17);
            this.label3.TabIndex = 0;
            this.label3.Text = StringTable.CachedText983();
            this.label3.ForeColorScheme = ItemKind.Caption;
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(166, 3);
            this.label5.Name = StringTable.ogp();
            this.label5.Size = new System.Drawing.Size(33, 17);
            this.label5.TabIndex = 0;
            this.label5.Text = StringTable.ogq();
            this.label5.FontSize = ProcessStep.Emphasis;
            this.label5.ForeColorScheme = ItemKind.Caption;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(205, 3);
            this.label6.Name = StringTable.ogr();
            this.label6.Size = new System.Drawing.Size(35, 17);
            this.label6.TabIndex = 0;
            this.label6.Text = StringTable.GetString598();
            this.label6.ForeColorScheme = ItemKind.Caption;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this._tlyB.SetColumnSpan(this.label8, 2);
            this.label8.Location = new System.Drawing.Point(3, 45);
            this.label8.Name = StringTable.ogs();
            this.label8.Size = new System.Drawing.Size(89, 17);
            this.label8.TabIndex = 0;
            this.label8.Text = StringTable.CachedText987();
            this.label8.ForeColorScheme = ItemKind.Caption;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this._tlyB.SetColumnSpan(this.label10, 2);
            this.label10.Location = new System.Drawing.Point(3, 66);
            this.label10.Name = StringTable.ogt();
            this.label10.Size = new System.Drawing.Size(82, 17);
            this.label10.TabIndex = 0;
            this.label10.Text = StringTable.CachedText985();
            this.label10.ForeColorScheme = ItemKind.Caption;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this._tlyB.SetColumnSpan(this.label12, 2);
            this.label12.Location = new System.Drawing.Point(3, 87);
            this.label12.Name = StringTable.ogu();
            this.label12.Size = new System.Drawing.Size(59, 17);
            this.label12.TabIndex = 0;
            this.label12.Text = StringTable.CachedText986();
            this.label12.ForeColorScheme = ItemKind.Caption;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(205, 24);
            this.label13.Name = StringTable.ogv();
            this.label13.Size = new System.Drawing.Size(24, 17);
            this.label13.TabIndex = 0;
            this.label13.Text = StringTable.GetString600();
            this.label13.ForeColorScheme = ItemKind.Caption;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(205, 45);
            this.label15.Name = StringTable.ogw();
            this.label15.Size = new System.Drawing.Size(19, 17);
            this.label15.TabIndex = 0;
            this.label15.Text = StringTable.GetString606();
            this.label15.ForeColorScheme = ItemKind.Caption;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(205, 66);
            this.label19.Name = StringTable.ogx();
            this.label19.Size = new System.Drawing.Size(21, 17);
            this.label19.TabIndex = 0;
            this.label19.Text = StringTable.GetString602();
            this.label19.ForeColorScheme = ItemKind.Caption;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(205, 87);
            this.label20.Name = StringTable.ogy();
            this.label20.Size = new System.Drawing.Size(39, 17);
            this.label20.TabIndex = 0;
            this.label20.Text = StringTable.ogz();
            this.label20.ForeColorScheme = ItemKind.Caption;
            // 
            // label21
            // 
            this.label21.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(166, 24);
            this.label21.Name = StringTable.oha();
            this.label21.Size = new System.Drawing.Size(33, 17);
            this.label21.TabIndex = 0;
            this.label21.Text = StringTable.ogq();
            this.label21.FontSize = ProcessStep.Emphasis;
            this.label21.ForeColorScheme = ItemKind.Caption;
            // 
            // label22
            // 
            this.label22.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(166, 45);
            this.label22.Name = StringTable.ohb();
            this.label22.Size = new System.Drawing.Size(33, 17);
            this.label22.TabIndex = 0;
            this.label22.Text = StringTable.ogq();
            this.label22.FontSize = ProcessStep.Emphasis;
            this.label22.ForeColorScheme = ItemKind.Caption;
            // 
            // label23
            // 
            this.label23.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(166, 66);
            this.label23.Name = StringTable.ohc();
            this.label23.Size = new System.Drawing.Size(33, 17);
            this.label23.TabIndex = 0;
            this.label23.Text = StringTable.ogq();
            this.label23.FontSize = ProcessStep.Emphasis;
            this.label23.ForeColorScheme = ItemKind.Caption;
            // 
            // label24
            // 
            this.label24.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(166, 87);
            this.label24.Name = StringTable.ohd();
            this.label24.Size = new System.Drawing.Size(33, 17);
            this.label24.TabIndex = 0;
            this.label24.Text = StringTable.ogq();
            this.label24.FontSize = ProcessStep.Emphasis;
            this.label24.ForeColorScheme = ItemKind.Caption;
            // 
            // _chkC1
            // 
            this._chkC1.AutoSize = true;
            this._tlyB.SetColumnSpan(this._chkC1, 4);
            this._chkC1.Location = new System.Drawing.Point(3, 128);
            this._chkC1.Name = StringTable.ojw();
            this._chkC1.Size = new System.Drawing.Size(103, 21);
            this._chkC1.TabIndex = 1;
            this._chkC1.Text = StringTable.ojx();
            this._chkC1.UseVisualStyleBackColor = false;
            // 
            // _chkC2
            // 
            this._chkC2.AutoSize = true;
            this._tlyB.SetColumnSpan(this._chkC2, 4);
            this._chkC2.Location = new System.Drawing.Point(3, 155);
            this._chkC2.Name = StringTable.ojy();
            this._chkC2.Size = new System.Drawing.Size(119, 21);
            this._chkC2.TabIndex = 1;
            this._chkC2.Text = StringTable.ojz();
            this._chkC2.UseVisualStyleBackColor = false;
            // 
            // _chkC3
            // 
            this._chkC3.AutoSize = true;
            this._tlyB.SetColumnSpan(this._chkC3, 3);
            this._chkC3.Location = new System.Drawing.Point(3, 227);
            this._chkC3.Name = StringTable.oka();
            this._chkC3.Size = new System.Drawing.Size(180, 17);
            this._chkC3.TabIndex = 2;
            this._chkC3.TabStop = true;
            this._chkC3.Text = StringTable.okb();
            this._chkC3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._Machine_Setup);
            // 
            // _chkC4
            // 
            this._chkC4.AutoSize = true;
            this._tlyB.SetColumnSpan(this._chkC4, 3);
            this._chkC4.Location = new System.Drawing.Point(23, 182);
            this._chkC4.Name = StringTable.okc();
            this._chkC4.Size = new System.Drawing.Size(177, 21);
            this._chkC4.TabIndex = 1;
            this._chkC4.Text = StringTable.okd();
            this._chkC4.UseVisualStyleBackColor = false;
            // 
            // _lkURL
            // 
            this._lkURL.AutoSize = true;
            this._tlyB.SetColumnSpan(this._lkURL, 3);
            this._lkURL.Location = new System.Drawing.Point(3, 429);
            this._lkURL.Name = StringTable.odg();
            this._lkURL.Size = new System.Drawing.Size(109, 17);
            this._lkURL.TabIndex = 2;
            this._lkURL.TabStop = true;
            this._lkURL.Text = StringTable.odh();
            this._lkURL.Click += new System.EventHandler(this._Dialog_Status);
            // 
            // _lkURL_Edit
            // 
            this._lkURL_Edit.AutoSize = true;
            this._tlyB.SetColumnSpan(this._lkURL_Edit, 3);
            this._lkURL_Edit.Location = new System.Drawing.Point(3, 449);
            this._lkURL_Edit.Name = StringTable.odi();
            this._lkURL_Edit.Size = new System.Drawing.Size(95, 17);
            this._lkURL_Edit.TabIndex = 2;
            this._lkURL_Edit.TabStop = true;
            this._lkURL_Edit.Text = StringTable.odj();
            this._lkURL_Edit.Click += new System.EventHandler(this._Dialog_Init);
            // 
            // dcpCurve
            // 
            this.dcpCurve.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
            | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dcpCurve.AutoSize = true;
            this.dcpCurve.Location = new System.Drawing.Point(13, 23);
            this.dcpCurve.MinimumSize = new System.Drawing.Size(640, 480);
            this.dcpCurve.Name = StringTable.CachedText989();
            this.dcpCurve.SetSecondSeriesEnabled(true);
            this.dcpCurve.SetThirdSeriesEnabled(false);
            this.dcpCurve.Size = new System.Drawing.Size(650, 480);
            this.dcpCurve.TabIndex = 1;
            // 
            // tmInfo
            // 
            this.tmInfo.Interval = 1000;
            this.tmInfo.Tick += new System.EventHandler(this._Guaranteed_Tick);
            // 
            // LoggerForm
            // 
            this.Controls.Add(this._tlyA);
            this.Name = StringTable.oke();
            this.TabText = StringTable.nnd();
            this.Controls.SetChildIndex(this._tlyA, 0);
            this._tlyA.ResumeLayout(false);
            this._tlyA.PerformLayout();
            this._tlyB.ResumeLayout(false);
            this._tlyB.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// _chkC1 switches the chart's second series during a run; _chkC2 turns file recording on.
        /// </summary>
        private StyledCheckBox _chkC1;
        private StyledCheckBox _chkC2;
        /// <summary>
        /// Static default log folder under the application's logs folder. All instances share it,
        /// and both the settings and the folder dialog overwrite it.
        /// </summary>
        public static string LogFolder = Path.Combine(AppHost.LogsFolder(), StringTable.okf());
    }
}
