/*
 * Keeps the welfare hall function table and its reward table as dictionaries from CfgManager. It
 * also builds a map from each function type to its active event id in F_InitConfigInfo. Lookups by
 * function or reward id scan rows by q_fuctiontype rather than by dictionary key. The activity
 * check uses the event map to find the function type, then asks WelfareHallMgr whether it is open.
 * The three dictionaries exist only after init, and F_UnLoadNoUseConfigInfo clears them.
 */
using System.Collections.Generic;
using MU.Base.DB;
using UnityEngine;
using MU.Manager;
using MU.Define;
using MU.Scence.Battle;
namespace MU.Data.Config
{
	public class CWelfareHallConfigDB : ConfigBase 
	{
        /// <summary>
        /// 每个福利大厅功能的那个配置
        /// </summary>
        private Dictionary<int, CWelfarehall> m_WelfareHallInfo;
        /// <summary>
        /// 奖励的配置
        /// </summary>
        private Dictionary<int, CWelfarehallReward> m_WelfareHallRewardInfo;
        /// <summary>
        /// 福利大厅活动的配置
        /// </summary>
        private Dictionary<int, int> m_WelfareHallActiveEvents;
		public CWelfareHallConfigDB()
		{
		}
		
		public override void F_UnLoadNoUseConfigInfo()
		{
            m_WelfareHallInfo.Clear();
            m_WelfareHallRewardInfo.Clear();
            m_WelfareHallActiveEvents.Clear();
		}
		
		public override void F_InitConfigInfo()
		{
            m_WelfareHallInfo = CfgManager.GetInstance().getAllCfgItems<int, CWelfarehall>(CWelfarehall.TableName);
            m_WelfareHallRewardInfo = CfgManager.GetInstance().getAllCfgItems<int, CWelfarehallReward>(CWelfarehallReward.TableName);
            // Dictionary.Add throws if two function rows share a q_fuctiontype, so each function
            // type must appear once in the table.
            m_WelfareHallActiveEvents = new Dictionary<int, int>();
            foreach (CWelfarehall curWhall in m_WelfareHallInfo.Values)
            {
                m_WelfareHallActiveEvents.Add(curWhall.q_fuctiontype, curWhall.q_active_event_id);
            }
		}
        /// <summary>
        /// 获取某个福利大厅功能的配置
        /// </summary>
        /// <param name="pWelfareHallFuncId">福利大厅功能Id，这个字段是直接从英语翻译过来的，没有实际意义，不代表奖励的顺序,对应war_gifthall sheet的主键</param>
        /// <returns></returns>
        public CWelfarehall F_GetWelfareHallInfo(int pWelfareHallFuncId)
        {
            CWelfarehall rec = null;
            // Matches on q_fuctiontype, not the dictionary key, and returns the first match in
            // enumeration order or null.
            foreach (CWelfarehall var in m_WelfareHallInfo.Values)
            {
                if (var.q_fuctiontype == pWelfareHallFuncId)
                {
                    rec = var;
                    break;
                }
            }
            return rec;
        } 
        /// <summary>
        /// 获取某个福利大厅某个奖励的配置信息
        /// </summary>
        /// <param name="pWelfareHallRewardId">福利大厅奖励Id，这个字段是直接从英语翻译过来的，没有实际意义，只代表奖励的类型,对应fh_rewardlist配置的主键</param>
        public CWelfarehallReward F_GetWelfareHallRewardInfo(int pWelfareHallRewardId)
        {
            CWelfarehallReward rec = null;
            // Returns only the first reward row whose q_fuctiontype equals the id;
            // F_GetWelfareHallRewardInfoByType returns all such rows.
            foreach (CWelfarehallReward var in m_WelfareHallRewardInfo.Values)
            {
                if (var.q_fuctiontype == pWelfareHallRewardId)
                {
                    rec = var;
                    break;
                }
            }
            return rec;
        }
         /// <summary>
        /// 根据福利大厅功能Id,获取该类型的所有奖励配置
        /// </summary>
        /// <param name="pWelfareHallFuncId">福利大厅功能Id，这个字段是直接从英语翻译过来的，没有实际意义，不代表奖励的顺序,对应war_gifthall sheet的主键</param>
        /// <returns></returns>
        public List<CWelfarehallReward> F_GetWelfareHallRewardInfoByType(int pWelfareHallFuncId)
        {
            // A new list is built on each call; it is empty when no reward row has this function
            // type.
            List<CWelfarehallReward> curListRecs = new List<CWelfarehallReward>();
            foreach (CWelfarehallReward var in m_WelfareHallRewardInfo.Values)
            {
                if (var.q_fuctiontype == pWelfareHallFuncId)
                {
                    curListRecs.Add(var);

                }
            }
            return curListRecs;
        }

        /// <summary>
        /// 获取所有福利大厅的配置信息
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, CWelfarehall> F_GetWelfareHallInfos()
        {
            // Returns the internal dictionary itself, not a copy; the same holds for the reward
            // getter below.
            return m_WelfareHallInfo;
        }

        /// <summary>
        /// 获取所有福利大厅的奖励配置信息
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, CWelfarehallReward> F_GetWelfareHallRewardInfos()
        {
            return m_WelfareHallRewardInfo;
        }

        /// <summary>
        /// 检查一个活动活动是不是在福利大厅
        /// </summary>
        /// <param name="cfg"></param>
        /// <returns></returns>
        public bool F_IsActivityInWelfareHall(CActiveEvent cfg)
        {
            if (cfg == null)
            {
                return false;
            }
            // ContainsValue is a quick check before the scan. If several function types share an
            // event id, the first in enumeration order decides the answer.
            if (m_WelfareHallActiveEvents.ContainsValue(cfg.q_id))
            {

                foreach (KeyValuePair<int, int> kvp in m_WelfareHallActiveEvents)
                {
                    if (kvp.Value == cfg.q_id)
                    {
                        // The WelfareHallMgr model decides whether the activity is open, based on
                        // the function type.
                        return WelfareHallMgr.GetInstance().V_Model.F_IsActivityOpenInWelfareHall(kvp.Key);
                    }
                }
            }
            return false;
        }
	}
	
}
