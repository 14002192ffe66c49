using System;
using System.Collections.Generic;
using UnityEngine;

namespace Core.MVC
{
    /// <summary>
    /// Event hub: handlers are kept per event name and called in the order they were added.
    /// Models, controllers, the socket manager and EventMgr all raise their events through it.
    /// </summary>
    public class Notifier
    {
        /// <summary>
        /// Every handler takes the raised arguments as one array (RaiseEvent("x", a, b) gives {a, b}).
        /// </summary>
        public delegate void StandardDelegate(params object[] args);

        private Dictionary<string, List<StandardDelegate>> m_HandlerDic = new Dictionary<string, List<StandardDelegate>>();

        /// <summary>
        /// Adding the same handler twice to one event keeps one entry, so a view that binds again
        /// on every Start is still called once.
        /// </summary>
        public void AddEventHandler(string pEvent, StandardDelegate pHandler)
        {
            if (string.IsNullOrEmpty(pEvent) || pHandler == null)
            {
                return;
            }
            List<StandardDelegate> list;
            if (!m_HandlerDic.TryGetValue(pEvent, out list))
            {
                list = new List<StandardDelegate>();
                m_HandlerDic.Add(pEvent, list);
            }
            if (!list.Contains(pHandler))
            {
                list.Add(pHandler);
            }
        }

        public void RemoveEventHandler(string pEvent, StandardDelegate pHandler)
        {
            if (string.IsNullOrEmpty(pEvent) || pHandler == null)
            {
                return;
            }
            List<StandardDelegate> list;
            if (m_HandlerDic.TryGetValue(pEvent, out list))
            {
                list.Remove(pHandler);
                if (list.Count == 0)
                {
                    m_HandlerDic.Remove(pEvent);
                }
            }
        }

        /// <summary>
        /// Calls a copy of the handler list, so handlers may add or remove handlers while it runs.
        /// A handler that throws is logged and the rest are still called.
        /// </summary>
        public void RaiseEvent(string pEvent, params object[] pArgs)
        {
            if (string.IsNullOrEmpty(pEvent))
            {
                return;
            }
            List<StandardDelegate> list;
            if (!m_HandlerDic.TryGetValue(pEvent, out list) || list.Count == 0)
            {
                return;
            }
            StandardDelegate[] handlers = list.ToArray();
            for (int i = 0; i < handlers.Length; i++)
            {
                try
                {
                    handlers[i](pArgs);
                }
                catch (Exception e)
                {
                    Debug.LogError("event " + pEvent + " handler error: " + e);
                }
            }
        }

        public bool HasEventHandler(string pEvent)
        {
            List<StandardDelegate> list;
            return m_HandlerDic.TryGetValue(pEvent, out list) && list.Count > 0;
        }
    }
}
