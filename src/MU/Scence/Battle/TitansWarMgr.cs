/*
 * Groups a TitansWarModel and a TitansWarNetLogic in one manager object, which callers reach
 * lazily through GetInstance.
 */
using UnityEngine;

using MU.Scence.Battle.Model;
using MU.Scence.Battle.Logic;

namespace MU.Scence.Battle
{
    public class TitansWarMgr
    {
        public  TitansWarModel V_Model =new TitansWarModel();
        public TitansWarNetLogic V_NetLogic = new TitansWarNetLogic();

        public TitansWarMgr()
        {

        }

        private static TitansWarMgr m_Instance = null;
        public static TitansWarMgr GetInstance()
        {
            if (m_Instance == null)
            {
                // Built on the first GetInstance call; later calls return this same object, along
                // with its model and net logic.
                m_Instance = new TitansWarMgr();
            }

            return m_Instance;
        }
    }
}
