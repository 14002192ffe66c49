/*
 * Groups a TalismanModel and a TalismanNetLogic in one manager object, which callers reach lazily
 * through GetInstance.
 */
using UnityEngine;

using MU.Scence.Battle.Model;
using MU.Scence.Battle.Logic;

namespace MU.Scence.Battle
{
    public class TalismanMgr
    {
        public  TalismanModel V_Model =new TalismanModel();
        public TalismanNetLogic V_NetLogic = new TalismanNetLogic();

        public TalismanMgr()
        {

        }

        private static TalismanMgr m_Instance = null;
        public static TalismanMgr GetInstance()
        {
            if (m_Instance == null)
            {
                // Built on the first GetInstance call; later calls return this same object, along
                // with its model and net logic.
                m_Instance = new TalismanMgr();
            }
            return m_Instance;
        }
    }
}
