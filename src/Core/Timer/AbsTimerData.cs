using System;

namespace Core.Timer
{
    /// <summary>
    /// One timer of TimerHeap: when it is due (NextTick, ms since the heap started), how often it
    /// repeats (Interval, 0 = once) and what it runs (Action, typed by the TimerData subclasses).
    /// </summary>
    abstract class AbsTimerData
    {
        public uint TimerId;
        public int Interval;
        public ulong NextTick;
        /// <summary>
        /// Order of creation; timers due at the same tick run in this order.
        /// </summary>
        public ulong Sequence;
        public bool IsDeleted;
        /// <summary>
        /// Runs left before a repeating timer stops by itself; 0 = until deleted.
        /// </summary>
        public int RemainTimes;

        public abstract Delegate Action { get; set; }

        /// <summary>
        /// Runs after the action itself (see TimerData): nothing more to do at this level.
        /// </summary>
        public virtual void DoAction()
        {
        }
    }
}
