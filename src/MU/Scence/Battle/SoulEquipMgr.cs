/*
 * Keeps one lazily built SoulEquipMgr whose SoulEquipNetLogic and SoulEquipModel are shared by
 * every caller of GetInstance.
 */
using UnityEngine;
using MU.Scence.Battle.Model;
using MU.Scence.Battle.Logic;

namespace MU.Scence.Battle
{
    public class SoulEquipMgr
    {
        private SoulEquipMgr()
        {
        }

        private static SoulEquipMgr m_Instance = null;
        public static SoulEquipMgr GetInstance()
        {
            if (m_Instance == null)
            {
                // Created on the first call only; the private constructor blocks any other
                // instance.
                m_Instance = new SoulEquipMgr();
            }

            return m_Instance;
        }

        public SoulEquipNetLogic V_NetLogic = new SoulEquipNetLogic();
        public SoulEquipModel V_Model = new SoulEquipModel();
    }
}
