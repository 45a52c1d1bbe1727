/*
 * Turns a channel's readings into a log of measurements. Each Sample call reads the four device
 * values, converts them to actual flows using the channel limits, records the flows and the
 * requested values, and adds the volume delivered since the previous call to running totals. The
 * log and the totals persist across calls; ResetLog only starts a new log, so the totals continue.
 */
using System;
using System.Diagnostics;
using App.Strings;
using Instruments;

namespace Allocation
{
    public class ValueSampler
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ChannelBase channel;
        MeasurementGroup log;
        /// <summary>
        /// Running volume per channel, accumulated by Sample and never reset in this class.
        /// </summary>
        double[] volumes = new double[4];
        DateTime lastSample = DateTime.MinValue;

        internal ValueSampler(ChannelBase owner)
        {
            channel = owner;
        }

        public ChannelBase Channel() => channel;
        public MeasurementGroup Log()
        {
            // Until Sample has created the log, each call returns a fresh group that is not
            // stored, so changes made to it are lost.
            if (log != null) return log;
            return new MeasurementGroup(LogName());
        }

        public string LogName() => Channel().Settings().Unit() + StringTable.CachedText1209() + Channel().Settings().Note() + StringTable.GetString769() + Channel().ConnectionName();

        public void ResetLog() => log = null;
        public MeasurementGroup Sample()
        {
            if (log == null)
            {
                log = new MeasurementGroup(LogName());
            }   // if

            int channels = 4;
            double[] flow_values = new double[4];

            // A suspended channel is not queried and reads as zeros, which adds no volume.
            if (!Channel().IsSuspended()) flow_values = Channel().ReadValues();

            double[] flow_actual = new double[channels];

            for (int i = 0; i < channels; ++i)
            {
                double temp_percentage = flow_values[i]; // percentage
                double temp_current = Channel().Limits()[i]; // 1000 ul
                // Device values are on the 0..1000 scale that SetFlows writes, so a reading of 500
                // with limit 1000 gives 500; negative results are recorded as 0.
                flow_actual[i] = temp_percentage * temp_current / 1000;
                if (0 > flow_actual[i]) flow_actual[i] = 0;

                string temp_flow = string.Format(StringTable.CachedText1210(), i);
                log.AddOrReplace(new Setting(temp_flow, flow_actual[i], StringTable.CachedText1211(), default(ReportFlags)));
            }

            // current
            for (int i = 0; i < channels; ++i)
            {
                string temp_tag = string.Format(StringTable.CachedText1212(), i);
                log.AddOrReplace(new Setting(temp_tag, Channel().CurrentValues()[i], StringTable.CachedText1211(), default(ReportFlags)));
            }

            // On the first call the elapsed time is zero, so volume starts accumulating from the
            // second call.
            if (DateTime.MinValue == lastSample)
            {
                lastSample = DateTime.Now; // initialize first time
            }

            TimeSpan temp_timespan = DateTime.Now - lastSample;
            double temp_minutes = temp_timespan.TotalMinutes;
            const double volume_bias = 1000.0;
            lastSample = DateTime.Now; // reset time bias
            for (int i = 0; i < channels; ++i)
            {
                string temp_volume = string.Format(StringTable.CachedText1213(), i);

                // A flow of 500 over 2 minutes adds 500 * 2 / 1000 = 1.0 to the running volume.
                double temp_newdose = flow_actual[i] * temp_minutes / volume_bias;
                volumes[i] += temp_newdose;
                log.AddOrReplace(new Setting(temp_volume, volumes[i], StringTable.CachedText1214(), default(ReportFlags)));
            }

            return log;
        }
    }
}
