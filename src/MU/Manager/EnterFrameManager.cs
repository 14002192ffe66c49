using System;
using System.Collections.Generic;
using UnityEngine;

namespace MU.Manager
{
    /// <summary>
    /// Per-frame hook for classes that are not MonoBehaviours (AssetManager, LoginNetLogic,
    /// VoiceMgr, ...): GameEnter calls F_Update from its Update, and every registered action runs
    /// once a frame in the order registered.
    /// </summary>
    public class EnterFrameManager
    {
        private static EnterFrameManager _instance;
        private List<Action> m_Actions = new List<Action>();

        public static EnterFrameManager GetInstance()
        {
            if (_instance == null)
            {
                _instance = new EnterFrameManager();
            }
            return _instance;
        }

        /// <summary>
        /// An action registered twice still runs once a frame.
        /// </summary>
        public void Register(Action pAction)
        {
            if (pAction != null && !m_Actions.Contains(pAction))
            {
                m_Actions.Add(pAction);
            }
        }

        public void UnRegister(Action pAction)
        {
            m_Actions.Remove(pAction);
        }

        /// <summary>
        /// Runs a copy of the list, so actions may register or unregister while it runs; a
        /// failing action is logged and the others still run.
        /// </summary>
        public void F_Update()
        {
            Action[] actions = m_Actions.ToArray();
            for (int i = 0; i < actions.Length; i++)
            {
                try
                {
                    actions[i]();
                }
                catch (Exception e)
                {
                    Debug.LogError("enter frame error: " + e);
                }
            }
        }
    }
}
