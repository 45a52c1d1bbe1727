/*
 * Splits two independent totals by their own percentages. The first total's remainder and share go
 * to channels 0 and 1, the second's to channels 2 and 3, and the result goes to the owning
 * channel's SetFlows.
 */
using System.Diagnostics;
using App.Strings;

namespace Allocation
{
    public class FourWaySplitter
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly Instruments.ChannelBase channel;

        internal FourWaySplitter(Instruments.ChannelBase owner)
        {
            channel = owner;
        }

        public Instruments.ChannelBase Channel() => channel;
        public string Label() => StringTable.CachedText1206();

        /// <summary>
        /// Arguments come second pair first: secondTotal, firstTotal, secondPercent, firstPercent.
        /// firstTotal 100 with firstPercent 30 gives channel 0 = 70 and channel 1 = 30.
        /// </summary>
        public void Split(double secondTotal, double firstTotal, double secondPercent, double firstPercent)
        {
            int first = 0;
            int second = 1;
            int third = 2;
            int fourth = 3;
            double[] flows = new double[4];

            double firstShare = firstTotal * firstPercent / 100;
            double firstRest = firstTotal - firstShare;
            double secondShare = secondTotal * secondPercent / 100;
            double secondRest = secondTotal - secondShare;

            flows[first] = firstRest;
            flows[second] = firstShare;
            flows[third] = secondRest;
            flows[fourth] = secondShare;

            Channel().SetFlows(flows);
        }
    }
}
