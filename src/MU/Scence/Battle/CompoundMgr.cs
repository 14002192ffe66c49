/*
 * Holds the single CompoundNetLogic instance. It is created along with the lazily built manager
 * and reached through GetInstance().V_NetLogic.
 */
using MU.Scence.Battle.Logic;

namespace MU.Scence.Battle
{
    public class CompoundMgr
    {
        public CompoundNetLogic V_NetLogic;

        private static CompoundMgr m_sInstance = null;
        private CompoundMgr()
        {
            V_NetLogic = new CompoundNetLogic();
        }

        public static CompoundMgr GetInstance()
        {
            if (m_sInstance == null)
            {
                m_sInstance = new CompoundMgr();
            }

            return m_sInstance;
        }
    }
}
