/*
 * Runs a two-phase timed sampling run on a serial device. A one-second timer on the UI thread
 * drives it, and a BackgroundWorker does the waiting. ShowEditor connects a session, and
 * OnSettingsSaved starts the timer in Phase.Begin. Each tick polls the calibration, then
 * AdvancePhase moves CurrentPhase through the dialogs and starts the worker for FirstPhase and
 * SecondPhase. WaitTimer on the worker waits out each phase, writes a sampled value into
 * CurrentExtent, sends it to the device and sets the phase that the next tick acts on. Cancelled
 * and Failed write SavedExtent back to the device before Stop ends the timer and the session.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using App.Controls;
using App.Editor;
using App.Interop;
using App.Strings;
using App.Xml;
using Instruments;


namespace App.Views
{
    public partial class SamplingForm : SessionSettingsForm
    {
        /// <summary>
        /// The states the sampling can be in
        /// </summary>
        public enum Phase
        {
            /// <summary>
            /// Nothing is running.
            /// </summary>
            Idle = 0,

            /// <summary>
            /// Asking the user for the target value.
            /// </summary>
            Begin = 1,

            /// <summary>
            /// The entered target value was not accepted.
            /// </summary>
            InvalidInput = 2,

            /// <summary>
            /// The target value was accepted.
            /// </summary>
            Confirmed = 3,

            /// <summary>
            /// Running the first timed phase.
            /// </summary>
            FirstPhase = 4,

            /// <summary>
            /// Waiting for the user before the second phase.
            /// </summary>
            Switching = 5,

            /// <summary>
            /// Running the second timed phase.
            /// </summary>
            SecondPhase = 6,

            /// <summary>
            /// Both phases are done.
            /// </summary>
            Finished = 7,

            /// <summary>
            /// User broke the run
            /// </summary>
            Cancelled = 8,

            /// <summary>
            /// There was an error
            /// </summary>
            Failed = 9
        }

        /// <summary>
        /// Whether the device is armed again when stopping.
        /// </summary>
        private bool armOnStop;

        /// <summary>
        /// Creates a new SamplingForm.
        /// </summary>
        public SamplingForm()
        {
            // CurrentExtent stays null until OnSettingsSaved reads it from the device, and
            // StatusLabels skips the range labels while it is null.
            components = null;
            CurrentExtent = null;
            SavedExtent = null;

            // InitializeComponent creates the container and the timer inside it, so components is
            // non-null only after this call.
            InitializeComponent();

            SetHelpVisible(false);
            SetOwnerPairVisible(false);
            SetStatusPairVisible(false);

            base.SetTitle(StringTable.IdleTitle());
            // With armOnStop true, Stop tries to arm the device before it shuts the session down.
            armOnStop = true;
            backgroundWorker.WorkerSupportsCancellation = true;
            // The worker only runs OnDoWork, and WaitTimer chooses its phase from CurrentPhase, so
            // AdvancePhase must set the phase before each RunWorkerAsync.
            backgroundWorker.DoWork += OnDoWork;

            // AdvancePhase returns at once on every tick until OnSettingsSaved sets this after a
            // run is set up.
            TickEnabled = false;
        }

        /// <summary>
        /// The container.
        /// </summary>
        private IContainer components;

        /// <summary>
        ///  The range currently read from the device.
        /// </summary>
        private Extent CurrentExtent { get; set; }

        /// <summary>
        ///  The range the device had before the run, restored on cancel or error.
        /// </summary>
        private Extent SavedExtent { get; set; }

        /// <inheritdoc/>
        protected internal override void OnItemsUpdated(Collection<ToolbarItem> commands)
        {
            base.OnItemsUpdated(commands);
        }

        /// <inheritdoc/>
        protected override void OnVisibilityChanged(bool connected)
        {
            // A stopped timer means no run, so the phase left over from a finished, cancelled or
            // failed run is cleared and CheckState shows the idle text.
            if (!IsRunning())
            {
                CurrentPhase = Phase.Idle;
            }

            // Reconnects with the server name, timeout and address last stored by ShowEditor.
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
                    // A partly built session is shut down and dropped, so the next call tries a
                    // fresh connection instead of reusing a broken one.
                    GetActiveSession()?.Shutdown();
                    SetActiveSession(null);
                }
            }
            else
            {
                GetActiveSession().Start();
            }
        }

        /// <summary>
        /// Timer tick. Fires every second while running.
        /// </summary>
        private void OnTimerTick(object sender, EventArgs e)
        {
            // PollDevice reports its own errors and returns, so the phase still advances on a tick
            // where polling failed.
            PollDevice();
            AdvancePhase();
        }

        /// <inheritdoc/>
        protected override bool CanCloseCore()
        {
            // Closing is questioned only while the timer runs.
            if (!IsRunning())
            {
                return true;
            }

            var message = new ConfirmDialog2(true);
            message.Title = StringTable.CloseCaption();
            message.Message = StringTable.CloseMessage();

            DialogResult dialogResult = message.ShowDialog();
            // Only Abort stops the run and lets the form close; any other answer keeps the form
            // open and the run going.
            if (DialogResult.Abort == dialogResult)
            {
                Stop();
                return true;
            }
            return false;
        }

        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Disposing the container also disposes the timer, which was created inside it.
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Moves the run on to its next phase.
        /// </summary>
        private void AdvancePhase()
        {
            // Guards against re-entry, because the modal dialogs below pump messages and more
            // timer ticks arrive while one tick is still inside this method.
            if (!TickEnabled)
            {
                return;
            }

            try
            {
                // Cleared for the whole switch and set back in finally, so the early returns in
                // the running phases still re-enable the next tick.
                TickEnabled = false;
                SerialDevice device = GetActiveSession() as SerialDevice;
                switch (CurrentPhase)
                {
                    case Phase.Begin:
                        {
                            // The device's current MaxY is offered as the default answer.
                            TargetValue = CurrentExtent.MaxY;
                            var input = new InputDialog(true, false);
                            input.TopMost = true;
                            input.Hint = StringTable.TargetHint();
                            input.Message = StringTable.TargetMessage();
                            input.Input = NumberFormatter2.Format(TargetValue, StringTable.GetString13());
                            if (DialogResult.Abort == input.ShowDialog(AppHost.MainControl()))
                            {
                                CurrentPhase = Phase.Cancelled;
                                break;
                            }

                            // Accepts a comma as the decimal separator and parses with the
                            // invariant culture, so "2,5" and "2.5" both give 2.5 whatever the
                            // system locale.
                            string text = input.Input.Replace(',', '.');
                            double value;
                            if (!double.TryParse(text, NumberStyles.Float, NumberFormatInfo.InvariantInfo, out value))
                            {
                                CurrentPhase = Phase.InvalidInput;
                                break;
                            }

                            // Values below 1 are rejected, so "0.8" ends in InvalidInput and "1"
                            // is accepted. The next tick acts on InvalidInput or Cancelled by
                            // stopping the run.
                            if (1d > value)
                            {
                                CurrentPhase = Phase.InvalidInput;
                                break;
                            }

                            TargetValue = value;
                            CurrentPhase = Phase.Confirmed;
                            break;
                        }

                    case Phase.Confirmed:
                        {
                            var message = new ConfirmDialog2(true);
                            message.TopMost = true;
                            message.Details = null;
                            message.Title = StringTable.PhaseCaption();
                            message.Message = StringTable.FirstPhaseMessage();
                            if (DialogResult.Abort == message.ShowDialog(AppHost.MainControl()))
                            {
                                CurrentPhase = Phase.Cancelled;
                                break;
                            }

                            // The bar gets one step per tick, and FirstPhaseSeconds is 120, so the
                            // maximum of 120 lines up with the one-second timer.
                            ResetProgress(FirstPhaseSeconds);
                            // The phase is set before the worker starts because WaitTimer reads it
                            // to choose which phase to run.
                            CurrentPhase = Phase.FirstPhase;
                            backgroundWorker.RunWorkerAsync();
                            break;
                        }

                    case Phase.FirstPhase:
                        // While the worker waits, each tick moves the bar one step and returns,
                        // and the finally block still re-enables ticks.
                        if (backgroundWorker.IsBusy)
                        {
                            StepProgress();
                            return;
                        }

                        // Reached only when the worker ended with the phase still FirstPhase,
                        // which is its success path; on an error or a cancel it has already set
                        // Failed or Cancelled.
                        CurrentPhase = Phase.Switching;
                        break;

                    case Phase.Switching:
                        {
                            var message = new ConfirmDialog2(true);
                            message.TopMost = true;
                            message.Details = null;
                            message.Title = StringTable.PhaseCaption();
                            message.Message = StringTable.SecondPhaseMessage();
                            if (DialogResult.Abort == message.ShowDialog(AppHost.MainControl()))
                            {
                                CurrentPhase = Phase.Cancelled;
                                break;
                            }

                            // SecondPhaseSeconds is 180, so the bar now counts to 180.
                            ResetProgress(SecondPhaseSeconds);
                            CurrentPhase = Phase.SecondPhase;
                            backgroundWorker.RunWorkerAsync();
                            break;
                        }

                    case Phase.SecondPhase:
                        // WaitTimer itself moves the phase on to Finished, Failed or Cancelled, so
                        // this case only steps the bar while the worker is busy.
                        if (backgroundWorker.IsBusy)
                        {
                            StepProgress();
                            return;
                        }

                        break;

                    case Phase.Cancelled:
                        // Writes the range saved at the start back to the device and reads it
                        // back, so the labels show what the device holds after the restore.
                        device.Target(SavedExtent);
                        CurrentExtent = device.Target();
                        Stop();
                        break;

                    case Phase.Finished:
                        // A finished run keeps the range the worker wrote; only the timer and the
                        // session are stopped.
                        Stop();
                        break;

                    case Phase.Failed:
                        device.Target(SavedExtent);
                        CurrentExtent = device.Target();
                        Stop();
                        break;

                    // No range has been written to the device yet in this phase, so nothing is
                    // restored.
                    case Phase.InvalidInput:
                        Stop();
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the dialogs or the device calls ends the run and is reported;
                // the finally still sets TickEnabled, but the timer is already stopped.
                Stop();
                ErrorReporter.Report(ex);
            }
            finally
            {
                TickEnabled = true;
            }
        }

        /// <summary>
        /// Restarts the progress bar for a phase.
        /// </summary>
        private void ResetProgress(int maximum)
        {
            progressBar_.Minimum = 0;
            progressBar_.Maximum = maximum;
            progressBar_.Value = 0;
        }

        /// <summary>
        /// Moves the progress bar one step on.
        /// </summary>
        private void StepProgress()
        {
            // Adds one and clamps into the bar's range, so a phase that runs past its length stays
            // at the maximum: with Maximum 120, a value of 120 stays 120.
            int value = progressBar_.Value + 1;
            int minimum = progressBar_.Minimum;
            int maximum = progressBar_.Maximum;
            value = MathUtil.Clamp(value, minimum, maximum);
            progressBar_.Value = value;
        }

        /// <summary>
        /// Runs the timed phase on the worker thread.
        /// </summary>
        private void WaitTimer()
        {
            // Runs on the worker thread, and every exception, including the phase-specific ones
            // thrown below, ends in the outer catch, which sets Failed.
            try
            {
                SerialDevice device = GetActiveSession() as SerialDevice;
                DateTime now;
                switch (CurrentPhase)
                {
                    case Phase.FirstPhase:
                        {
                            // Waits until a wall-clock deadline rather than counting sleeps, so
                            // time spent loading the calibration counts toward the 120 seconds.
                            now = DateTime.Now;
                            var futureTime = now.AddSeconds(FirstPhaseSeconds);
                            while (DateTime.Now < futureTime)
                            {
                                // Stop calls CancelAsync, and the flag is seen within about one
                                // one-second pass of the loop; setting Cancelled lets the next
                                // tick restore and stop.
                                if (backgroundWorker.CancellationPending)
                                {
                                    CurrentPhase = Phase.Cancelled;
                                    return;
                                }

                                // The calibration is reloaded each second, and a reported interval
                                // aborts the phase as Failed with the interval message.
                                CalibrationDefaults.LoadCalibration(device);
                                if (CalibrationDefaults.HasInterval)
                                {
                                    throw new Exception(StringTable.IntervalError());
                                }

                                System.Threading.Thread.Sleep(1000);
                            }

                            // After the wait, element 1 of the samples becomes the range's MinX.
                            double sample = device.ReadSamples()[1];
                            CurrentExtent.MinX = sample;
                            try
                            {
                                // Any failure to write the range is replaced by the first-phase
                                // error message, and the finally reads the device range back
                                // either way so CurrentExtent matches the device.
                                device.Target(CurrentExtent);
                            }
                            catch
                            {
                                throw new Exception(StringTable.FirstPhaseError());
                            }
                            finally
                            {
                                CurrentExtent = device.Target();
                            }

                            // The phase stays FirstPhase on success, and AdvancePhase moves on to
                            // Switching once the worker is no longer busy.
                            break;
                        }

                    case Phase.SecondPhase:
                        {
                            now = DateTime.Now;
                            var futureTime = now.AddSeconds(SecondPhaseSeconds);
                            // The user's target becomes MaxY before the wait, so it goes to the
                            // device together with MaxX after the wait.
                            CurrentExtent.MaxY = TargetValue;
                            while (DateTime.Now < futureTime)
                            {
                                if (backgroundWorker.CancellationPending)
                                {
                                    CurrentPhase = Phase.Cancelled;
                                    return;
                                }

                                CalibrationDefaults.LoadCalibration(device);
                                if (CalibrationDefaults.HasInterval)
                                {
                                    throw new Exception(StringTable.IntervalError());
                                }

                                System.Threading.Thread.Sleep(1000);
                            }

                            // After this wait, element 1 of the samples becomes MaxX, while MinX
                            // is still the value read back from the device after the first phase.
                            double sample = device.ReadSamples()[1];
                            CurrentExtent.MaxX = sample;
                            try
                            {
                                device.Target(CurrentExtent);
                                // Finished is set only when both the write and the trigger
                                // succeed.
                                device.Trigger();
                                CurrentPhase = Phase.Finished;
                            }
                            catch
                            {
                                throw new Exception(StringTable.SecondPhaseError());
                            }
                            finally
                            {
                                CurrentExtent = device.Target();
                            }

                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                // ErrorText is kept for CheckState, which shows it in red after the failed-status
                // text.
                CurrentPhase = Phase.Failed;
                ErrorText = ex.Message;
                ErrorReporter.Report(ex);
            }
        }

        /// <summary>
        /// Shows the calibration values and the current range.
        /// </summary>
        private void StatusLabels()
        {
            // Running is judged by the timer, so the title switches back as soon as Stop stops it.
            base.SetTitle(IsRunning() ? StringTable.RunningTitle() : StringTable.IdleTitle());
            if (IsRunning())
            {
                string info = string.Format(StringTable.SamplingInfoFormat(), CalibrationDefaults.Samples, CalibrationDefaults.Interval);
                ShowInfo(info);
            }

            // The five K labels show the calibration last loaded by PollDevice or WaitTimer.
            labelTargetK_.Text = CalibrationDefaults.FormattedScale;
            labelTargetK2_.Text = NumberFormatter2.Format(CalibrationDefaults.Zero, StringTable.GetString32());
            labelTargetK3_.Text = NumberFormatter2.Format(CalibrationDefaults.Minimum, StringTable.LimitFormat());
            labelTargetK4_.Text = NumberFormatter2.Format(CalibrationDefaults.Maximum, StringTable.LimitFormat());
            labelTargetK5_.Text = NumberFormatter2.Format(CalibrationDefaults.Tolerance, StringTable.LimitFormat());
            // Null until OnSettingsSaved has read the device range.
            if (CurrentExtent != null)
            {
                labelRealY_.Text = NumberFormatter2.Format(CurrentExtent.MinX, StringTable.GetString13());
                labelRealX_.Text = NumberFormatter2.Format(CurrentExtent.MinY, StringTable.GetString13());
                labelRealMethodVol_.Text = NumberFormatter2.Format(CurrentExtent.MaxX, StringTable.GetString13());
                labelRealElution_.Text = NumberFormatter2.Format(CurrentExtent.MaxY, StringTable.GetString13());
            }
        }

        /// <summary>
        /// Sets screen to match phase
        /// </summary>
        private void CheckState()
        {
            // Phases without a case here, such as Begin, leave the bar and the status line as they
            // were.
            switch (CurrentPhase)
            {
                case Phase.Idle:
                    progressBar_.Visible = false;
                    StatusText = StringTable.GetString67();
                    break;
                case Phase.Confirmed:
                    progressBar_.Visible = false;
                    StatusText = StringTable.GetString67();
                    break;
                case Phase.FirstPhase:
                    progressBar_.Visible = true;
                    StatusText = StringTable.FirstPhaseStatus();
                    break;
                case Phase.Switching:
                    progressBar_.Visible = false;
                    StatusText = StringTable.GetString67();
                    break;
                case Phase.SecondPhase:
                    progressBar_.Visible = true;
                    StatusText = StringTable.SecondPhaseStatus();
                    break;
                case Phase.Finished:
                    progressBar_.Visible = false;
                    StatusText = StringTable.FinishedStatus();
                    break;
                // Failed and InvalidInput go through WarningText and show in red; every other
                // phase uses the black StatusText.
                case Phase.Failed:
                    progressBar_.Visible = false;
                    WarningText = StringTable.FailedStatus() + ErrorText;
                    break;
                case Phase.InvalidInput:
                    progressBar_.Visible = false;
                    WarningText = StringTable.InvalidInputStatus();
                    break;
                case Phase.Cancelled:
                    progressBar_.Visible = false;
                    StatusText = StringTable.CancelledStatus();
                    break;
            }
        }

        /// <summary>
        /// Reads the calibration from the connected device.
        /// </summary>
        private void PollDevice()
        {
            try
            {
                // Polling is skipped without an error when there is no session or it is not
                // connected.
                if (GetActiveSession() == null)
                {
                    return;
                }

                if (!GetActiveSession().IsConnected())
                {
                    return;
                }

                SerialDevice device = GetActiveSession() as SerialDevice;
                CalibrationDefaults.LoadCalibration(device);
            }
            catch (Exception ex)
            {
                // Errors are reported and shown but not rethrown, so the tick goes on to
                // AdvancePhase.
                ErrorReporter.Report(ex);
                ShowError(StringTable.PollError());
            }
        }

        /// <inheritdoc/>
        public override void ShowEditor()
        {
            // During a run this command only requests cancellation; the next tick restores the
            // saved range and stops.
            if (IsRunning())
            {
                CurrentPhase = Phase.Cancelled;
            }
            else
            {
                try
                {
                    CurrentPhase = Phase.Idle;
                    // Ticks are held off while the session is replaced, and OnSettingsSaved turns
                    // them back on.
                    TickEnabled = false;
                    ArgumentList options = CalibrationDefaults.DefaultOptions;
                    LoadingDialog dialog = new LoadingDialog(options);
                    if (GetActiveSession() != null)
                    {
                        // The current session is shut down before the dialog opens, and if the
                        // user does not confirm it is started again below.
                        GetActiveSession().Shutdown();
                    }

                    DialogResult dialogResult = dialog.ShowDialog(AppHost.MainControl());
                    if (DialogResult.OK != dialogResult)
                    {
                        GetActiveSession()?.Start();
                        return;
                    }

                    serverName = dialog.SelectedItem.GetServerName();
                    timeoutMilliseconds = dialog.SelectedItem.GetTimeout();
                    // These three stored values are also what OnVisibilityChanged reconnects with
                    // later.
                    currentOptions = options.Address;
                    SetActiveSession(new SerialDevice(null, serverName, timeoutMilliseconds));
                    GetActiveSession().Address(currentOptions);
                    GetActiveSession().Start();
                    ShowInfo(StringTable.ConnectedInfo());
                    // Starts the run straight away on the new session.
                    OnSettingsSaved();
                }
                catch (Exception ex)
                {
                    ErrorReporter.Report(ex);
                    ShowError(ex.Message);
                }
            }
        }

        /// <inheritdoc/>
        protected override void OnSettingsSaved()
        {
            SerialDevice device = GetActiveSession() as SerialDevice;
            // The range read here is what Cancelled and Failed later write back through
            // SavedExtent, while the worker goes on to change CurrentExtent.
            CurrentExtent = device.Target();
            SavedExtent = new Extent(CurrentExtent);
            device.Calibrate();
            ShowInfo(StringTable.StartedInfo());
            // Starting the timer is what makes IsRunning true, and TickEnabled is set last so the
            // first tick opens the target dialog for Phase.Begin.
            timer.Start();
            CurrentPhase = Phase.Begin;
            TickEnabled = true;
        }

        /// <summary>
        /// Stops the run and shuts the session down.
        /// </summary>
        private void Stop()
        {
            // Arm failures are only reported, so the worker, the timer and the session are still
            // stopped.
            if (armOnStop)
            {
                ShowInfo(StringTable.StoppingInfo());
                try
                {
                    (GetActiveSession() as SerialDevice).Arm();
                }
                catch (Exception ex)
                {
                    ErrorReporter.Report(ex);
                }
            }

            // Cancellation is only a request, and a running WaitTimer sees it on its next pass
            // through the loop.
            backgroundWorker.CancelAsync();
            // Stopping the timer makes IsRunning false and ends the AdvancePhase calls, so the
            // last phase stays on screen.
            timer.Stop();
            GetActiveSession().Shutdown();
        }

        /// <inheritdoc/>
        protected override void OnRefresh()
        {
            base.OnRefresh();
            // Labels are set first, then CheckState writes the status line, which StatusLabels
            // leaves alone.
            StatusLabels();
            CheckState();
        }

        /// <summary>
        /// Gets a value indicating whether a run is in progress.
        /// </summary>
        public bool IsRunning()
        {
            // The run state lives only in the timer, which OnSettingsSaved starts and Stop stops.
            return timer.Enabled;
        }

        /// <summary>
        /// The target value entered by the user.
        /// </summary>
        private double TargetValue { get; set; }

        /// <summary>
        /// The current phase.
        /// </summary>
        private Phase CurrentPhase { get; set; }

        /// <summary>
        /// Whether the timer tick may advance the phase.
        /// </summary>
        private bool TickEnabled { get; set; }

        /// <summary>
        /// Gets the length of the first phase in seconds.
        /// </summary>
        private int FirstPhaseSeconds => 120;

        /// <summary>
        /// Gets the length of the second phase in seconds.
        /// </summary>
        private int SecondPhaseSeconds => 180;

        /// <summary>
        ///  Sets the status text
        /// </summary>
        private string StatusText
        {
            set
            {
                // Write-only setter, which resets the colour WarningText may have set to red.
                labelLimit_.ForeColor = Color.Black;
                labelLimit_.Text = StringTable.StatusPrefix() + value;
            }
        }

        /// <summary>
        /// Sets warning text
        /// </summary>
        private string WarningText
        {
            set
            {
                labelLimit_.ForeColor = Color.Red;
                labelLimit_.Text = StringTable.StatusPrefix() + value;
            }
        }

        /// <summary>
        ///  The message of the last error
        /// </summary>
        private string ErrorText { get; set; }

        /// <summary>
        /// Run on worker thread
        /// </summary>
        private void OnDoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread, and CurrentPhase is how WaitTimer's result reaches the
            // ticks on the UI thread.
            WaitTimer();
        }
    }
}
