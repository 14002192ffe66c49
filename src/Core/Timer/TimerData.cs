/*
 * Timer entries that hold a callback taking zero to three arguments, together with the argument
 * values to pass it. Each class stores its typed delegate behind the untyped Action property and
 * its arguments in Arg properties. DoAction calls the delegate with those stored values and then
 * calls base.DoAction. Arguments must be set before DoAction runs, since they are read at call
 * time, not at assignment.
 */
using System;

namespace Core.Timer
{
    /// <summary>
    /// 无参的timerdata
    /// </summary>
    class TimerData : AbsTimerData
    {
        Action m_action;
        public TimerData()
            : base()
        { }
        /// <summary>
        /// The as cast turns a delegate of the wrong signature into null, and DoAction then does
        /// nothing.
        /// </summary>
        public override Delegate Action { get { return m_action; } set { m_action = value as Action; } }

        /// <summary>
        /// base.DoAction runs only after the callback returns, and is skipped when no callback is
        /// set or the callback throws.
        /// </summary>
        public override void DoAction()
        {
            if (this != null && m_action != null)
            {
                m_action();
                base.DoAction();
            }
        }
    }

    /// <summary>
    /// 一个参数的timerdata
    /// </summary>
    class TimerData<T> : AbsTimerData
    {
        Action<T> m_action;
        T m_arg1;
        public TimerData()
            : base()
        { }
        public override Delegate Action { get { return m_action; } set { m_action = value as Action<T>; } }
        /// <summary>
        /// Holds default(T) until assigned.
        /// </summary>
        public T Arg1 { get { return m_arg1; } set { m_arg1 = value; } }

        public override void DoAction()
        {
            if (this != null && m_action != null)
            {
                m_action(m_arg1);
                base.DoAction();
            }
        }
    }

    /// <summary>
    /// 二个参数的timerdata
    /// </summary>
    class TimerData<T, U> : AbsTimerData
    {
        Action<T, U> m_action;
        T m_arg1;
        U m_arg2;

        public TimerData()
            : base()
        { }
        public override Delegate Action { get { return m_action; } set { m_action = value as Action<T, U>; } }
        public T Arg1 { get { return m_arg1; } set { m_arg1 = value; } }
        public U Arg2 { get { return m_arg2; } set { m_arg2 = value; } }

        public override void DoAction()
        {
            if (this != null && m_action != null)
            {
                m_action(m_arg1, m_arg2);
                base.DoAction();
            }
        }
    }

    /// <summary>
    /// 三个参数的timerdata
    /// </summary>
    class TimerData<T, U, V> : AbsTimerData
    {
        Action<T, U, V> m_action;
        T m_arg1;
        U m_arg2;
        V m_arg3;

        public TimerData()
            : base()
        { }
        public override Delegate Action { get { return m_action; } set { m_action = value as Action<T, U, V>; } }
        public T Arg1 { get { return m_arg1; } set { m_arg1 = value; } }
        public U Arg2 { get { return m_arg2; } set { m_arg2 = value; } }
        public V Arg3 { get { return m_arg3; } set { m_arg3 = value; } }

        /// <summary>
        /// Same order as the other variants: the three stored arguments go to the callback, then
        /// the base step runs.
        /// </summary>
        public override void DoAction()
        {
            if (this != null && m_action != null)
            {
                m_action(m_arg1, m_arg2, m_arg3);
                base.DoAction();
            }
        }
    }
}
