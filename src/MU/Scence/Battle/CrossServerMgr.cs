/*
 * Keeps one cross-server network logic and one model together behind a lazily created shared
 * instance. Field initialisers build both whenever a manager is constructed.
 */
using MU.Scence.Battle.Logic;
using MU.Scence.Battle.Model;

namespace MU.Scence.Battle
{
    public class CrossServerMgr
    {
        private static CrossServerMgr m_Instance;

        public CrossServerNetLogic V_NetLogic = new CrossServerNetLogic();
        public CrossServerModel V_Model = new CrossServerModel();

        public CrossServerMgr()
        {
        }

        public static CrossServerMgr GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new CrossServerMgr();
            }
            return m_Instance;
        }
    }
}
