using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using App.Strings;

namespace App.Interop
{
    /// <summary>
    /// 스텍정보
    /// </summary>
    [DebuggerDisplay("Count = {Count}")]
    public class TraceList : List<TraceItem> // Queue 나 Stack 은 Item 필드 공개되어있지 않아 상속
    {
        /// <summary>스텍 사이즈</summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly int _maxCount = -1;

        /// <summary>
        /// A negative value means no limit. A value of 0 is logged but still kept, so AddTrimmed
        /// then removes each item right after adding it.
        /// </summary>
        public TraceList(int maxCount = -1)
        {
            if (maxCount == 0) ErrorReporter.Log(StringTable.GetString264());
            _maxCount = maxCount;
        }

        /// <summary>
        /// max count of trace.
        /// </summary>
        [SpecialName]
        public int Limit()
        {
            return _maxCount;
        }

        /// <summary>
        /// add trace items
        /// </summary>
        public void AddTrimmed(params TraceItem[] add)
        {
            foreach (TraceItem dt in add)
            {
                Add(dt);
                // Trimming happens only here, removing from the front. With a limit of 3, adding 5
                // items keeps the last 3. Inherited Add and Insert bypass the limit.
                if (0 > Limit()) continue;
                while (Count > Limit()) RemoveAt(0);
            }
        }
    }
}
