/*
 * Computes the same split layouts as the channel splitters but returns four-element arrays instead
 * of writing to a device. Where the splitters fall back to channel limits for a reduction below
 * 0.01, these methods use a fixed 1000 for a reduction below 0.1. Every unassigned slot stays
 * zero.
 */
namespace Allocation
{
    public static class SplitCalculator
    {
        /// <summary>
        /// Total 200, percent 30, rest 0 and share 1 give {140, 60, 0, 0}; if rest equals share,
        /// the remainder overwrites the share.
        /// </summary>
        public static double[] Split(int rest, int share, double total, double percent)
        {
            double[] result = new double[4];
            double shareFlow = total * percent / 100;
            double restFlow = total - shareFlow;
            result[share] = shareFlow;
            result[rest] = restFlow;
            return result;
        }

        /// <summary>
        /// Two independent splits merged into one array; the second pair is copied last, so it wins
        /// where indices overlap.
        /// </summary>
        public static double[] Split(int firstRest, int firstShare, int secondRest, int secondShare, double firstTotal, double secondTotal, double firstPercent, double secondPercent)
        {
            double[] result = new double[4];
            double[] firstFlows = Split(firstRest, firstShare, firstTotal, firstPercent);
            double[] secondFlows = Split(secondRest, secondShare, secondTotal, secondPercent);
            result[firstRest] = firstFlows[firstRest];
            result[firstShare] = firstFlows[firstShare];
            result[secondRest] = secondFlows[secondRest];
            result[secondShare] = secondFlows[secondShare];
            return result;
        }

        /// <summary>
        /// The first slot gets the total and the second the total cut by the reduction percentage,
        /// both truncated toward zero: total 123.7 with reduction 10 gives 123 and 111.
        /// </summary>
        public static double[] SplitTruncated(int first, int second, double total, double reduction)
        {
            double[] result = new double[4];

            double firstFlow = total;
            double secondFlow = firstFlow - reduction / 100 * firstFlow;
            if (0.1 > reduction) secondFlow = 1000;

            result[first] = (int)firstFlow;
            result[second] = (int)secondFlow;

            return result;
        }

        /// <summary>
        /// Rest and share as in the two-index split, plus the total cut by the reduction on a third
        /// slot: total 100, percent 40 and reduction 25 give rest 60, share 40 and opposite 75.
        /// </summary>
        public static double[] Split(int rest, int share, int opposite, double total, double percent, double reduction)
        {
            double[] result = new double[4];

            double shareFlow = total * percent / 100;
            double restFlow = total - shareFlow;
            double oppositeFlow = total - reduction / 100 * total;
            if (0.1 > reduction) oppositeFlow = 1000;

            result[share] = shareFlow;    // flow percentage
            result[rest] = restFlow; // (100 - element 1)% of flow 
            result[opposite] = oppositeFlow; // opposite's max flow

            return result;
        }

        /// <summary>
        /// Each opposite slot holds its own part cut by the reduction: total 100, percent 40 and
        /// reduction 50 give share 40, rest 60, shareOpposite 20 and restOpposite 30.
        /// </summary>
        public static double[] Split(int rest, int share, int restOpposite, int shareOpposite, double total, double percent, double reduction)
        {
            double[] result = new double[4];

            double shareFlow = total * percent / 100;
            double restFlow = total - shareFlow;
            double shareOppositeFlow = shareFlow - reduction / 100 * shareFlow;
            double restOppositeFlow = restFlow - reduction / 100 * restFlow;
            if (0.1 > reduction)
            {
                shareOppositeFlow = 1000;
                restOppositeFlow = 1000;
            }

            result[share] = shareFlow;    // flow percentage
            result[shareOpposite] = shareOppositeFlow;    // opposite's max flow
            result[rest] = restFlow; // (100 - element 1)% of flow 
            result[restOpposite] = restOppositeFlow; // opposite's max flow

            return result;
        }
    }
}
