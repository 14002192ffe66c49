/*
 * Keeps one lazily built SoulMgr whose SoulNetLogic and SoulModel are shared by every caller of
 * GetInstance.
 */
using UnityEngine;
using MU.Scence.Battle.Model;
using MU.Scence.Battle.Logic;

namespace MU.Scence.Battle
{
    public class SoulMgr
    {
        private SoulMgr()
        {
        }

        private static SoulMgr m_Instance = null;
        public static SoulMgr GetInstance()
        {
            if (m_Instance == null)
            {
                // Created on the first call only; the private constructor blocks any other
                // instance.
                m_Instance = new SoulMgr();
            }

            return m_Instance;
        }

        public SoulNetLogic V_NetLogic = new SoulNetLogic();
        public SoulModel V_Model = new SoulModel();
    }
}
