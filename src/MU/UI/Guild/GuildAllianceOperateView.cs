/*
 * Shows the alliance actions a player can take on one selected guild and sends the matching guild
 * network requests. Callers pass the target through F_Init and the owning PanelGuildAlliance
 * through F_SetBaseView, and then call F_Refresh, which reads both. F_Refresh shows only the
 * buttons the player's guild rank and alliance state allow, and then re-lays out the grid. Each
 * click handler checks the war grades on both sides before sending a request, and then asks the
 * owning panel to close this popup.
 */
using Core.Panel;
using MU.Base.Guild;
using MU.Data.Net;
using MU.Guild;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using UnityEngine;

namespace MU.UI.Guild
{
    public class GuildAllianceOperateView : Core.Panel.BaseTabPanel
    {
        [SerializeField]
        private UILabel m_PalyerName;
        [SerializeField]
        private UIButton m_Btn_Info;
        [SerializeField]
        private UIButton m_Btn_Contact;
        [SerializeField]
        private UIButton m_Btn_Invite;
        [SerializeField]
        private UIButton m_Btn_Disband;
        [SerializeField]
        private UIWidget m_Widget;
        [SerializeField]
        private UIGrid m_Grid;
        /// <summary>
        /// Every close or disband call first checks this for null, so the popup works without an
        /// owner but never closes itself.
        /// </summary>
        private PanelGuildAlliance m_BaseView = null;
        private bool m_bVisible = false;
        /// <summary>
        /// Static, so every instance shares one target, and the static V_Info returns whatever the
        /// last F_Init stored.
        /// </summary>
        private static GuildShortInfo m_Info = null;

        private void Start()
        {

        }

        public void F_GuildInfo()
        {
            // The member list is only requested when the target is the player's own ally; the
            // popup closes either way.
            if (m_Info != null && GuildMgr.GetInstance().v_model.F_IsUserAlliance(m_Info.guildId) )
            {
                GuildMgr.GetInstance().v_net.F_ReqGetAllianceMemberListMessage(m_Info.guildId);
            }

            if (m_BaseView != null)
            {
                m_BaseView.F_CloseOperate();
            }
        }

        public void F_ContactClick()
        {
            if (m_Info != null)
            {
                GuildInfo My_Guild = GuildMgr.GetInstance().v_model.V_UserGuildInfo;
                // Global config entry 905 is a war grade limit: a grade above it, or zero, fails.
                // With a limit of 5, grade 3 passes, while 7 or 0 fails.
                int nFightCharMinLv = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(905).q_int_value;

                // Our side is checked first, and each failure returns before the close call below,
                // so the popup stays open behind the tip.
                if (My_Guild.warGrade > nFightCharMinLv || My_Guild.warGrade == 0)
                {
                    UIManager.GetInstance().F_ShowSystemTips(101127);
                    return;
                }

                if (m_Info.warGrade > nFightCharMinLv || m_Info.warGrade == 0)
                {
                    UIManager.GetInstance().F_ShowSystemTips(101128);
                    return;
                }

                GuildMgr.GetInstance().v_net.F_ReqGetAlliancePresidentMessage(m_Info.guildId);
            }

            if (m_BaseView != null)
            {
                m_BaseView.F_CloseOperate();
            }
        }

        public void F_InviteClick()
        {
            // Unlike contact, this closes the popup before validating, so a rejection tip appears
            // with the popup already gone.
            if (m_BaseView != null)
            {
                m_BaseView.F_CloseOperate();
            }

            if (m_Info != null)
            {
                GuildInfo My_Guild = GuildMgr.GetInstance().v_model.V_UserGuildInfo;
                // These grade strings only feed the comparison below: an empty string for the
                // target, or a match with our own, blocks the invite.
                string my_warID = GuildModel.F_GetWarGrade(My_Guild.warGrade);
                string his_warID = GuildModel.F_GetWarGrade(m_Info.warGrade);
                int nFightCharMinLv = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(905).q_int_value;

                if (My_Guild.warGrade > nFightCharMinLv || My_Guild.warGrade == 0)
                {
                    UIManager.GetInstance().F_ShowSystemTips(101111);
                    return;
                }

                // A target that already has an alliance cannot be invited.
                if (m_Info.allianceGuildId > 0)
                {
                    UIManager.GetInstance().F_ShowSystemTips(101113);
                    return;
                }

                // The invite is also refused when the target's grade is above the limit or its
                // server name equals the player's.
                if (string.IsNullOrEmpty(his_warID) || my_warID == his_warID ||  m_Info.warGrade > nFightCharMinLv || m_Info.serverName == BattleMgr.GetInstance().V_UserModel.V_RealServerName)
                {
                    UIManager.GetInstance().F_ShowSystemTips(101114);
                    return;
                }
                GuildMgr.GetInstance().v_net.F_ReqMakeAllianceMessage(m_Info.guildId);
            }
        }

