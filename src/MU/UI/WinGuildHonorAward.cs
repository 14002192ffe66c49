/*
 * Shows the guild honor rank rewards and lets the player claim one, in either a guild mode or a
 * member mode. F_RefreshReward takes the server's reward panel info, picks the mode from the
 * model's V_ShowGuildAward flag, writes the player's rank text and builds one row per reward tier
 * from a template. SetAwardType stores the mode and sets the labels and claim buttons from the
 * model's claim state. It runs again on each HonorAward message, so the buttons follow that state.
 * OnClickGetAward sends a claim request whose argument depends on the stored mode.
 */
namespace MU.UI
{
    using static Core.MVC.Notifier;
    using Core.Panel;
    using System;
    using UnityEngine;

    public class WinGuildHonorAward : BaseWindow
    {
        [SerializeField]
        private UILabel m_RankTip;
        [SerializeField]
        private UILabel m_lblTitle;
        [SerializeField]
        private UILabel m_lblName;
        [SerializeField]
        private UILabel m_lblAward;
        [SerializeField]
        private UIButton m_BtnGetAward;
        [SerializeField]
        private GameObject m_BtnGetAwardDisable;
        [SerializeField]
        private GameObject m_BtnHaveGetAward;
        [SerializeField]
        private GuildHonorRankItem m_NodeItem;
        /// <summary>
        /// The current mode. Only SetAwardType assigns it, and the click handler and the HonorAward
        /// refresh read it.
        /// </summary>
        private AwardType m_type;

        protected override void Awake()
        {
            base.Awake();
            EventDelegate.Add(this.m_BtnGetAward.onClick, new EventDelegate.Callback(this.OnClickGetAward));
            // The disabled-looking button calls the same handler as the active one.
            EventDelegate.Add(this.m_BtnGetAwardDisable.GetComponent<UIButton>().onClick, new EventDelegate.Callback(this.OnClickGetAward));
            this.Init(MU.Guild.GuildMgr.GetInstance().v_model);
            base.BindModel(MU.Define.EM_GuildModelMsg.HonorAward, new StandardDelegate(this.RefreshRedIcon));
        }

        public override bool F_CheckCanOpen()
        {
            base.ShowSecondLevelWindowEffect();
            return true;
        }

        public void F_RefreshReward(MU.Data.Net.ResHonorRewardPanelInfo msg)
        {
            if (MU.Guild.GuildMgr.GetInstance().v_model.V_ShowGuildAward)
            {
                this.SetAwardType(AwardType.GUILDAWARD);
                // A rank of zero or less counts as unranked, so the rank17 text fills the
                // placeholder instead of a number.
                if (msg.myRank <= 0)
                {
                    this.m_RankTip.text = Localization.Format("design_guildhonor_rank12", new object[] { Localization.Get("design_guildhonor_rank17") });
                }
                else
                {
                    this.m_RankTip.text = Localization.Format("design_guildhonor_rank12", new object[] { msg.myRank });
                }
            }
            else
            {
                this.SetAwardType(AwardType.GUILDMEMBERAWARD);
                if (msg.myRank <= 0)
                {
                    this.m_RankTip.text = Localization.Format("design_guildhonor_rank13", new object[] { Localization.Get("design_guildhonor_rank17") });
                }
                else
                {
                    this.m_RankTip.text = Localization.Format("design_guildhonor_rank13", new object[] { msg.myRank });
                }
            }
            for (int i = 0; i < msg.infos.Count; i++)
            {
                // Each tier gets a fresh copy of m_NodeItem under the template's own parent,
                // stacked 100 units apart going down, so the first tier sits at y 0 and the second
                // at -100. Each row is labelled with its 1-based position.
                GuildHonorRankItem item = UnityEngine.Object.Instantiate(this.m_NodeItem).GetComponent<GuildHonorRankItem>();
                if (item != null)
                {
                    item.transform.parent = this.m_NodeItem.transform.parent;
                    item.transform.localPosition = new Vector3(0f, -100 * i, 0f);
                    item.transform.localScale = Vector3.one;
                    item.gameObject.SetActive(true);
                    item.F_SetGuildHonorRankInfo(i + 1, msg.infos[i]);
                    // rankRange is read as low_high, and a range with no '_' separator never
                    // highlights its row.
                    if (!string.IsNullOrEmpty(msg.infos[i].rankRange) && (msg.infos[i].rankRange.Split(new char[] { '_' }).Length > 1))
                    {
                        int rankLow = int.Parse(msg.infos[i].rankRange.Split(new char[] { '_' })[0]);
                        int rankHigh = int.Parse(msg.infos[i].rankRange.Split(new char[] { '_' })[1]);
                        // The match is inclusive at both ends. With range "4_10", ranks 4, 7 and
                        // 10 switch the row's toggle on, but rank 11 does not.
                        if (((msg.myRank == rankLow) || (msg.myRank == rankHigh)) || ((msg.myRank > rankLow) && (msg.myRank < rankHigh)))
                        {
                            UIToggle component = item.gameObject.GetComponent<UIToggle>();
                            if (component != null)
                            {
                                component.value = true;
                            }
                        }
                    }
                }
            }
        }

