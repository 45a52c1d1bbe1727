using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using App.Strings;

/// <summary>
/// 1. 개체의 기본 정보[개체::도메인]
/// 2. 개체의 트윈 식별[개체::스레드]
/// 3. 발생 시간[개체::로컬타임]
/// 4. 구동 경과 시간[개체::구동시간]
/// 5. 동작 식별[이벤트식별::유형]
/// 6. 동작 메시지
/// 7. 스택 정보
/// </summary>

namespace App.Interop
{
    /// <summary>
    /// 스텍정보
    /// </summary>
    [DebuggerDisplay("Count = {Count}")]
    public class TraceBuffer
    {
        /// <summary>스텍 사이즈</summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly int _maxCount;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly Queue<TraceItem> _queue = new Queue<TraceItem>();

        /// <summary>
        /// A maxCount of 0 or less makes Enqueue2 drop every item.
        /// </summary>
        public TraceBuffer(int maxCount = 1000)
        {
            _maxCount = maxCount;
        }

        /// <summary>
        /// max count of trace.
        /// </summary>
        [SpecialName]
        private int _maximumCount()
        {
            return _maxCount;
        }

        /// <summary>
        /// collection of trace item
        /// </summary>
        [SpecialName]
        private Queue<TraceItem> _collection()
        {
            return _queue;
        }

        /// <summary>
        /// get count of trace.
        /// </summary>
        [SpecialName]
        public int Count()
        {
            return _collection().Count;
        }

        /// <summary>
        /// add trace item except max count.
        /// </summary>
        public void Enqueue2(TraceItem trace)
        {
            // Enqueue2 and Dequeue2 lock on the same instance, so they do not interleave.
            lock (this)
            {
                // When the queue is full the new item is discarded and the older items are kept.
                if (_collection().Count < _maximumCount()) _collection().Enqueue(trace);
            }
        }

        /// <summary>
        /// get trace item and decrease count.
        /// </summary>
        public TraceItem Dequeue2()
        {
            lock (this)
            {
                // An empty queue throws rather than returning null.
                if (_collection().Count == 0) throw new Exception(StringTable.GetString263());

                return _collection().Dequeue();
            }
        }
    }
}
