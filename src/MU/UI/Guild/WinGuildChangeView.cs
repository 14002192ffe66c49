/*
 * A dialog for changing another guild member's rank, with the target taken from
 * GuildOperateView.V_Info. Start fills the prompt with the target's filtered name and shows the
 * option set that matches the viewer's own level. It closes at once for any viewer whose level is
 * neither Chief nor DeputyChief. Toggle callbacks record the chosen level, and F_Ok sends the
 * change request, asking for confirmation first only when a Chief picks Chief.
 */
using Core.Panel;
using MU.Base.Guild;
using MU.Define;
using MU.Guild;
using UnityEngine;

namespace MU.UI.Guild
{
    public class WinGuildChangeView : BaseWindow
    {
        [SerializeField]
        private UILabel m_ChangeName;
        [SerializeField]
        private GameObject m_ChiefUI;
        [SerializeField]
        private GameObject m_DeputyChiefUI;
        /// <summary>
        /// The level picked through the toggles; F_Ok sends nothing while it equals None.
        /// </summary>
        private EM_GuildPowerLevel m_Level;

        protected override void Start()
        {
            base.Start();

            string strChange = "";
            // With no target member, the prompt stays empty.
            if (GuildOperateView.V_Info != null)
            {
                string strName = GuildText.v_ColorGreenHeand + GuildStrParser.F_FilterName(GuildOperateView.V_Info.V_Info.playerName) + GuildText.v_ColorTextEnd;
                // Replaces the [#w1] placeholder with the name wrapped in the colour prefix and
                // suffix.
                strChange = GuildText.v_NinXiWangJiangWanJiaZhiWeiBianGeng.Replace("[#w1]", strName );
            }
            m_ChangeName.text = strChange;

            GuildMember pMember = GuildMgr.GetInstance().v_model.V_UserInfo;
            if (pMember.V_Info.guildPowerLevel == (int) EM_GuildPowerLevel.Chief)
            {
                m_ChiefUI.SetActive(true);
                m_DeputyChiefUI.SetActive(false);
            }
            else if (pMember.V_Info.guildPowerLevel == (int) EM_GuildPowerLevel.DeputyChief)
            {
                m_ChiefUI.SetActive(false);
                m_DeputyChiefUI.SetActive(true);
            }
            else
            {
                // Viewers who are neither Chief nor DeputyChief have the window closed right away.
                this.OnClickCloseBtn();
            }
        }

        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.GuildChange;
        }

        /// <summary>
        /// Each toggle handler reacts only to being selected, so deselecting a toggle leaves
        /// m_Level at the last selected level.
        /// </summary>
        public void F_ChiefChange(bool bSel)
        {
            if (bSel)
            {
                m_Level = EM_GuildPowerLevel.Chief;
            }
        }

        public void F_DeputhChiefChange(bool bSel)
        {
            if (bSel)
            {
                m_Level = EM_GuildPowerLevel.DeputyChief;
            }
        }

        public void F_EliteChange(bool bSel)
        {
            if (bSel)
            {
                m_Level = EM_GuildPowerLevel.Elite;
            }
        }

        public void F_GeneralChange(bool bSel)
        {
            if (bSel)
            {
                m_Level = EM_GuildPowerLevel.General;
            }
        }

        public void F_Ok()
        {
            if (GuildOperateView.V_Info != null && m_Level != EM_GuildPowerLevel.None)
            {
                // Only a Chief choosing Chief for the target needs confirmation. On confirm, the
                // request carries the target's player id and the level as an int, and then the
                // window closes.
                if (GuildMgr.GetInstance().v_model.V_UserInfo.V_Info.guildPowerLevel == (int)EM_GuildPowerLevel.Chief && m_Level == EM_GuildPowerLevel.Chief)
                {
                    UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert, null, delegate(BaseAlert view)
                    {
                        SystemTwoAlert pAlert = view as SystemTwoAlert;
                        if (pAlert != null)
                        {
                            string pStr = GuildText.v_QueRenZhuanRangZhiWei;
                            pAlert.F_Refresh(pStr, "", "", "");
                        }
                    }, delegate(EM_AlertType type, object[] p)
                    {
                        if (p != null && p.Length > 0)
                        {
                            bool bSel = (bool)p[0];
                            if (bSel)
                            {
                                GuildMgr.GetInstance().v_net.F_ReqChangeGuildPowerLevelMessage(GuildOperateView.V_Info.V_Info.playerId, (int)m_Level);
                                this.OnClickCloseBtn();
                            }
                        }
                    }, true, false);
                }
                else
                {
                    // Every other choice is sent straight away without confirmation, and the
                    // window closes.
                    GuildMgr.GetInstance().v_net.F_ReqChangeGuildPowerLevelMessage(GuildOperateView.V_Info.V_Info.playerId, (int)m_Level);
                    this.OnClickCloseBtn();
                }
            }
        }
    }
}
