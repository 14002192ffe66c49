/*
 * One row of the achievement list. F_Refresh looks up the achievement config by id and fills the
 * name, reward icons and point value, then calls F_RefreshData. F_RefreshData reads the player's
 * progress from AchievementMgr to set the status marks and the description with its progress
 * count. Reward icons are pooled in m_ItemList: ClearInfo hides them all, and RefreshItems shows
 * or creates one per award entry. The buttons either request the reward by id or jump to the panel
 * named in the config.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using MU.Data.Config;
using MU.Manager;
using MU.UI.Base;
using MU.Scence.Battle;
using MU.Common;


namespace MU.UI.Achievement
{
    public class AchieveItemView : BaseMonoBehaviour
    {
        [UnityEngine.SerializeField]
        private UIGrid m_Grid;

        [UnityEngine.SerializeField]
        private UILabel m_NameLabel;

        [UnityEngine.SerializeField]
        private GameObject m_ItemPrefab;

        /// <summary>
        /// Pool of reward icons reused across refreshes; entries are added here but never removed.
        /// </summary>
        private List<ItemIconBase> m_ItemList = new List<ItemIconBase>();

        [UnityEngine.SerializeField]
        private UILabel m_DescLabel;

        [UnityEngine.SerializeField]
        private UILabel m_AcheiveValLabel;

        [UnityEngine.SerializeField]
        private GameObject m_GotoMark;

        [UnityEngine.SerializeField]
        private GameObject m_CanGetMark;

        [UnityEngine.SerializeField]
        private GameObject m_HasGetMark;

        [UnityEngine.SerializeField]
        private GameObject m_NotGetMark;


        /// <summary>
        /// 成就表里对应数据
        /// </summary>
        private CAchieve m_Cfg;

        /// <summary>
        /// The player's progress for m_AchieveId; null when the achievement manager has none.
        /// </summary>
        private CAchieveData m_Data;

        private int m_AchieveId;

        [HideInInspector]
        public bool V_IsAchievePointType;

        private void ClearInfo()
        {
            // Clearing the config first means that after a failed lookup in F_Refresh, the button
            // handlers see no config.
            m_Cfg = null;
            for(int i = 0; i < m_ItemList.Count; ++i)
            {
                m_ItemList[i].V_IsShow = false;
            }
        }
        
        /// <summary>
        /// 负数的道具id在客户端这里转成对应的道具id
        /// </summary>
        /// <param name="modelId"></param>
        /// <returns></returns>
        private int GetRealModelId(int modelId)
        {
            // Only -1 and -2 are remapped; any other id, including other negative values, is
            // returned unchanged.
            if (modelId == -1)
            {
                return 100012;
            }
            else if (modelId == -2)
            {
                return 100009;
            }

            return modelId;
        }

        private void RefreshItems(string txt)
        {
            if(string.IsNullOrEmpty(txt))
            {
                return;
            }
            //modelid_num_bind_limit
            string[] itemAry = txt.Split(',');
            int job = BattleMgr.GetInstance().V_UserModel.V_Job;

            for(int i = 0; i < itemAry.Length; ++i)
            {
                if(string.IsNullOrEmpty(itemAry[i]))
                {
                    continue;
                }

                string[] itemInfo = itemAry[i].Split('_');
                int itemLen = itemInfo.Length;

                if(itemLen < 1)
                {
                    return;
                }

                // int.Parse throws on a non-numeric field, which aborts the rest of the refresh,
                // including the grid reposition.
                int cid = int.Parse(itemInfo[0]);

                bool isForbidden = false;
                // A fourth field lists the jobs allowed to see the item, checked against the
                // player's job; items that don't fit are skipped.
                if(itemLen > 3 && !UtilJob.IsFitJob(itemInfo[3], job))
                {
                    isForbidden = true;
                }

                if (isForbidden)
                {
                    continue;
                }

                bool isBind = false;
                if(itemLen > 2)
                {
                    isBind = int.Parse(itemInfo[2]) > 0;
                }
                cid = GetRealModelId(cid);
                // 可用的
                if (i < m_ItemList.Count)
                {
                    m_ItemList[i].V_IsShow = true;
                    m_ItemList[i].F_Refresh(cid);
                    if(itemLen > 1)
                    {
                        m_ItemList[i].F_SetNum(int.Parse(itemInfo[1]));
                    }
                    m_ItemList[i].F_SetBind(isBind);
                }
                else
                {
                    // When the pool has no slot at this position, a new icon is created, placed
                    // under the grid with unit scale and zero position, and kept in the pool.
                    GameObject newGo = GameObject.Instantiate(m_ItemPrefab);
                    if(null != (newGo))
                    {
                        newGo.SetActive(true);
                        newGo.transform.parent = m_Grid.transform;
                        newGo.transform.localScale = Vector3.one;
                        newGo.transform.localPosition = Vector3.zero;
                        ItemIconBase item = newGo.GetComponent<ItemIconBase>();
                        if(null != item)
                        {
                            item.F_Refresh(cid);
                            if(itemLen > 1)
                            {
                                item.F_SetNum(int.Parse(itemInfo[1]));
                            }
                            item.F_SetBind(isBind);
                            m_ItemList.Add(item);
                        }
                    }
                }
            }

            // Re-lays out the grid after icons were shown, hidden or added.
            m_Grid.Reposition();
        }

        private void RefreshDesc()
        {
            if(m_Cfg == null)
            {
                return;
            }

            string txt = m_Cfg.q_describe;

            // 这块本来是不换行的 策划的描述中不会不换行 这里心情好换行吧
            txt = txt.Replace("\\n", "\n");
            // 有总数
            if (m_Cfg.q_total > 1)
            {
                // Progress is appended only when the configured total exceeds 1, and missing data
                // counts as 0; for example, total 5 with no data shows "(0/5)".
                int curNum = 0;
                if(null != m_Data)
                {
                    curNum = m_Data.V_Num;
                }
                txt += string.Format("({0}/{1})", curNum, m_Cfg.q_total);
            }


            m_DescLabel.text = txt;
        }

        public void F_RefreshData()
        {
            // Progress is fetched fresh on every call, so this method can be called on its own
            // after progress changes.
            m_Data = AchievementMgr.GetInstance().V_Model.F_GetAchieveData(m_AchieveId);
            // With no server data the achievement is shown as not reached; without a config only
            // the description is refreshed.
            if (null == m_Data && null == m_Cfg)
            {
                m_HasGetMark.SetActive(false);
                m_CanGetMark.SetActive(false);
                RefreshDesc();
                return;
            }

            // Completed: the received mark shows if the reward was taken, otherwise the claimable
            // mark; the goto button and the not-reached mark are hidden.
            if(null != m_Data && m_Data.V_Complete)
            {
                m_HasGetMark.SetActive(m_Data.V_HasGet);
                m_CanGetMark.SetActive(!m_Data.V_HasGet);

                m_GotoMark.SetActive(false);
                if(null != m_NotGetMark)
                {
                    m_NotGetMark.SetActive(false);
                }
            }
            else
            {
                m_HasGetMark.SetActive(false);
                m_CanGetMark.SetActive(false);

                // Not completed: the goto button is shown only when the config's button type is
                // non-zero.
                bool hasOpt = m_Cfg.q_button_type != 0;
                m_GotoMark.SetActive(hasOpt);

                // m_NotGetMark is optional in the prefab, hence the null check.
                if (V_IsAchievePointType && !hasOpt && null != m_NotGetMark)
                {
                    m_NotGetMark.SetActive(true);
                }
            }

            RefreshDesc();
        }

        public void F_Refresh(int cid)
        {
            ClearInfo();
         
            // The id is stored before the config lookup, so F_GetAchieveId and OnGetBtnClick still
            // see it when no config exists.
            m_AchieveId = cid;

            CAchieve cfg = DBMgr.GetInstance().V_AchieveConfigDB.F_GetAchieveInfo(cid);
            if(null == cfg)
            {
                return;
            }

            m_Cfg = cfg;

            m_NameLabel.text = cfg.q_name;

            RefreshItems(cfg.q_awards);
            m_AcheiveValLabel.text = cfg.q_reward_num.ToString();

            // Runs last because the mark and description logic read m_Cfg.
            F_RefreshData();
        }

        public int F_GetAchieveId()
        {
            return m_AchieveId;
        }

        public void OnGetBtnClick()
        {
            // Only positive ids send the reward request.
            if(m_AchieveId > 0)
            {
                AchievementMgr.GetInstance().V_NetLogic.F_ReqAchievementReward(m_AchieveId);
            }
        }

        public void OnGotoBtnClick()
        {
            if(m_Cfg == null)
            {
                return;
            }
            
            // Both a config and a non-empty button key are needed before the key is passed to
            // Util.F_FastToOtherPanel.
            if(string.IsNullOrEmpty(m_Cfg.q_button_key))
            {
                return;
            }

            MU.Common.Util.F_FastToOtherPanel(m_Cfg.q_button_key);
        }


    }
}