        private void RefreshRedIcon(params object[] args)
        {
            // Re-applying the current mode reads the claim state from the model again, which
            // updates which button is visible.
            this.SetAwardType(this.m_type);
        }

        private void OnClickGetAward()
        {
            if (this.m_type == AwardType.GUILDAWARD)
            {
                // Argument 1 requests the guild reward and argument 2 the member reward, chosen by
                // the current mode.
                MU.Guild.GuildMgr.GetInstance().v_net.ReqHonorReward(1);
            }
            else if (this.m_type == AwardType.GUILDMEMBERAWARD)
            {
                MU.Guild.GuildMgr.GetInstance().v_net.ReqHonorReward(2);
            }
        }

        public override MU.Define.EM_WinType F_GetWinType()
        {
            return MU.Define.EM_WinType.WinGuildHonorAward;
        }

        private void SetAwardType(AwardType type)
        {
            this.m_type = type;
            if (this.m_type == AwardType.GUILDAWARD)
            {
                this.m_lblTitle.text = Localization.Get("design_guildhonor_award0");
                this.m_lblName.text = Localization.Get("design_guildhonor_award1");
                this.m_lblAward.text = Localization.Get("design_guildhonor_award7");
                // Claim state 2 shows the active button, 3 shows the disabled one and 1 shows the
                // already-claimed marker; any other value hides all three. The member mode below
                // applies the same mapping to V_MemberAwardGet.
                this.m_BtnGetAward.gameObject.SetActive(MU.Guild.GuildMgr.GetInstance().v_model.V_GuildAwardGet == 2);
                this.m_BtnGetAwardDisable.SetActive(MU.Guild.GuildMgr.GetInstance().v_model.V_GuildAwardGet == 3);
                this.m_BtnHaveGetAward.SetActive(MU.Guild.GuildMgr.GetInstance().v_model.V_GuildAwardGet == 1);
            }
            else if (this.m_type == AwardType.GUILDMEMBERAWARD)
            {
                this.m_lblTitle.text = Localization.Get("design_guildhonor_award2");
                this.m_lblName.text = Localization.Get("design_guildhonor_award4");
                this.m_lblAward.text = Localization.Get("design_guildhonor_award3");
                this.m_BtnGetAward.gameObject.SetActive(MU.Guild.GuildMgr.GetInstance().v_model.V_MemberAwardGet == 2);
                this.m_BtnGetAwardDisable.SetActive(MU.Guild.GuildMgr.GetInstance().v_model.V_MemberAwardGet == 3);
                this.m_BtnHaveGetAward.SetActive(MU.Guild.GuildMgr.GetInstance().v_model.V_MemberAwardGet == 1);
            }
        }

        private enum AwardType
        {
            GUILDAWARD,
            GUILDMEMBERAWARD
        }
    }
}
