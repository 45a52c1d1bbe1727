// Part of the device STAND-IN (see Device.cs): the device's own jobs, which JobInfo (JobInfo.cs)
// lists and launches. "jobs.N.identity" is job N's "method;group;tag;endpoint" and "jobs.N.location" its
// "address;kind" ("none" past the last job). Reading "jobs.N.execution" launches job N ("ok", or "error" for the job
// that the device refuses): "jobs.result.state" is then "working" for a moment and the job's result after it, and
// "jobs.output.next" gives the job's output (its entries "name\x02order\x02colour\x02note", each ended by \x04, as
// UTF-8 in hex) in chunks as the run goes on, then empty.
using System;
using System.Linq;
using System.Text;
using App.Controls;
using App.Strings;

namespace DeviceStandIn
{
    public sealed partial class Device
    {
        private const double RunMilliseconds = 600;

        private static readonly string[][] jobs =
        {
            new[] { "check;Alarm test;alarm.enabled;port.a", "0.0.0.0;device", null },
            new[] { "zero;Pressure zero;pressure.max;port.a", "1.1.0.0;sensor", "last",
                "offset\x02" + "1\x02Green\x02offset 0.02 bar", "span\x02" + "2\x02Green\x02span 6.48 bar" },
            new[] { "sweep;Flow sweep;flow.limit;port.b", "2.0.0.0;drive", "final",
                "10\x02" + "1\x02Green\x02" + "10.1 l/min", "60\x02" + "2\x02Green\x02" + "59.6 l/min", "120\x02" + "3\x02Red\x02limit at 112 l/min" },
        };

        private string[] launched, chunks = new string[0];
        private DateTime launchTime;
        private int chunksRead;

        /// <summary>The answer to a request of the device's jobs, or null for any other request.</summary>
        private string AnswerJob(string key, string value)
        {
            if (value.Length != 0) return null;
            lock (tags)
            {
                double elapsed = (DateTime.Now - launchTime).TotalMilliseconds;
                if (key == StringTable.CachedText862())
                    return launched == null ? StringTable.GetString819() : elapsed < RunMilliseconds ? StringTable.CachedText859() : launched[2];
                if (key == StringTable.CachedText868())
                    return chunksRead < chunks.Length && chunksRead * RunMilliseconds / chunks.Length <= elapsed ? chunks[chunksRead++] : "";
                for (int n = 0; n < jobs.Length; n++)
                {
                    if (key == string.Format(StringTable.CachedText869(), n)) return jobs[n][0];
                    if (key == string.Format(StringTable.CachedText870(), n)) return jobs[n][1];
                    if (key == string.Format(StringTable.CachedText863(), n)) return Launch(jobs[n]);
                }
                return null;
            }
        }

        private string Launch(string[] job)
        {
            if (job[2] == null) return FramedMessage.ErrorText;
            launched = job;
            launchTime = DateTime.Now;
            string output = ByteCodec.ToHex(Encoding.UTF8.GetBytes(string.Concat(job.Skip(3).Select(entry => entry + "\x04"))));
            chunks = Enumerable.Range(0, (output.Length + 39) / 40).Select(i => output.Substring(i * 40, Math.Min(40, output.Length - i * 40))).ToArray();
            chunksRead = 0;
            return StringTable.CachedText864();
        }
    }
}
