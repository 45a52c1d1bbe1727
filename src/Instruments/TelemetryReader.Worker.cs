/*
 * Runs a background reader that pulls bytes from the connection, finds the latest complete line
 * and parses four fixed-position fields of it into temperatures. The isRunning field acts as a
 * stop flag: StartWorker clears it before starting OnDoWork on the worker, ReadLoop keeps going
 * while it is false, and WaitForIdle sets it and waits briefly for the worker to finish, which
 * Close does before closing the base component.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Threading;
using Allocation;
using App.Interop;
using App.Shell;
using App.Strings;

namespace Instruments
{
    public partial class TelemetryReader : DeviceComponent
    {
        public override void Close()
        {
            try
            {
                try
                {
                    WaitForIdle();
                }
                catch (Exception ex)
                {
                    ErrorReporter.Report(ex);
                }
            }
            finally
            {
                // In finally so the base close runs even if waiting fails.
                base.Close();
            }
        }

        private void StartWorker()
        {
            try
            {
                isRunning = false;
                worker.DoWork += OnDoWork;
                worker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                isRunning = false;
                ErrorReporter.Report(ex);
            }
        }

        private void WaitForIdle()
        {
            try
            {
                isRunning = true;
                // At most 100 checks with 10 ms sleeps, so Close waits about one second and then
                // continues even if the worker is still busy.
                int attempts = 100;
                while (attempts-- != 0)
                {
                    if (!worker.IsBusy)
                        break;
                    Thread.Sleep(10);
                }
            }
            catch (Exception ex)
            {
                ErrorReporter.Report(ex);
            }
        }

        private void ReadLoop()
        {
            (Connection() as DataPort).SetDtrEnable(true);
            List<byte> buffer = new List<byte>();
            while (!isRunning)
            {
                try
                {
                    Thread.Sleep(10);
                    List<byte> chunk = new List<byte>();
                    if (!Connection().Read(out chunk))
                        continue;

                    buffer.AddRange(chunk.ToArray());
                    // Waits for at least 45 bytes before decoding; partial data stays in the
                    // buffer across iterations.
                    if (45 > buffer.Count)
                        continue;

                    string text = Encoding.ASCII.GetString(buffer.ToArray());
                    int end = text.LastIndexOf('\n');
                    // The line runs from the last marker before the final newline up to, but not
                    // including, that newline; without both, the bytes are kept for the next pass.
                    int start = -1 == end ? -1 : text.LastIndexOf(StringTable.nqi(), end);
                    if (-1 == end)
                        continue;
                    if (-1 == start)
                        continue;

                    int length = end - start;
                    string line = text.Substring(start, length);
                    // Fields sit at fixed offsets 3, 12, 24 and 36, five characters each, so the
                    // line must be at least 41 characters long or Substring throws.
                    string first = line.Substring(3, 5).Replace(StringTable.GetString40(), StringTable.GetString67());
                    string second = line.Substring(12, 5).Replace(StringTable.GetString40(), StringTable.GetString67());
                    string third = line.Substring(24, 5).Replace(StringTable.GetString40(), StringTable.GetString67());
                    string fourth = line.Substring(36, 5).Replace(StringTable.GetString40(), StringTable.GetString67());

                    NumberFormatInfo format = NumberFormatInfo.InvariantInfo;
                    SetFirstTemperature(double.Parse(first, format));
                    SetSecondTemperature(double.Parse(second, format));
                    SetThirdTemperature(double.Parse(third, format));
                    SetFourthTemperature(double.Parse(fourth, format));
                    buffer.Clear();
                }
                catch (Exception ex)
                {
                    // Any failure, such as a short line or an unparsable number, drops the
                    // buffered bytes so the next reading starts fresh.
                    buffer.Clear();
                    ErrorReporter.Report(ex);
                }
            }
            (Connection() as DataPort).SetDtrEnable(false);
        }
    }
}
