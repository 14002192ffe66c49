/*
 * Lazily created single instance holding the monster book network logic and model. Creating it
 * registers the network events once.
 */
using MU.Scence.Battle.Logic;
using MU.Scence.Battle.Model;

namespace MU.UI.MonsterBook
{
    public class MonsterBookMgr
    {
        private static MonsterBookMgr m_Instance;

        private MonsterBookMgr()
        {
            // Field initializers have already run, so the logic object exists when its events are
            // set up.
            V_MonsterBookNetLogic.F_InitEvent();
        }

        public static MonsterBookMgr GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new MonsterBookMgr();
            }
            return m_Instance;
        }

        public MonsterBookNetLogic V_MonsterBookNetLogic = new MonsterBookNetLogic();
        public MonsterBookModel V_MonsterBookModel = new MonsterBookModel();
    }
}
