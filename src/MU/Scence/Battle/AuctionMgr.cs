/*
 * Gives lazy shared access to one auction network logic object and one auction model, both created
 * with the single instance on the first GetInstance call.
 */
using MU.Scence.Battle.Logic;
using MU.Scence.Battle.Model;
namespace MU.Scence.Battle
{
    public class AuctionMgr
    {
        private static AuctionMgr m_Instance;

        public AuctionNetLogic V_NetLogic = new AuctionNetLogic();
        public AuctionModel V_Model = new AuctionModel();

        private AuctionMgr()
        {
        }

        public static AuctionMgr GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new AuctionMgr();
            }
            return m_Instance;
        }
    }
}
