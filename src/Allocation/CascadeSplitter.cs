/*
 * Splits a total between channel 1 (the percent share) and channel 0 (the remainder). It sets
 * channel 2 to the total cut by a reduction percentage and leaves channel 3 at zero, then hands
 * all four values to the owning channel's SetFlows.
 */
using System.Diagnostics;
using App.Strings;

namespace Allocation
{
    public class CascadeSplitter
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly Instruments.ChannelBase channel;

        internal CascadeSplitter(Instruments.ChannelBase owner)
        {
            channel = owner;
        }

        public Instruments.ChannelBase Channel() => channel;
        public string Label() => StringTable.CachedText1207();

        public void Split(double total, double percent, double reduction)
        {
            int first = 0;
            int second = 1;
            int third = 2;
            double[] flows = new double[4];

            double share = total * percent / 100;
            double rest = total - share;
            double opposite = total - reduction / 100 * total;
            // A reduction below 0.01 counts as none, so channel 2 takes its limit instead;
            // otherwise total 500 with reduction 20 gives 400.
            if (0.01 > reduction) opposite = Channel().Limits()[third];

            flows[second] = share;    // flow percentage
            flows[first] = rest; // (100 - element 1)% of flow 
            flows[third] = opposite; // opposite's max flow

            Channel().SetFlows(flows);   // set flows
        }
    }
}
