/*
 * Shows one score-threshold reward of the puppet system and whether it is claimed, claimable or
 * not yet reached. F_Init reads a reward config to fill the threshold, the amount and the icon.
 * RefreshState recomputes the state from the puppet model's received-reward list and total score,
 * both at setup and on every ReceiveTaskFinishScore or ReceiveScoreRewardUpdate event. Pressing
 * shows the tip panel, releasing hides it, and a click sends a claim request only in the claimable
 * state.
 */
using UnityEngine;
using Core.MVC;
using static Core.MVC.Notifier;
using MU.Scence.Battle;
using MU.Define;
using MU.Manager;
using MU.Data.Net;
using MU.Data.Config;
using MU.Common;

namespace MU.UI.Puppet
{
    //总评分奖励物品控件

    public class ScoreRewardItem : View
    {
        [SerializeField]
        private UILabel m_NeedScoreLabel;

        [SerializeField]
        private UILabel m_RewardName;

        [SerializeField]
        private GameObject m_HasGetMark;


        [SerializeField]
        private GameObject m_CanGetMark;


        [SerializeField]
        private ScoreRewardItemTip m_Tips;

        [SerializeField]
        private UISprite m_Bg;

        [SerializeField]
        private UISprite m_Icon;

        /// <summary>
        /// Starts at None and is set only by RefreshState; only CanGet lets OnClick send a request.
        /// </summary>
        EM_GetState m_State = EM_GetState.None;

        int m_RewardId = -1;

        int m_NeedScoreVal;

        string m_RewardNameStr = string.Empty;

        string m_IconName = string.Empty;

        enum EM_GetState
        {
            None=0,
            CanGet,
            CanNotGet,
            HasGet
        }

        protected override void Awake()
        {
            base.Awake();
            this.Init(PuppetMgr.GetInstance().V_Model);
            this.BindModel(EM_PuppetEvent.ReceiveTaskFinishScore, RefreshState);
            this.BindModel(EM_PuppetEvent.ReceiveScoreRewardUpdate, RefreshState);
            // This runs before F_Init, while m_NeedScoreVal is still 0, so the marks set here are
            // provisional until F_Init refreshes again.
            RefreshState();

        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            this.UnBindModel(EM_PuppetEvent.ReceiveTaskFinishScore, RefreshState);
            this.UnBindModel(EM_PuppetEvent.ReceiveScoreRewardUpdate, RefreshState);
        }

        public void F_Init(CScoreReward cfg)
        {
            this.m_RewardId = cfg.q_id;
            
            m_NeedScoreVal = cfg.q_score;
            m_NeedScoreLabel.text = string.Format(Localization.Get("design_puppet_score_desc6"), cfg.q_score);
            int type = 0;
            int cnt = 0;
            // Only the first ';'-separated entry of q_reward is read; e.g. "-2_100;..." gives type
            // -2 and cnt 100, so the label shows 100 and the tip text uses the desc7 format.
            if (ParseDiamandTypeCnt(cfg.q_reward,ref type,ref cnt))
            {
                m_RewardNameStr = string.Format(type==-2?Localization.Get("design_puppet_score_desc7"):Localization.Get("design_puppet_score_desc8"), cnt);
                m_RewardName.text = cnt.ToString();

                if (type == -2)
                    m_IconName = @"tongyong_0035";
                else
                    m_IconName = @"tongyong_0101";

                m_Icon.spriteName = m_IconName;
            }
            RefreshState();

            
        }


        bool ParseDiamandTypeCnt(string reward,ref int type,ref int count)
        {
            // Needs exactly two '_' parts, otherwise it returns false and leaves type and count
            // untouched; int.Parse throws if either part is not an integer.
            string[] arr = reward.Split(';');
            if (arr.Length > 0)
            {
                string[] parr = arr[0].Split('_');

                if (parr.Length == 2)
                {
                    type = int.Parse(parr[0]);
                    count = int.Parse(parr[1]);

                    return true;
                }
            }

            return false;
        }

        void RefreshState(params object[] param)
        {
            // A claimed reward wins over the score check; otherwise reaching m_NeedScoreVal
            // exactly, e.g. 500 of 500, already counts as claimable.
            if (PuppetMgr.GetInstance().V_Model.V_ReceivedRewardList.Contains((byte)m_RewardId))
            {
                this.m_HasGetMark.SetActive(true);

                m_CanGetMark.SetActive(false);

                m_State = EM_GetState.HasGet;
            }
            else if( PuppetMgr.GetInstance().V_Model.V_TotalGetScore >= m_NeedScoreVal )
            {
                m_CanGetMark.SetActive(true);
                m_State = EM_GetState.CanGet;
            }
            else
            {
                m_CanGetMark.SetActive(false);
                m_State = EM_GetState.CanNotGet;
            }
        }

        public void F_OnPress()
        {
            // Uses the text and icon cached by F_Init; before F_Init both are empty strings.
            m_Tips.F_Refresh(m_RewardNameStr, m_IconName);

            this.m_Tips.transform.position = this.transform.position;

            this.m_Tips.gameObject.SetActive(true);
        }

        public void F_OnRelease()
        {
            this.m_Tips.gameObject.SetActive(false);
        }

        void OnClick()
        {
            // The id check also blocks clicks on an item that never received F_Init, whose id is
            // still -1.
            if (m_State == EM_GetState.CanGet && m_RewardId > 0)
            {
                PuppetMgr.GetInstance().V_NetLogic.F_ReqReceiveScoreReward(m_RewardId);
            }
        }
    }
}
