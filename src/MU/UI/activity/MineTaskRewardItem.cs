/*
 * Shows one milestone reward of the mine task panel and lets the player claim it. F_SetData stores
 * the award record and derives its state from the panel data held by ActivityMgr. It then toggles
 * the masks and the claim button to match, and fills the icon slots from Rewards, which is
 * filtered by the player's job. The claim button only sends a receive request for the award id;
 * nothing on this row changes until F_SetData runs again.
 */
using Core.MVC;
using MU.Common;
using MU.Data.Config;
using MU.Data.Net;
using MU.Manager;
using MU.Scence.Battle;
using MU.UI.Base;
using MU.UI.Ring;
using System.Collections.Generic;
using UnityEngine;

namespace MU.UI.activity
{
    public class MineTaskRewardItem : View
    {
        [SerializeField]
        private UILabel m_activityNameL;

        [SerializeField]
        private List<ItemIconBase> rewardList = new List<ItemIconBase>();
        [SerializeField]
        private UIButton m_getRewardBtn;
        [SerializeField]
        private GameObject m_hasFinishMask;
        [SerializeField]
        private GameObject m_hasNotReachMask;

        private MinetaskGeneratedAward m_data;

        public enState State
        {
            get
            {
                // Without data the state falls back to normal, which F_SetData shows as not
                // reached.
                if (m_data == null)
                {
                    Debug.LogError("没有数据");
                    return enState.normal;
                }
                ResMinetaskPanelMessage a = ActivityMgr.GetInstance().V_Model.V_MineTaskData;
                // The claimed list is checked before the activated list, so an id present in both
                // counts as hasGet.
                if (a.award.Contains(m_data.id))
                {
                    return enState.hasGet;
                }
                else if (a.activatedAward.Contains(m_data.id))
                {
                    return enState.canGet;
                }
                else
                {
                    return enState.normal;
                }
            }
        }

        protected void Start()
        {
            EventDelegate.Add(m_getRewardBtn.onClick, OnGetReward);
        }

        public void F_SetData(MinetaskGeneratedAward data)
        {
            m_data = data;
            enState state = this.State;
            CMineRecord mineRecordCfg = DBMgr.GetInstance().V_MineTaskConfigDB.F_GetRecord(m_data.id);
            // Rewards is read after m_data is set, so it does not return null here.
            List<RewardItemConfig> rewards = this.Rewards;
            // Each state shows exactly one of three things: the not-reached mask, the claim button
            // or the finished mask.
            switch (state)
            {
                case enState.normal:
                    m_hasNotReachMask.SetActive(true);
                    m_hasFinishMask.SetActive(false);
                    NGUITools.SetActive(m_getRewardBtn.gameObject, false);
                    break;
                case enState.canGet:
                    m_hasNotReachMask.SetActive(false);
                    m_hasFinishMask.SetActive(false);
                    NGUITools.SetActive(m_getRewardBtn.gameObject, true);
                    break;
                case enState.hasGet:
                    m_hasNotReachMask.SetActive(false);
                    m_hasFinishMask.SetActive(true);
                    NGUITools.SetActive(m_getRewardBtn.gameObject, false);
                    break;
                default:
                    break;
            }

            // The title shows the point requirement q_number from the record config that matches
            // the award id.
            m_activityNameL.text = string.Format(Localization.Get("design_mine_task_need_point"), mineRecordCfg.q_number);
            for (int index = 0; index < this.rewardList.Count; index++)
            {
                // Slots beyond the filtered reward count are hidden; with three slots and two
                // rewards, the third slot is switched off.
                RewardItemConfig reward = index < rewards.Count ? rewards[index] : null;
                ItemIconBase rewardItem = this.rewardList[index];
                if (reward == null)
                {
                    rewardItem.gameObject.SetActive(false);
                    continue;
                }
                rewardItem.gameObject.SetActive(true);
                rewardItem.F_Refresh(reward.ItemId);
                // Any positive bind value marks the item as bound.
                rewardItem.F_SetBind(reward.bind > 0);
                rewardItem.F_SetNum(reward.num);
            }


        }

        /// <summary>
        /// normal means not yet activated, canGet means activated but unclaimed, and hasGet means
        /// already claimed.
        /// </summary>
        public enum enState
        {
            normal,
            canGet,
            hasGet,
        }

        /// <summary>
        /// 奖品，配置的列表中职业不是该玩家的要过滤掉
        /// </summary>
        public List<RewardItemConfig> Rewards
        {
            get
            {
                if (m_data == null)
                {
                    Debug.LogError("没有数据");
                    return null;
                }
                List<RewardItemConfig> list = new List<RewardItemConfig>();
                int userJob = BattleMgr.GetInstance().V_UserModel.V_Job;
                foreach (var rewardStr in m_data.index)
                {
                    // Each entry is split on underscores. The first segment is skipped and the
                    // rest are itemId, num, bind and job, so 1_2001_5_1_0 gives item 2001, count
                    // 5, bound, job 0. Missing segments leave the field as constructed, and
                    // non-numeric ones become 0.
                    string[] arr = rewardStr.Trim().Split('_');
                    RewardItemConfig rewardItemConfig = new RewardItemConfig();
                    if (arr.Length > 1)
                    {
                        int.TryParse(arr[1], out rewardItemConfig.ItemId);
                    }
                    if (arr.Length > 2)
                    {
                        int.TryParse(arr[2], out rewardItemConfig.num);
                    }
                    if (arr.Length > 3)
                    {
                        int.TryParse(arr[3], out rewardItemConfig.bind);
                    }
                    if (arr.Length > 4)
                    {
                        int.TryParse(arr[4], out rewardItemConfig.job);
                    }
                    // Entries whose job does not match the player's job under UtilJob's rule are
                    // dropped, so the list can be shorter than m_data.index.
                    if (!UtilJob.F_JudgeCurJobProfession(rewardItemConfig.job.ToString(), userJob))
                    {
                        continue;
                    }
                    list.Add(rewardItemConfig);
                }
                return list;
            }
        }

        private void OnGetReward()
        {
            if (m_data == null)
            {
                return;
            }
            // Only the award id is sent to identify the reward being claimed.
            ActivityMgr.GetInstance().V_NetLogic.F_ReqMinetaskReceiveAwardMessage(m_data.id);
        }
    }
}
