/*
 * Shows the guild hall: banner level, contribution progress toward the next level, and member caps
 * at the current and next level. It refreshes on Start and whenever the model reports an upgrade
 * response. A level-up tip is raised when the banner level is higher than the one seen at the
 * previous refresh.
 */
using UnityEngine;
using MU.Define;
using MU.UI;
using MU.Data.Config;

namespace MU.UI.Guild
{

    public class WinGuildHallView : Core.Panel.BaseWindow
    {


        [SerializeField]
        UISprite m_HallShow;
        [SerializeField]
        UISlider m_GoldBar;
        [SerializeField]
        UILabel m_GoldBarText;
        [SerializeField]
        UILabel m_GuildLevel;

        [SerializeField]
        UILabel m_CurMemberNum;
        [SerializeField]
        UILabel m_NextMemberNum;
        [SerializeField]
        GameObject m_LevelUpBtn;
        [SerializeField]
        GameObject m_FullLevel;
        [SerializeField]
        GameObject m_PeopleNextUI;

        /// <summary>
        /// Banner level seen at the last refresh; -1 means none seen yet, so the first refresh can
        /// never raise the level-up tip.
        /// </summary>
        private int m_gLevel = -1;

        protected override void Awake()
        {
            base.Awake();
            this.Init(MU.Guild.GuildMgr.GetInstance().v_model);
            BindModel(EM_GuildModelMsg.ResUpgradeGuildMessage, ResUpgradeGuild);
        }

        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }

        protected override void Start()
        {
            base.Start();
            this.F_Refresh();
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.GuildHall;
        }

        void ResUpgradeGuild(params object[] p)
        {
            F_Refresh();     
        }

        public void F_Refresh()
        {
            Data.Config.CGuildbanner info = MU.Guild.GuildMgr.GetInstance().v_model.V_Guildbanner;
            Data.Config.CGuildbanner infoNext = MU.Guild.GuildMgr.GetInstance().v_model.V_GuildbannerNext;
            MU.Base.Guild.GuildBoss boss = MU.Guild.GuildMgr.GetInstance().v_model.V_GuildBoss;
            MU.Base.Guild.GuildFortress fortress = MU.Guild.GuildMgr.GetInstance().v_model.V_GuildFortress;
            // Max level is detected when the current and next banner configs report the same
            // level, which hides the upgrade button and the next-level member count.
            if (info != null && info.guildbannerlv == infoNext.guildbannerlv)
            {
                m_FullLevel.SetActive(true);
                m_LevelUpBtn.SetActive(false);
                m_PeopleNextUI.SetActive(false);
            }
            else
            {
                m_FullLevel.SetActive(false);
                m_LevelUpBtn.SetActive(true);
                m_PeopleNextUI.SetActive(true);
            }

            if (m_gLevel >= 0 && info != null)
            {
                int level = info.guildbannerlv;
                if (level > m_gLevel)
                {
                    Core.Panel.UIManager.GetInstance().F_ShowTips(EM_TipsType.GuildLevelUpTips, null, false, true);
                }
            }
    
            // Keeps the old value when no banner config is present, so a later refresh can still
            // compare against the last known level.
            m_gLevel = info != null ? info.guildbannerlv : m_gLevel;

            Data.Net.GuildInfo userInfo = MU.Guild.GuildMgr.GetInstance().v_model.V_UserGuildInfo;
            if (info != null && userInfo != null)
            {
                int next = info.levelup;
                int curValue = userInfo.guildContribution;
                m_GoldBarText.text = "" + curValue + "/" + next;
                // Progress is contribution over the level-up cost, e.g. 300 of 1200 gives 0.25;
                // the float cast keeps this from truncating to 0.
                m_GoldBar.value = curValue / (float)next;
                m_GuildLevel.text = "" + info.guildbannerlv;

                m_CurMemberNum.text = "" + info.q_people_num;
                m_NextMemberNum.text = "" + infoNext.q_people_num;
            }
            else
            {
                m_GoldBarText.text = "";
                m_GuildLevel.text = "";
            }
        }


        public void F_LevelUp()
        {
            MU.Base.Guild.GuildMember member = MU.Guild.GuildMgr.GetInstance().v_model.V_UserInfo;
            // Only members whose guildPowerLevel is 2 or lower may send the upgrade request;
            // others, or a missing member record, get a system message.
            if (member != null && member.V_Info.guildPowerLevel <= 2)
            {
                MU.Guild.GuildMgr.GetInstance().v_net.F_ReqUpgradeGuildMessage();
            }
            else
            {
                Core.Panel.UIManager.GetInstance().F_ShowSystemMsgTips(101039);
            }
        }
    }
}
