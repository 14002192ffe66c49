/*
 * Fills one task row of the promotion page. F_Refresh shows the task index title and description.
 * It shows the state label only for tasks already passed. It fills the row's prefab reward slots
 * from the task's reward string, hiding slots that have no reward.
 */
using System.Collections.Generic;
using MU.Base.Task;
using MU.Common;
using MU.Data.Config;
using MU.Data.Net;
using MU.Manager;
using MU.Scence.Battle;
using UnityEngine;

namespace MU.UI.Promotion
{
    /// <summary>
    /// 晋升页面-任务信息
    /// </summary>
    public class PromotionJobDetailItem : BaseMonoBehaviour
    {
        [SerializeField]
        private UILabel m_txt_title;
        [SerializeField]
        private UILabel m_txt_state;
        [SerializeField]
        private UILabel m_txt_desc;

        [SerializeField]
        private List<PromotionJobTaskRewardItem> m_MainGoodItemList = new List<PromotionJobTaskRewardItem>();
        public void F_Refresh(int pIndex,CTaskMain pInfo, MainTaskModel m_CurTaskModel)
        {
            if (pInfo != null)
            {
                m_txt_title.text = string.Format(Localization.Get("Promption_TaskIndx"), pIndex);
                m_txt_desc.text = pInfo.q_task_desc;

                // A task counts as done when the current main-task model id is past it. For
                // example, current 1005 and task 1003 shows the label, while an equal id (the
                // current task) hides it.
                if (m_CurTaskModel.V_ModelId > pInfo.q_taskid)
                {
                    m_txt_state.gameObject.SetActive(true);
                }
                else
                {
                    m_txt_state.gameObject.SetActive(false);
                }

                // Reward slots are filled only when the prefab has any; extra slots are hidden.
                if (m_MainGoodItemList.Count > 0)
                {
                    ItemInfo[] _rewards = TaskStrParser.F_GetItemList(pInfo.q_rewards_goods);
                    // A null parse result counts as zero rewards, so every slot is hidden. With 2
                    // rewards and 4 slots, slots 0–1 stay active and slots 2–3 are hidden.
                    int _count = _rewards != null ? _rewards.Length : 0;
                    for (int k = 0; k < m_MainGoodItemList.Count; k++)
                    {
                        m_MainGoodItemList[k].gameObject.SetActive(k < _count);
                    }
                    if (_rewards != null && _rewards.Length > 0)
                    {
                        for (int j = 0; j < _rewards.Length; j++)
                        {
                            // Rewards are matched to slots by index, so the prefab needs at least
                            // as many slots as the task has rewards.
                            m_MainGoodItemList[j].F_Refresh(_rewards[j]);
                        }
                    }
                }
            }
        }
    }
}
