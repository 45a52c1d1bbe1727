/*
 * A named set of four flow values, consumed by ChannelBase.ApplyProfile; the constructor copies
 * the given values over zeros.
 */
using System.Collections.ObjectModel;
using System.Diagnostics;

namespace Allocation
{
    public class Profile
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly string profileName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly Collection<double> values = new Collection<double>(new double[4]);

        public Profile(string name, params double[] flowvalues)
        {
            profileName = name;
            for (int i = 0; i < flowvalues.Length; i++) Values()[i] = flowvalues[i];
        }

        public string Name() => profileName;

        public Collection<double> Values() => values;
        public int ValueCount() => Values().Count;
    }
}
