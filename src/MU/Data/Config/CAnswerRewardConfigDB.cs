/*
 * Holds the answer reward rows. F_GetConfigByNum returns the row with the largest q_num not above
 * the given number, or null when there is none.
 */
using System.Collections.Generic;
using MU.Base.DB;

namespace MU.Data.Config
{
   public class CAnswerRewardConfigDB : ConfigBase
    {
        private List<CAnswerReward> m_List = new List<CAnswerReward>();

        public CAnswerRewardConfigDB()
        { }

        public override void F_InitConfigInfo()
        {
            m_List = CfgManager.GetInstance().getAllCfgItems<CAnswerReward>(CAnswerReward.TableName);
        }

        public override void F_UnLoadNoUseConfigInfo()
        {
            if(m_List != null)
                m_List.Clear();
        }

        public CAnswerReward F_GetConfigByNum(int num)
        {
            CAnswerReward config = null;
            int index = -1;
            // With q_num 0, 5 and 10 and num 7, the row for 5 wins. Because index starts at -1,
            // negative q_num rows are never chosen. The strict > keeps the first of equal q_num
            // rows.
            for(int i = 0; i < m_List.Count; i++)
            {
                if(m_List[i].q_num <= num && m_List[i].q_num > index)
                {
                    config = m_List[i];
                    index = m_List[i].q_num;
                }
            }
            return config;
        }
    }
}
