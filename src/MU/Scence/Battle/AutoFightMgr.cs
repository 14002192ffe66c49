/*
 * Gives lazy shared access to one auto-fight network logic object and one auto-fight model, both
 * built with the single instance on the first GetInstance call; nothing else is initialised here.
 */
using MU.Scence.Battle.Logic;
using MU.Scence.Battle.Model;
namespace MU.Scence.Battle
{
    public class AutoFightMgr
    {
        private static AutoFightMgr m_Instance;

        public AutoFightNetLogic V_NetLogic = new AutoFightNetLogic();
        public AutoFightModel V_Model = new AutoFightModel();

        private AutoFightMgr()
        {
        }

        public static AutoFightMgr GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new AutoFightMgr();
            }
            return m_Instance;
        }
    }
}
