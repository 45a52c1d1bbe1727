/*
 * Drives a text-command instrument over a serial connection. Each command is written with a
 * terminator appended, and queries wait for a terminated reply within Timeout(). The instrument is
 * kept in one of two modes, frequency or amplitude, and each mode has its own setup sequence. The
 * mode is tracked locally in a field, so limit and range methods resend that sequence only when
 * the tracked mode differs. Every setter returns without sending anything while the channel is
 * suspended. Numbers are divided by 1000 and formatted with the invariant culture before they are
 * sent.
 */
using Allocation;
using App.Interop;
using App.Shell;
using App.Strings;
using System;
using System.ComponentModel;
using System.Globalization;

namespace Instruments
{
    [ToolboxItem(false)]
    public class MeasurementChannel : DeviceComponent
    {
        /// <summary>
        /// Starts with both limits at 0, amplitude 100, frequency 20000 and mode Off. The first
        /// limit or range call therefore always runs a full mode setup.
        /// </summary>
        public MeasurementChannel(IContainer container, string verComPort) : base(container, verComPort)
        {
            SetConnectionTimeout(115200U);
            measurement = new MeasurementStatus(this);
            Settings().Code(StringTable.CachedText2042());
            Settings().Label(StringTable.CachedText2042());
            Settings().Unit(StringTable.GetString67());
            Settings().Note(StringTable.GetString67());
            UpperLimit(0D);
            LowerLimit(0D);
            Amplitude(100D);
            Frequency(20000D);
            Mode(DisplayMode.Off);
        }
        /// <summary>
        /// Both bounds are scaled down by 1000 before formatting; for example, maxUvVolt0 2500 is
        /// passed to the format string as 2.5. Invariant formatting keeps a period as the decimal
        /// separator on every machine locale. The mode is recorded as Frequency only after Commit
        /// has been sent.
        /// </summary>
        public void Configure(float minUvVolt0, float maxUvVolt0)
        {
            if (IsSuspended()) return;
            System.Globalization.NumberFormatInfo nfInv = System.Globalization.NumberFormatInfo.InvariantInfo;
            string minUvStr0 = string.Format(nfInv, StringTable.CachedText2043(), minUvVolt0 / 1000F);
            string maxUvStr0 = string.Format(nfInv, StringTable.CachedText2043(), maxUvVolt0 / 1000F);
            SendCommand(StringTable.CachedText2044());
            SendCommand(StringTable.CachedText2045());
            SendCommand(StringTable.CachedText2046());
            SendCommand(StringTable.CachedText2047());
            SendCommand(StringTable.CachedText2048());
            SendCommand(StringTable.CachedText2049() + maxUvStr0);
            SendCommand(StringTable.CachedText2050() + minUvStr0);
            Commit();
            Mode(DisplayMode.Frequency);
        }
        /// <summary>
        /// Sends the frequency setup with the stored Frequency() scaled by 1000; the default 20000
        /// is sent as 20. Change Frequency first if a different value is needed.
        /// </summary>
        public void SetFrequencyMode()
        {
            if (IsSuspended()) return;
            System.Globalization.NumberFormatInfo nfInv = System.Globalization.NumberFormatInfo.InvariantInfo;
            string maxUvStr0 = string.Format(nfInv, StringTable.CachedText2043(), Frequency() / 1000D);
            SendCommand(StringTable.CachedText2044());
            SendCommand(StringTable.CachedText2045());
            SendCommand(StringTable.CachedText2046());
            SendCommand(StringTable.CachedText2047());
            SendCommand(StringTable.CachedText2048());
            SendCommand(StringTable.CachedText2051() + maxUvStr0);
            SendCommand(StringTable.CachedText2052());
            Commit();
            Mode(DisplayMode.Frequency);
        }
        /// <summary>
        /// Mirrors SetFrequencyMode but uses a different setup sequence and the stored Amplitude();
        /// the default 100 is sent as 0.1.
        /// </summary>
        public void SetAmplitudeMode()
        {
            if (IsSuspended()) return;
            System.Globalization.NumberFormatInfo nfInv = System.Globalization.NumberFormatInfo.InvariantInfo;
            string maxUvStr0 = string.Format(nfInv, StringTable.CachedText2043(), Amplitude() / 1000D);
            SendCommand(StringTable.CachedText2044());
            SendCommand(StringTable.CachedText2053());
            SendCommand(StringTable.CachedText2054());
            SendCommand(StringTable.CachedText2055());
            SendCommand(StringTable.CachedText2048());
            SendCommand(StringTable.CachedText2049() + maxUvStr0);
            SendCommand(StringTable.CachedText2056());
            Commit();
            Mode(DisplayMode.Amplitude);
        }
        public void Commit()
        {
            if (IsSuspended()) return;
            SendCommand(StringTable.CachedText2057());
        }
        public void Abort()
        {
            if (IsSuspended()) return;
            SendCommand(StringTable.CachedText2058());
        }
        /// <summary>
        /// Switches to frequency mode first when needed, then sends the scaled value. The limit is
        /// stored only after both commands are written, so a failed write leaves the old value.
        /// </summary>
        public void SetLowerLimit(double scopePk2Pk)
        {
            if (IsSuspended()) return;
            if (Mode() != DisplayMode.Frequency)
                SetFrequencyMode();
            System.Globalization.NumberFormatInfo nfInv = System.Globalization.NumberFormatInfo.InvariantInfo;
            string scopeCurvRangeStr = string.Format(nfInv, StringTable.CachedText2059(), scopePk2Pk / 1000D);
            SendCommand(StringTable.CachedText2060() + scopeCurvRangeStr);
            SendCommand(StringTable.CachedText2061());
            LowerLimit(scopePk2Pk);
        }
        /// <summary>
        /// Needs amplitude mode and switches to it when needed. Otherwise it follows SetLowerLimit:
        /// for example, 1500 is sent as 1.5 and then stored as 1500.
        /// </summary>
        public void SetUpperLimit(double timeSpan)
        {
            if (IsSuspended()) return;
            if (Mode() != DisplayMode.Amplitude)
                SetAmplitudeMode();
            System.Globalization.NumberFormatInfo nfInv = System.Globalization.NumberFormatInfo.InvariantInfo;
            string timeCurvRangeStr = string.Format(nfInv, StringTable.CachedText2059(), timeSpan / 1000D);
            SendCommand(StringTable.CachedText2050() + timeCurvRangeStr);
            SendCommand(StringTable.CachedText2062());
            UpperLimit(timeSpan);
        }
        /// <summary>
        /// Runs even while suspended. A reply that is not an integer yields 0, because TryParse
        /// overwrites the initial -1 with 0 when it fails.
        /// </summary>
        public int ReadValue()
        {
            SendCommand(StringTable.CachedText2063());
            string rdStr = string.Empty;
            SendQuery(StringTable.CachedText2064(), out rdStr);
            int rdInt = -1;
            int.TryParse(rdStr, out rdInt);
            return rdInt;
        }
        /// <summary>
        /// Fills the format string's placeholder with one of two texts chosen by the flag; SetHold
        /// builds its command the same way.
        /// </summary>
        public void SetDisplayEnabled(bool isCntSrcPos)
        {
            if (IsSuspended()) return;
            string CntSrcPosNegText = StringTable.CachedText2065();
            string cmdStr = string.Format(CntSrcPosNegText, isCntSrcPos ? StringTable.GetString34() : StringTable.GetString33());
            SendCommand(cmdStr);
        }
        /// <summary>
        /// Sends the same scaled value under two prefixes after making sure frequency mode is
        /// active. ShowValue sends only the first prefix and does not switch modes.
        /// </summary>
        public void ShowRange(double scopePk2Pk)
        {
            if (IsSuspended()) return;
            if (Mode() != DisplayMode.Frequency)
                SetFrequencyMode();
            System.Globalization.NumberFormatInfo nfInv = System.Globalization.NumberFormatInfo.InvariantInfo;
            string scopeCurvRangeStr = string.Format(nfInv, StringTable.CachedText2066(), scopePk2Pk / 1000D);
            SendCommand(StringTable.CachedText2049() + scopeCurvRangeStr);
            SendCommand(StringTable.CachedText2067() + scopeCurvRangeStr);
        }
        public void ShowValue(double scopePk2Pk)
        {
            if (IsSuspended()) return;
            System.Globalization.NumberFormatInfo nfInv = System.Globalization.NumberFormatInfo.InvariantInfo;
            string scopeCurvRangeStr = string.Format(nfInv, StringTable.CachedText2066(), scopePk2Pk / 1000D);
            SendCommand(StringTable.CachedText2049() + scopeCurvRangeStr);
        }
        public void SetHold(bool isCntSrcPos)
        {
            if (IsSuspended()) return;
            string CntSrcPosNegText = StringTable.CachedText2068();
            string cmdStr = string.Format(CntSrcPosNegText, isCntSrcPos ? StringTable.GetString34() : StringTable.GetString33());
            SendCommand(cmdStr);
        }
        /// <summary>
        /// Forces amplitude mode, sends the scaled value and then waits for a reply, so a silent
        /// instrument raises a TimeoutException here.
        /// </summary>
        public void ReadMeasurement(double timeSpan)
        {
            if (IsSuspended()) return;
            if (Mode() != DisplayMode.Amplitude)
                SetAmplitudeMode();
            System.Globalization.NumberFormatInfo nfInv = System.Globalization.NumberFormatInfo.InvariantInfo;
            string timeCurvRangeStr = string.Format(nfInv, StringTable.CachedText2059(), timeSpan / 1000D);
            SendCommand(StringTable.CachedText2069() + timeCurvRangeStr);
            string rdStr = string.Empty;
            SendQuery(StringTable.CachedText2070(), out rdStr);
        }
        /// <summary>
        /// Sends without a mode check, so the command goes to whichever mode is currently set up.
        /// </summary>
        public void ShowLabel(double scopeRetg1)
        {
            if (IsSuspended()) return;
            System.Globalization.NumberFormatInfo nfInv = System.Globalization.NumberFormatInfo.InvariantInfo;
            string scopeCurvRangeStr = string.Format(nfInv, StringTable.CachedText2066(), scopeRetg1 / 1000D);
            SendCommand(StringTable.CachedText2051() + scopeCurvRangeStr);
        }
        /// <summary>
        /// Reads and discards any text pending on the reopened connection, so an old reply is not
        /// taken as the answer to the next query.
        /// </summary>
        override public void Reconnect()
        {
            base.Reconnect();
            Connection().ReadText();
        }
        /// <summary>
        /// An Abort failure is only reported; base.Close runs in finally, so the port is released
        /// either way.
        /// </summary>
        override public void Close()
        {
            try
            {
                Abort();
            }
            catch (Exception e)
            {
                ErrorReporter.Report(e);
            }
            finally
            {
                base.Close();
            }
        }
        /// <summary>
        /// Uses the first port that DeviceFinder returns for ResourceKey(). When none is found it
        /// throws with the key appended to the message.
        /// </summary>
        public static MeasurementChannel Create(IContainer container)
        {
            System.Collections.Generic.List<string> avaDevs = DeviceFinder.FindPorts(ResourceKey());
            if (avaDevs.Count == 0) throw new Exception(StringTable.CachedText2000() + ResourceKey());
            string pickOne = avaDevs[0];
            return new MeasurementChannel(container, pickOne);
        }
        public static string ResourceKey()
        {
            return StringTable.CachedText894();
        }
        public enum DisplayMode
        {
            Off = 0,
            Frequency = 1,
            Amplitude = 2
        }
        public string Terminator()
        {
            return StringTable.GetString58();
        }
        public static uint DefaultTimeout()
        {
            return 1000U;
        }
        public uint Timeout()
        {
            return timeout;
        }
        public void Timeout(uint value)
        {
            timeout = value;
        }
        public MeasurementStatus Measurement()
        {
            return measurement;
        }
        public DisplayMode Mode()
        {
            return mode;
        }
        public void Mode(DisplayMode value)
        {
            mode = value;
        }
        public double Amplitude()
        {
            return amplitude;
        }
        public void Amplitude(double value)
        {
            amplitude = value;
        }
        public double Frequency()
        {
            return frequency;
        }
        public void Frequency(double value)
        {
            frequency = value;
        }
        public double LowerLimit()
        {
            return lowerLimit;
        }
        protected void LowerLimit(double value)
        {
            lowerLimit = value;
        }
        public double UpperLimit()
        {
            return upperLimit;
        }
        protected void UpperLimit(double value)
        {
            upperLimit = value;
        }
        /// <summary>
        /// Only writes and never waits for a reply; any reply is cleared by the ReadText at the
        /// start of the next SendQuery.
        /// </summary>
        public void SendCommand(string toSend)
        {
            string sendStr = toSend + Terminator();
            Connection().WriteText(sendStr);
        }
        /// <summary>
        /// Clears pending input, sends the command and then polls the connection. Each empty read
        /// sleeps 1 ms until Timeout() milliseconds (1000 by default) have passed. Incoming chunks
        /// are collected and decoded as ASCII each time, and the loop ends once the text ends with
        /// the terminator.
        /// </summary>
        public void SendQuery(string sendMsg, out string rdMsg)
        {
            try
            {
                Connection().ReadText();
                string toSend = sendMsg + Terminator();
                Connection().WriteText(toSend);
                uint tmout = Timeout();
                DateTime startTime = DateTime.Now;
                DateTime toTime = startTime.AddMilliseconds(tmout);
                System.Collections.Generic.List<byte> rdBs = new System.Collections.Generic.List<byte>();
                string rdStr = String.Empty;
                while (true)
                {
                    System.Collections.Generic.List<byte> charBs;
                    if (!Connection().Read(out charBs))
                    {
                        System.Threading.Thread.Sleep(1);
                        if (DateTime.Now < toTime)
                        {

                            continue;
                        }
                        else
                        {
                            // The message holds the port name, the text sent and the count of
                            // bytes received so far, which helps tell a silent device from a
                            // partial reply.
                            string errMsg = StringTable.CachedText2009() + Connection().PortName() + StringTable.CachedText2010() + toSend + StringTable.CachedText2011() + string.Format(StringTable.CachedText1143(), rdBs.Count);
                            throw new TimeoutException(errMsg);
                        }
                    }
                    rdBs.AddRange(charBs);
                    rdStr = System.Text.Encoding.ASCII.GetString(rdBs.ToArray());
                    if (rdStr.EndsWith(Terminator()))
                    {
                        break;
                    }
                }
                // Every terminator in the reply is replaced, not only the final one.
                rdMsg = rdStr.Replace(Terminator(), StringTable.GetString67());
            }
            catch (TimeoutException e)
            {
                // Any text that arrives late is read into rdMsg before the exception is rethrown.
                // The wrapped message names the connection, the command and that late text, and
                // the original exception is kept as the inner one.
                string errMsg = StringTable.CachedText2012();
                rdMsg = Connection().ReadText();
                string msg = string.Format(errMsg, ConnectionName(), sendMsg, rdMsg);
                throw new TimeoutException(msg, e);
            }
        }
        private double amplitude;
        private double frequency;
        private double lowerLimit;
        private double upperLimit;
        private uint timeout = DefaultTimeout();
        private readonly MeasurementStatus measurement;
        private DisplayMode mode;
    }
}
