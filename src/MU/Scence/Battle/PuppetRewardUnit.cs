/*
 * Plain data holders for puppet settlement results: a reward unit carrying the server's profit in
 * one of two slots, and a record of a gained item.
 */
using MU.Data.Net;

namespace MU.Scence.Battle
{
    namespace Model
    {
        public class PuppetRewardUnit
        {
            public int V_Qid;
            public PuppetProfit V_RewardFromServer;            ///< 傀儡服务器结算返回的奖励(等级除西武禁地外)
            public PuppetSpecialProfit V_RewardForXvWuJinDi;   ///< 傀儡服务器结算返回的奖励(西武禁地)

            public PuppetRewardUnit()
            {
                // Both reward slots start null until assigned.
                this.V_RewardFromServer = null;
                this.V_RewardForXvWuJinDi = null;
            }
        }

        public class PuppetGainPropInfo
        {
            public int V_ModelId;
            public int V_Num;
            public bool V_Bind;
            public int V_Job;

            public PuppetGainPropInfo(int iID, int iNum,byte bBind,int iJob)
            {
                this.V_ModelId = iID;
                this.V_Num = iNum;
                // Only a byte value of exactly 1 counts as bound; any other value is unbound.
                this.V_Bind = (bBind == 1);
                this.V_Job = iJob;
            }
        }
    }
}
