using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Core.Timer
{
    /// <summary>
    /// Millisecond timers for the whole game. AddTimer(start, interval, action) runs the action
    /// start ms from now and then every interval ms (interval 0: once) until DelTimer(id).
    /// Tick() is called once a frame by GameEnter and runs every timer that is due, earliest
    /// first; a timer added or deleted by an action takes effect at once.
    /// </summary>
    public class TimerHeap
    {
        private static readonly Stopwatch m_Watch = Stopwatch.StartNew();
        private static readonly Dictionary<uint, AbsTimerData> m_Timers = new Dictionary<uint, AbsTimerData>();
        /// <summary>
        /// Min-heap on (NextTick, Sequence). Deleted timers stay until they reach the top.
        /// </summary>
        private static readonly List<AbsTimerData> m_Heap = new List<AbsTimerData>();
        private static uint m_NextId = 0;
        private static ulong m_Sequence = 0;
        private static long m_TimeOffset = 0;

        /// <summary>
        /// Milliseconds since the heap started (plus F_AddTime shifts).
        /// </summary>
        public static ulong V_CurTick
        {
            get { return (ulong)(m_Watch.ElapsedMilliseconds + m_TimeOffset); }
        }

        public static uint AddTimer(uint start, int interval, Action handler)
        {
            TimerData timer = new TimerData();
            timer.Action = handler;
            return Add(timer, start, interval);
        }

        /// <summary>
        /// A timer that runs pTimes times at most (0: until deleted, as the interval says); e.g.
        /// (1000, 1000, h, 3) runs h at 1, 2 and 3 seconds. pTimes is unsigned so that a
        /// parameterless `delegate { }` followed by an int argument (the callers' form) binds to
        /// AddTimer&lt;T&gt; without ambiguity, while `() =&gt; {}` and Action method groups with a
        /// constant count bind here.
        /// </summary>
        public static uint AddTimer(uint start, int interval, Action handler, uint pTimes)
        {
            TimerData timer = new TimerData();
            timer.Action = handler;
            timer.RemainTimes = (int)Math.Min(pTimes, int.MaxValue);
            return Add(timer, start, interval);
        }

        public static uint AddTimer<T>(uint start, int interval, Action<T> handler, T arg1)
        {
            TimerData<T> timer = new TimerData<T>();
            timer.Action = handler;
            timer.Arg1 = arg1;
            return Add(timer, start, interval);
        }

        /// <summary>AddTimer&lt;T&gt; that runs pTimes times at most (0: until deleted).</summary>
        public static uint AddTimer<T>(uint start, int interval, Action<T> handler, T arg1, uint pTimes)
        {
            TimerData<T> timer = new TimerData<T>();
            timer.Action = handler;
            timer.Arg1 = arg1;
            timer.RemainTimes = (int)Math.Min(pTimes, int.MaxValue);
            return Add(timer, start, interval);
        }

        public static uint AddTimer<T, U>(uint start, int interval, Action<T, U> handler, T arg1, U arg2)
        {
            TimerData<T, U> timer = new TimerData<T, U>();
            timer.Action = handler;
            timer.Arg1 = arg1;
            timer.Arg2 = arg2;
            return Add(timer, start, interval);
        }

        public static uint AddTimer<T, U, V>(uint start, int interval, Action<T, U, V> handler, T arg1, U arg2, V arg3)
        {
            TimerData<T, U, V> timer = new TimerData<T, U, V>();
            timer.Action = handler;
            timer.Arg1 = arg1;
            timer.Arg2 = arg2;
            timer.Arg3 = arg3;
            return Add(timer, start, interval);
        }

        /// <summary>
        /// Stops a timer; unknown or already finished ids (and 0) are ignored.
        /// </summary>
        public static void DelTimer(uint timerId)
        {
            AbsTimerData timer;
            if (m_Timers.TryGetValue(timerId, out timer))
            {
                timer.IsDeleted = true;
                m_Timers.Remove(timerId);
            }
        }

        public static bool F_HasTimer(uint timerId)
        {
            return m_Timers.ContainsKey(timerId);
        }

        /// <summary>
        /// Removes every timer (used when the game returns to login).
        /// </summary>
        public static void F_Clear()
        {
            m_Timers.Clear();
            m_Heap.Clear();
        }

        /// <summary>
        /// Moves the heap's clock forward by pMs (tests and pauses); due timers run on the next Tick.
        /// </summary>
        public static void F_AddTime(long pMs)
        {
            m_TimeOffset += pMs;
        }

        /// <summary>
        /// Runs every timer due by now. A repeating timer is put back at its next due time; one
        /// that is late by several intervals runs once and is rescheduled from now.
        /// </summary>
        public static void Tick()
        {
            ulong now = V_CurTick;
            while (m_Heap.Count > 0 && m_Heap[0].NextTick <= now)
            {
                AbsTimerData timer = Pop();
                if (timer.IsDeleted)
                {
                    continue;
                }
                if (timer.Interval > 0 && timer.RemainTimes != 1)
                {
                    if (timer.RemainTimes > 1)
                    {
                        timer.RemainTimes--;
                    }
                    timer.NextTick += (ulong)timer.Interval;
                    if (timer.NextTick <= now)
                    {
                        timer.NextTick = now + (ulong)timer.Interval;
                    }
                    timer.Sequence = ++m_Sequence;
                    Push(timer);
                }
                else
                {
                    timer.IsDeleted = true;
                    m_Timers.Remove(timer.TimerId);
                }
                try
                {
                    timer.DoAction();
                }
                catch (Exception e)
                {
                    UnityEngine.Debug.LogError("timer " + timer.TimerId + " error: " + e);
                }
            }
        }

        private static uint Add(AbsTimerData timer, uint start, int interval)
        {
            do
            {
                m_NextId++;
            } while (m_NextId == 0 || m_Timers.ContainsKey(m_NextId));
            timer.TimerId = m_NextId;
            timer.Interval = interval < 0 ? 0 : interval;
            timer.NextTick = V_CurTick + start;
            timer.Sequence = ++m_Sequence;
            m_Timers.Add(timer.TimerId, timer);
            Push(timer);
            return timer.TimerId;
        }

        private static bool Less(AbsTimerData a, AbsTimerData b)
        {
            return a.NextTick < b.NextTick || (a.NextTick == b.NextTick && a.Sequence < b.Sequence);
        }

        private static void Push(AbsTimerData timer)
        {
            m_Heap.Add(timer);
            int i = m_Heap.Count - 1;
            while (i > 0)
            {
                int parent = (i - 1) / 2;
                if (!Less(m_Heap[i], m_Heap[parent]))
                {
                    break;
                }
                AbsTimerData tmp = m_Heap[i];
                m_Heap[i] = m_Heap[parent];
                m_Heap[parent] = tmp;
                i = parent;
            }
        }

        private static AbsTimerData Pop()
        {
            AbsTimerData top = m_Heap[0];
            int last = m_Heap.Count - 1;
            m_Heap[0] = m_Heap[last];
            m_Heap.RemoveAt(last);
            int i = 0;
            while (true)
            {
                int l = i * 2 + 1;
                int r = l + 1;
                int min = i;
                if (l < m_Heap.Count && Less(m_Heap[l], m_Heap[min]))
                {
                    min = l;
                }
                if (r < m_Heap.Count && Less(m_Heap[r], m_Heap[min]))
                {
                    min = r;
                }
                if (min == i)
                {
                    break;
                }
                AbsTimerData tmp = m_Heap[i];
                m_Heap[i] = m_Heap[min];
                m_Heap[min] = tmp;
                i = min;
            }
            return top;
        }
    }
}
