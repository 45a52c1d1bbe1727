/*
 * Same share and remainder split as RatioSplitter, with the same label entry, but with a public
 * constructor.
 */
using System.Diagnostics;
using App.Strings;

namespace Allocation
{
    public class ShareSplitter
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly Instruments.ChannelBase channel;

        public ShareSplitter(Instruments.ChannelBase owner)
        {
            channel = owner;
        }

        public Instruments.ChannelBase Channel() => channel;
        public string Label() => StringTable.CachedText1205();

        public void Split(int index, double total, double percent)
        {
            int first = 0;
            double[] flows = new double[4];

            double share = total * percent / 100;
            double rest = total - share;

            // The share goes to the given index (0 to 3) and the remainder to channel 0. Total 40,
            // percent 50 and index 3 give {20, 0, 0, 20}, and index 0 leaves only the remainder.
            flows[index] = share;
            flows[first] = rest;

            Channel().SetFlows(flows);
        }
    }
}
