/*
 * Shows the guild score ranking and the time when rewards can be claimed. Start sends the rank
 * request and binds UpdateView to the model's score-rank event. UpdateView stores the ranks,
 * resets each list row, and scrolls near the player's own guild. The scroll list then calls
 * F_OnInitItem for each row to fill it from the stored ranks.
 */
using UnityEngine;
using MU.Define;
using System;
using Core.Panel;
using MU.UI.Base;
using System.Collections.Generic;
using MU.Data.Net;
using MU.Data.Config;
using MU.Manager;

namespace MU.UI.CrossServerAliance
{
    /// <summary>
    /// 积分排行面板
    /// </summary>
    public class WinIntegrationRewardAndRank : BaseWindow
    {
        [SerializeField]
        private ScrollItemList m_ScrollItemList;    // 积分列表
        [SerializeField]
        private UILabel m_GetRewardCDDataL;      // 领奖时间
        private List<Data.Net.GuildScoreRankInfo> m_ranks;
        /// <summary>
        /// Stays -1 when the player's guild is not found in the ranks.
        /// </summary>
        private int m_CenterIdx = -1;    // 自己的 index

        protected override void Start()
        {
            base.Start();
            Scence.Battle.CrossServerMgr.GetInstance().V_NetLogic.F_ReqCrossGuildScoreRankMessage();
            this.Init(Scence.Battle.CrossServerMgr.GetInstance().V_Model);
            m_ScrollItemList.F_Init();    // 初始化积分列表
            m_ScrollItemList.F_SetItemLoadCallBack(F_OnInitItem);
            this.BindModel(EM_CrossServerAllianceEventType.UpdateScoreRankInfo,UpdateView);
        }

        private void UpdateView(params object [] args)
        {
            if (args.Length < 1)
            {
                return;
            }
            // Cleared on every update so that a stale index from an earlier reply is never used to
            // scroll.
            m_CenterIdx = -1;
            ResCrossGuildScoreRankMessage msg = args[0] as ResCrossGuildScoreRankMessage;
            if (msg != null)
            {
                m_ranks = msg.ranks;
                for (int i = 0; i < m_ranks.Count; i++)
                {
                    // Compares each row's guild id with the player's own. If several rows matched,
                    // the last match would win.
                    if (Scence.Battle.BattleMgr.GetInstance().V_UserModel != null && Scence.Battle.BattleMgr.GetInstance().V_UserModel.GetGuildID() == m_ranks[i].guildId)
                    {
                        m_CenterIdx = i;
                    }
                    m_ScrollItemList.F_ResetItem(i, true);
                }
                m_ScrollItemList.F_UpdateItemList();
                if (m_CenterIdx != -1)
                {
                    // Scrolls one row above the player's guild so that the row above it stays
                    // visible. For example, index 5 scrolls to 4, and index 0 stays at 0.
                    m_ScrollItemList.F_NewChangeIndex(m_CenterIdx > 0 ? m_CenterIdx - 1 : m_CenterIdx);
                }

                CCrossworldGame cData = DBMgr.GetInstance().V_CrossServerConfigDB.F_GetCrossWorldInfo(4);
                if (cData != null)
                {
                    // Both splits assume q_enddate has the form "Y-M-D h:m:s". strDate becomes [Y,
                    // M, D, h:m:s] and strTimes becomes [Y-M-D, h:m:s]. Removing the last three
                    // characters of the time leaves "h:m".
                    string[] strDate = cData.q_enddate.Split(new char[] { '-', ' ' });
                    string[] strTimes = cData.q_enddate.Split(new char[] { ' ' });
                    m_GetRewardCDDataL.text = Localization.Format("design_crossServer_siege_desc57", strDate[1], strDate[2], strTimes[1].Remove(strTimes[1].Length - 3));
                    
                }
            }
        }

        protected override void Awake()
        {
            base.Awake();
        }

        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinIntegrationRewardAndRank;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (m_ranks != null)
            {
                m_ranks.Clear();
                m_ranks = null;
            }
            this.UnBindModel(EM_CrossServerAllianceEventType.UpdateScoreRankInfo, UpdateView);
        }
        protected override void OnClickCloseBtn()
        {
            base.OnClickCloseBtn();

        }

        /// <summary>
        /// Row-fill callback from the scroll list. Indexes at or past the end of the stored ranks,
        /// or any call made before ranks arrive, leave the row untouched.
        /// </summary>
        private void F_OnInitItem(GameObject Obj, int iIndex)
        {
            if (m_ranks != null && iIndex < m_ranks.Count)
            {
                ItegrationRewardItem item = Obj.GetComponent<ItegrationRewardItem>();
                if (item != null)
                {
                    item.F_SetData(iIndex, m_ranks[iIndex]);
                }
            }
        }
    }
}
