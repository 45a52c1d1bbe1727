/*
 * Splits a total into a percent share on channel 1 and the remainder on channel 0. Channels 3 and
 * 2 get copies of the share and the remainder, each cut by the reduction percentage, and all four
 * go to the owning channel's SetFlows.
 */
using System.Diagnostics;
using App.Strings;
using Instruments;

namespace Allocation
{
    public class ChainSplitter
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ChannelBase channel;
        internal ChainSplitter(ChannelBase owner)
        {
            channel = owner;
        }

        public ChannelBase Channel() => channel;
        public string Label() => StringTable.CachedText1208();

        public void Split(double total, double percent, double reduction)
        {
            int first = 0;
            int second = 1;
            int third = 2;
            int fourth = 3;
            double[] flows = new double[4];

            double share = total * percent / 100;
            double rest = total - share;
            // Example: total 200, percent 25 and reduction 10 give share 50, rest 150,
            // shareOpposite 45 and restOpposite 135.
            double shareOpposite = share - reduction / 100 * share;
            double restOpposite = rest - reduction / 100 * rest;
            // Reductions below 0.01 count as none, so both opposite channels take their own
            // limits.
            if (0.01 > reduction)
            {
                shareOpposite = Channel().Limits()[fourth];
                restOpposite = Channel().Limits()[third];
            }

            flows[second] = share;    // flow percentage
            flows[fourth] = shareOpposite;    // opposite's max flow
            flows[first] = rest; // (100 - element 1)% of flow 
            flows[third] = restOpposite; // opposite's max flow

            Channel().SetFlows(flows);   // set flows
        }
    }
}