        /// <summary>
        /// 解散同盟
        /// </summary>
        public void F_DisbandClick()
        {
            if (m_BaseView != null)
            {
                m_BaseView.F_DisbandClick();
                m_BaseView.F_CloseOperate();
            }
        }

        public static GuildShortInfo V_Info
        {
            get { return m_Info; }
        }

        public bool V_Visible
        {
            get
            {
                return m_bVisible;
            }
            set
            {
                m_bVisible = value;
                // This changes the GameObject itself, so setting it false also stops the
                // component's own updates.
                gameObject.SetActive(m_bVisible);
            }
        }

        public void Show()
        {
            // Invoke looks the method up by name, so renaming ShowOperate silently stops the popup
            // from appearing.
            Invoke("ShowOperate", 0.1f);
        }

        private void ShowOperate()
        {
            gameObject.SetActive(true);
        }

        public void F_Init(GuildShortInfo Info)
        {
            m_Info = Info;
        }

        public void F_SetBaseView(PanelGuildAlliance sView)
        {
            m_BaseView = sView;
        }

        /// <summary>
        /// 刷新操作按钮的显示与隐藏
        /// </summary>
        public void F_Refresh()
        {
            // Every button starts hidden, so a button from a previous target never stays visible.
            NGUITools.SetActive(m_Btn_Info.gameObject, false);
            NGUITools.SetActive(m_Btn_Contact.gameObject, false);
            NGUITools.SetActive(m_Btn_Invite.gameObject, false);
            NGUITools.SetActive(m_Btn_Disband.gameObject, false);

            GuildMember my_info = GuildMgr.GetInstance().v_model.V_UserInfo;
            GuildInfo my_guild = GuildMgr.GetInstance().v_model.V_UserGuildInfo;

            if (m_Info != null && my_guild != null && my_info != null)
            {
                m_PalyerName.text = GuildStrParser.F_FilterName(m_Info.guildName);

                // Contact is shown to all permitted ranks. Invite is shown only when we have no
                // alliance, and Disband only when the target is our ally.
                if (my_info.V_Info.guildPowerLevel <= 2)
                {
                    //只有足够职位的成员才有权限
                    if (my_guild.allianceGuildId <= 0)
                    {
                        //我方未加入联盟
                        NGUITools.SetActive(m_Btn_Contact.gameObject, true);
                        NGUITools.SetActive(m_Btn_Invite.gameObject, true);
                    }
                    else if (m_Info.guildId == my_guild.allianceGuildId)
                    {
                        //点击的是我方同盟
                        NGUITools.SetActive(m_Btn_Contact.gameObject, true);
                        NGUITools.SetActive(m_Btn_Disband.gameObject, true);
                    }
                    else
                    {
                        NGUITools.SetActive(m_Btn_Contact.gameObject, true);
                    }
                }

                // The Info button does not depend on rank and appears for any member viewing their
                // own ally.
                if (GuildMgr.GetInstance().v_model.F_IsUserAlliance(m_Info.guildId))
                {
                    NGUITools.SetActive(m_Btn_Info.gameObject, true);
                }
            }

            // Repositioning after the toggles packs only the visible buttons, so hidden ones leave
            // no gaps.
            m_Grid.repositionNow = true;
            m_Grid.Reposition();
        }
    }
}
