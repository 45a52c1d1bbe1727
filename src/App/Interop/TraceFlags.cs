/*
 * Holds two switches, enabled and verbose, each read and written through a same-named method pair
 * over a private field; both start false.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace App.Interop
{
    /// <summary>
    /// 스택 동작 조건
    /// </summary>
    public class TraceFlags
    {
        /// <summary>사용 여부</summary>
        [SpecialName]
        public bool IsEnabled()
        {
            return use;
        }

        /// <summary>사용 여부</summary>
        [SpecialName]
        public void IsEnabled(bool value)
        {
            use = value;
        }

        [SpecialName]
        public bool IsVerbose()
        {
            // IsVerbose is backed by the field match, and IsEnabled by the field use.
            return match;
        }

        [SpecialName]
        public void IsVerbose(bool value)
        {
            match = value;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool use = false;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool match = false;
    }
}
