/*
 * Keeps one lazily created pair of rune network logic and rune model. Building it calls
 * F_InitEvent on the network logic, so that setup happens on the first GetInstance call.
 */
using static Core.MVC.Notifier;
using MU;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle.Logic;
using MU.Scence.Battle.Model;

namespace MU.Scence.Battle
{
    public class RuneMgr
    {
        public RuneNetLogic V_NetLogic = new RuneNetLogic();
        public RuneModel V_Model = new RuneModel();

        private RuneMgr() 
        {
            V_NetLogic.F_InitEvent();
        }

        private static RuneMgr m_sInstance = null;
        public static RuneMgr GetInstance()
        {
            if (m_sInstance == null)
            {
                m_sInstance = new RuneMgr();
            }
            return m_sInstance;
        }
    }
}
