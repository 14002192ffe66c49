/*
 * Displays one points-threshold reward row of an activity and lets the player claim it. F_SetData
 * stores the reward info and sets the masks and the claim button from its state. It then looks up
 * the reward config by id through ActivityMgr's model to show the points needed and fill the icon
 * slots with items that fit the player's job. Start wires the button to F_GetRewardBtnHandler,
 * which sends a claim request with the stored id and does nothing until F_SetData has supplied
 * non-null info.
 */
using System.Collections.Generic;
using UnityEngine;
using MU.Scence;
using MU.Scence.Battle;
using MU.UI.Base;

namespace MU.UI.Ring
{
	public class ActivityHaiItem : Core.MVC.View
    {
        [SerializeField]
        private System.Collections.Generic.List<MU.UI.Base.ItemIconBase> rewardList = new System.Collections.Generic.List<MU.UI.Base.ItemIconBase>();
        [SerializeField]
        private UILabel m_activityNameL;
        [SerializeField]
        private UIButton m_getRewardBtn;
        [SerializeField]
        private UnityEngine.GameObject m_hasFinishMask;
        [SerializeField]
        private UnityEngine.GameObject m_hasNotReachMask;
        /// <summary>
        /// The info from the last F_SetData call; the click handler reads its id.
        /// </summary>
        private MU.Data.Net.HaiRewardInfo m_rewardInfo;
		public ActivityHaiItem() : base()
        {
        }
        protected void Start()
        {
            EventDelegate.Add(this.m_getRewardBtn.onClick, new EventDelegate.Callback(this.F_GetRewardBtnHandler));
        }
        public void F_SetData(MU.Data.Net.HaiRewardInfo rewardInfo)
        {
            this.m_rewardInfo = rewardInfo;
            if (this.m_rewardInfo != null)
            {
                // State 0 shows the not-reached mask and hides the button. State 1 hides both
                // masks and shows the button. Any other value shows the finished mask and hides
                // the button.
                if (this.m_rewardInfo.state == 0)
                {
                    this.m_hasNotReachMask.SetActive(true);
                    this.m_hasFinishMask.SetActive(false);
                    NGUITools.SetActive(this.m_getRewardBtn.gameObject, false, false);
                }
                else
                {
                    if (this.m_rewardInfo.state == 1)
                    {
                        this.m_hasNotReachMask.SetActive(false);
                        this.m_hasFinishMask.SetActive(false);
                        NGUITools.SetActive(this.m_getRewardBtn.gameObject, true, false);
                    }
                    else
                    {
                        this.m_hasNotReachMask.SetActive(false);
                        this.m_hasFinishMask.SetActive(true);
                        NGUITools.SetActive(this.m_getRewardBtn.gameObject, false, false);
                    }
                }
                MU.UI.Ring.RewardConfig rewardData = MU.Scence.Battle.ActivityMgr.GetInstance().V_Model.F_GetRewardItemById(this.m_rewardInfo.id);
                // With no config for the id, the label and the slots keep whatever they showed
                // before.
                if (rewardData != null)
                {
                    this.m_activityNameL.text = string.Format(Localization.Get("design_genius_activity_need_point"), rewardData.needPoint);
                    int curJob = MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel.V_Job;
                    int displayNum = 0;
                    MU.UI.Base.ItemIconBase rewardItemIcon = null;
                    // The loop ends when the items run out or every slot is filled, so extra
                    // fitting items are dropped. For example, 5 items with 3 fitting and 4 slots
                    // fills slots 0–2, and the while loop below hides slot 3.
                    for (int i = 0; i < rewardData.rewardItems.Count && displayNum < this.rewardList.Count; i++)
                    {
                        if (MU.Common.UtilJob.F_JudgeCurJobProfession(rewardData.rewardItems[i].job.ToString(), curJob))
                        {
                            rewardItemIcon = this.rewardList[displayNum++];
                            rewardItemIcon.gameObject.SetActive(true);
                            rewardItemIcon.F_Refresh(rewardData.rewardItems[i].ItemId);
                            rewardItemIcon.F_SetBind(rewardData.rewardItems[i].bind > 0);
                            rewardItemIcon.F_SetNum(rewardData.rewardItems[i].num);
                        }
                    }
                    // Hiding the leftover slots keeps icons from an earlier call from staying
                    // visible.
                    while (displayNum < this.rewardList.Count)
                    {
                        rewardItemIcon = this.rewardList[displayNum++];
                        rewardItemIcon.gameObject.SetActive(false);
                    }
                }
            }
        }
        protected override void OnDestroy()
        {
        }
        private void F_GetRewardBtnHandler()
        {
            if (this.m_rewardInfo != null)
            {
                // Only sends the request; the masks and button are not changed here.
                MU.Scence.Battle.ActivityMgr.GetInstance().V_NetLogic.F_ReqActivityHaiPointAwardMessage(this.m_rewardInfo.id);
            }
        }
    }
}
