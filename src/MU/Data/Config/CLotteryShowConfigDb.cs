/*
 * Caches the lottery display, fraction and lucky tables from CfgManager and splits the lottery
 * rows by q_type into an equipment list (type 0) and a rune list (type 1). F_InitConfigInfo must
 * run before the getters. The getters return the stored list objects themselves, so a caller that
 * modifies a returned list changes the cached data.
 */
using System.Collections.Generic;
using MU.Data.Config;

namespace MU.Data.Config
{
    public class CLotteryShowConfigDb : MU.Base.DB.ConfigBase
    {
        private List<CLotteryShow> m_LotteryList = new List<CLotteryShow>();
        private List<CLotteryShow> m_EquipLotteryList = new List<CLotteryShow>();
        private List<CLotteryShow> m_RuneLotteryList = new List<CLotteryShow>();
        private List<CFraction> m_FractionList = new List<CFraction>();
        private List<CLucky> m_LuckyList = new List<CLucky>();

        public override void F_InitConfigInfo()
        {
            m_LotteryList = CfgManager.GetInstance().getAllCfgItems<CLotteryShow>(CLotteryShow.TableName);
            m_FractionList = CfgManager.GetInstance().getAllCfgItems<CFraction>(CFraction.TableName);
            m_LuckyList = CfgManager.GetInstance().getAllCfgItems<CLucky>(CLucky.TableName);
            // The split lists are reused rather than replaced, so they are cleared first; without
            // this a second init would duplicate their rows.
            m_EquipLotteryList.Clear();
            m_RuneLotteryList.Clear();
            for (int i = 0; i < m_LotteryList.Count; i++)
            {
                // Rows with any q_type other than 0 or 1 appear only in the full list from
                // GetAllLottery.
                if (m_LotteryList[i].q_type == 0)
                {
                    m_EquipLotteryList.Add(m_LotteryList[i]);
                }
                else if (m_LotteryList[i].q_type == 1)
                {
                    m_RuneLotteryList.Add(m_LotteryList[i]);
                }
            }
        }

        public override void F_UnLoadNoUseConfigInfo()
        {
            m_LotteryList.Clear();
            m_FractionList.Clear();
            m_LuckyList.Clear();
            m_EquipLotteryList.Clear();
            m_RuneLotteryList.Clear();
        }

        public List<CLotteryShow> GetAllLottery()
        {
            return m_LotteryList;
        }

        public List<CFraction> GetAllFraction()
        {
            return m_FractionList;
        }

        public List<CLucky> GetAllLucky()
        {
            return m_LuckyList;
        }

        public List<CLotteryShow> F_GetAllEquipLotteryItems()
        {
            return m_EquipLotteryList;
        }

        public int F_GetFindTreasureTicketsNum(int typeVal ,int score)
        {
            // Returns the q_lucky_number of the first lucky row whose q_type equals typeVal and
            // whose q_draw_number equals score exactly. For example, typeVal 1 and score 10 match
            // only a row with type 1 and draw number 10. No match yields 0.
            for (int i = 0; i < m_LuckyList.Count; i++)
            {
                if (m_LuckyList[i].q_type == typeVal && m_LuckyList[i].q_draw_number == score)
                    return m_LuckyList[i].q_lucky_number;
            }
            return 0;
        }

        public List<CLotteryShow> F_GetAllRuneLotteryItems()
        {
            return m_RuneLotteryList;
        }
    }
}
