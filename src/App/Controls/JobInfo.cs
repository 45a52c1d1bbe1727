/*
 * Describes one job on a controller, runs it and collects the result records it returns. Fetch
 * builds an instance from two indexed tag reads. WaitForResult then starts the job and rereads the
 * result value until it stops being the busy value or a deadline passes. It drains the hex-encoded
 * output tag and decodes the joined text as UTF-8 into JobEntry records. Total and Done are
 * counters kept across runs on the same instance, and RetryWhileMatching compares Done before and
 * after a run to tell whether that run completed.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Allocation;
using App.Interop;
using App.Strings;

namespace App.Controls
{
    [System.Diagnostics.DebuggerDisplay("{Group}::{Method}")]
    public class JobInfo
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly int index;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly Controller connection;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string method = string.Empty;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string group = string.Empty;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string tag = string.Empty;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string endpoint = string.Empty;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string address = string.Empty;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string kind = string.Empty;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string region = string.Empty;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string response = string.Empty;

        /// <summary>
        /// Starts as the sentinel, so HasResult stays false until WaitForResult reads a value.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string result = StringTable.GetString819();

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly List<JobEntry> entries = new List<JobEntry>();

        /// <summary>
        /// Raised by one in WaitForResult for each run whose start request is accepted, and never
        /// lowered in this class.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long total = 0L;

        /// <summary>
        /// Raised by one when a run ends with the complete value; RetryWhileMatching lowers it
        /// again before a retry, so a retried job counts once.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long done = 0L;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private TimeSpan elapsed = TimeSpan.Zero;

        internal JobInfo(Controller controller, int jobIndex)
        {
            connection = controller;
            index = jobIndex;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public Controller Connection() => connection;

        public static JobInfo Fetch(Controller controller, int jobIndex)
        {
            JobInfo job = new JobInfo(controller, jobIndex);
            // A sentinel reply means no job at this index, and null is returned. Otherwise string
            // items 0 to 3 become method, group, tag and endpoint.
            FramedMessage reply = controller.ReadTag(string.Format(StringTable.CachedText869(), jobIndex), 1);
            if (StringTable.GetString819() == reply.Value2) return null;

            System.Collections.Generic.IReadOnlyList<string> fields = reply.StringItems;
            job.SetMethod(fields[0]);
            job.SetGroup(fields[1]);
            job.SetTag(fields[2]);
            job.SetEndpoint(fields[3]);

            // The empty catch swallows any exception from the second read, including a reply with
            // no ';' where parts[1] is out of range. In that case the job is returned with address
            // and kind still empty.
            try
            {
                FramedMessage details = controller.ReadTag(string.Format(StringTable.CachedText870(), jobIndex), 1);
                // A sentinel here also returns null, throwing away the fields already read.
                if (StringTable.GetString819() == details.Value2) return null;

                // A split count of 2 keeps any further ';' inside the kind; for example, "a;b;c"
                // gives address "a" and kind "b;c".
                string[] parts = details.Value2.Split(new char[] { ';' }, 2);
                job.SetAddress(parts[0]);
                job.SetKind(parts[1]);
            }
            catch { }

            return job;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public int Index() => index;

        [System.Runtime.CompilerServices.SpecialName]
        public string Method() => method;

        [System.Runtime.CompilerServices.SpecialName]
        private void SetMethod(string value) => method = value;

        [System.Runtime.CompilerServices.SpecialName]
        public string Group() => group;

        [System.Runtime.CompilerServices.SpecialName]
        private void SetGroup(string value) => group = value;

        [System.Runtime.CompilerServices.SpecialName]
        public string Tag() => tag;

        [System.Runtime.CompilerServices.SpecialName]
        private void SetTag(string value) => tag = value;

        [System.Runtime.CompilerServices.SpecialName]
        public string Endpoint() => endpoint;

        [System.Runtime.CompilerServices.SpecialName]
        private void SetEndpoint(string value) => endpoint = value;

        [System.Runtime.CompilerServices.SpecialName]
        public string Address() => address;

        [System.Runtime.CompilerServices.SpecialName]
        private void SetAddress(string value) => address = value;

        [System.Runtime.CompilerServices.SpecialName]
        public string Kind() => kind;

        [System.Runtime.CompilerServices.SpecialName]
        private void SetKind(string value) => kind = value;

        [System.Runtime.CompilerServices.SpecialName]
        public string Region() => region;

        [System.Runtime.CompilerServices.SpecialName]
        private void SetRegion(string value) => region = value;

        [System.Runtime.CompilerServices.SpecialName]
        public string Response() => response;

        [System.Runtime.CompilerServices.SpecialName]
        private void SetResponse(string value) => response = value;

        [System.Runtime.CompilerServices.SpecialName]
        public string Result() => result;

        [System.Runtime.CompilerServices.SpecialName]
        private void SetResult(string value) => result = value;

        [System.Runtime.CompilerServices.SpecialName]
        public bool HasResult()
        {
            return StringTable.GetString819() != Result();
        }

        [System.Runtime.CompilerServices.SpecialName]
        public bool IsEndOfStream()
        {
            return StringTable.CachedText858() == Result();
        }

        [System.Runtime.CompilerServices.SpecialName]
        public bool IsBusy()
        {
            return StringTable.CachedText859() == Result();
        }

        [System.Runtime.CompilerServices.SpecialName]
        public bool IsCancelled()
        {
            return StringTable.CachedText860() == Result();
        }

        [System.Runtime.CompilerServices.SpecialName]
        public bool IsComplete()
        {
            return StringTable.GetString747() == Result();
        }

        [System.Runtime.CompilerServices.SpecialName]
        public List<JobEntry> Entries() => entries;

        /// <summary>
        /// Same text as ToString.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public string Key() => Group() + StringTable.CachedText861() + Method() + StringTable.GetString136();

        public override string ToString() => Group() + StringTable.CachedText861() + Method() + StringTable.GetString136();

        [System.Runtime.CompilerServices.SpecialName]
        public long Total() => total;

        [System.Runtime.CompilerServices.SpecialName]
        private void SetTotal(long value) => total = value;

        [System.Runtime.CompilerServices.SpecialName]
        public long Done() => done;

        [System.Runtime.CompilerServices.SpecialName]
        private void SetDone(long value) => done = value;

        [System.Runtime.CompilerServices.SpecialName]
        public TimeSpan Elapsed() => elapsed;

        [System.Runtime.CompilerServices.SpecialName]
        private void SetElapsed(TimeSpan value) => elapsed = value;

        /// <summary>
        /// Done as a percentage of Total; for example, Done 3 and Total 4 give 75. With Total 0,
        /// floating-point division gives NaN or infinity rather than throwing.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public double Progress()
        {
            double percent = (double)Done() / (double)Total() * 100d;

            return percent;
        }

        public void WaitForResult(uint timeoutSeconds = 20)
        {
            SetResult(Connection().ReadTag(StringTable.CachedText862(), 3).Value2);
            Entries().Clear();
            // This sets the interval on the shared Controller, so it stays 5000 for every later
            // user of that connection.
            Connection().Interval = 5000u;

            // Starts the job by index. Any reply other than the expected acknowledgement throws
            // with the group name in the message, before Total is changed.
            FramedMessage startReply = Connection().ReadTag(string.Format(StringTable.CachedText863(), Index()), 1);
            if (StringTable.CachedText864() != startReply.Value2)
            {
                string startError = StringTable.CachedText865() + Group() + StringTable.CachedText866();

                throw new Exception(startError);
            }

            DateTime started = DateTime.Now;
            SetElapsed(TimeSpan.Zero);

            long count = Total();
            // Total counts only runs whose start was accepted.
            SetTotal(count + 1L);

            string collected = string.Empty;

            System.Threading.Thread.Sleep(100);

            DateTime waitStart = DateTime.Now;
            // The deadline counts from after the 100 ms pause. With the default of 20, polling
            // stops about 20.1 s after the start request.
            DateTime deadline = waitStart.AddSeconds(timeoutSeconds);

            string timeoutMessage;

            FramedMessage chunk;

            while (true)
            {
                // Checked only at the top of each poll, so an inner drain that keeps receiving
                // data isn't cut short. On timeout, Elapsed is set and TimeoutException is thrown
                // with Done unchanged and Entries empty.
                if (DateTime.Now > deadline)
                {
                    SetElapsed(DateTime.Now - started);
                    timeoutMessage = StringTable.CachedText865() + Group() + StringTable.CachedText867();

                    throw new TimeoutException(timeoutMessage);
                }

                // Drains output while the job is still running, pausing 100 ms between chunks, and
                // stops at the first null or empty reply.
                while (true)
                {
                    chunk = Connection().ReadTag(StringTable.CachedText868(), 3);

                    if (string.IsNullOrEmpty(chunk.Value2))
                    {
                        break;
                    }

                    collected += chunk.Value2;

                    System.Threading.Thread.Sleep(100);
                }

                // The outer loop repeats only while this value equals the busy value; any other
                // value ends the wait.
                SetResult(Connection().ReadTag(StringTable.CachedText862(), 3).Value2);

                if (!IsBusy())
                {
                    break;
                }

                System.Threading.Thread.Sleep(100);
            }

            // Only the complete value counts toward Done; end-of-stream, cancelled and any other
            // value leave it as it was.
            if (IsComplete())
            {
                count = Done();
                SetDone(count + 1L);
            }

            SetElapsed(DateTime.Now - started);

            Entries().Clear();
            FramedMessage remaining;

            // A final drain without pauses picks up output written after the last poll.
            while (true)
            {
                remaining = Connection().ReadTag(StringTable.CachedText868(), 1);

                if (string.IsNullOrEmpty(remaining.Value2))
                {
                    break;
                }

                collected += remaining.Value2;
            }

            // Decoding waits until all chunks are joined, so a hex pair split across two chunks
            // still decodes as one byte.
            byte[] bytes = ByteCodec.FromHex(collected);
            string text = Encoding.UTF8.GetString(bytes);
            List<JobEntry> parsed = ParseEntries(text);

            Entries().AddRange(parsed);
        }

        /// <summary>
        /// Reruns the job while its last entry's Extra value is in retryOn. It returns after a run
        /// that didn't complete (Done unchanged), when the retry count reaches zero, or when the
        /// value isn't listed. With retries 3 the job runs at most four times. Exceptions from
        /// WaitForResult pass straight out.
        /// </summary>
        public void RetryWhileMatching(List<string> retryOn, int retries = 3, uint timeoutSeconds = 20, int delayMilliseconds = 500)
        {
            while (true)
            {
                long doneBefore = Done();

                WaitForResult(timeoutSeconds);

                if (doneBefore == Done()) return;
                if (retries-- == 0) return;

                JobEntry last = Entries()[Entries().Count - 1];

                if (!retryOn.Contains(last.Extra())) return;

                long doneAfter = Done();
                // Undoes the completion just counted, so the retried run adds it back and the job
                // counts once.
                SetDone(doneAfter - 1L);

                System.Threading.Thread.Sleep(delayMilliseconds);
            }
        }

        public static List<JobEntry> ParseEntries(string text)
        {
            // Records are separated by either the \x01 or the \x04 control character, and empty
            // pieces are dropped.
            string[] records = text.Split(new char[] { '\x01', '\x04' }, StringSplitOptions.RemoveEmptyEntries);
            List<JobEntry> parsed = new List<JobEntry>();

            foreach (string record in records)
            {
                try
                {
                    JobEntry entry = new JobEntry(record);
                    parsed.Add(entry);
                }
                catch (Exception ex)
                {
                    // A record that JobEntry can't parse is reported and skipped, so the list
                    // holds only the records that parsed.
                    ErrorReporter.Report(ex);
                }
            }

            return parsed;
        }

        public class JobEntry
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private readonly string name = string.Empty;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private readonly int order = 0;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private readonly string colorText = string.Empty;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private readonly string extra = string.Empty;

            /// <summary>
            /// Fields are separated by \x02: name, integer order, color text and an optional fourth
            /// extra field; anything past the fourth is ignored. For example, "A\x022\x02c" gives
            /// order 2 and an empty extra. Fewer than three fields or a non-integer order throws.
            /// </summary>
            public JobEntry(string record)
            {
                string[] fields = record.Split(new char[] { '\x02' });

                name = fields[0];
                order = int.Parse(fields[1]);
                colorText = fields[2];
                if (3 < fields.Length) extra = fields[3];
            }

            [System.Runtime.CompilerServices.SpecialName]
            public string Name() => name;

            [System.Runtime.CompilerServices.SpecialName]
            public int Order() => order;

            [System.Runtime.CompilerServices.SpecialName]
            public string ColorText() => colorText;

            [System.Runtime.CompilerServices.SpecialName]
            public string Extra() => extra;

            /// <summary>
            /// Both the color and its label are derived from the stored color text each time
            /// they're asked for.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            public System.Drawing.Color Color() => ColorNames.ToColor(ColorText());

            [System.Runtime.CompilerServices.SpecialName]
            public string ColorLabel() => ColorNames.ToLabel(ColorText());
        }
    }
}
