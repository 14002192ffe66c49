/*
 * Shows the guild banner technology panel. It has one button per open tech type and details for
 * the selected type: current bonus, next level, base range and contribution cost. The F_*Show
 * methods set m_StudyType and call F_Refresh, which rebuilds everything from the guild model and
 * config. Tech info and contribution messages from the model run F_Refresh again. F_Refresh also
 * sets m_bEnoughStudyLevel, which F_StudySkill checks before sending a study request.
 */
using MU.Define;
using MU.Scence.Battle.Model;
using System.Collections.Generic;
using UnityEngine;

namespace MU.UI.Guild
{
    public class WinGuildStudyView : Core.Panel.BaseWindow
    {
        #region Field
        [SerializeField]
         UILabel m_SkillName;//skill name

        [SerializeField]
         UILabel m_LastAdd;//last add

        [SerializeField]
         UILabel m_LastAdd_Next;//last add next level info

        [SerializeField]
         UILabel m_BaseInfo;//base info

        [SerializeField]
         UILabel m_ContNum;//contribution num

        [SerializeField]
         UILabel m_StudyText;//text info for level up or signing up

        [SerializeField]
         UnityEngine.GameObject m_StudyBtn;//study btn 

        MU.Define.GuildStudyType m_StudyType;

        [SerializeField]
         List<GuildStudyItem> m_StudyTecList = new List<GuildStudyItem>();

        private bool m_bVisible;//visible        
        #endregion

        #region Functions

        /// <summary>
        /// Handlers are bound on the guild model passed to Init; both messages lead to a full
        /// refresh.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            Init(MU.Guild.GuildMgr.GetInstance().v_model);
            BindModel(Define.EM_GuildModelMsg.ResGuildTecInfoMessage, ResGuildTecInfo);
            BindModel(Define.EM_GuildModelMsg.ResGuildContributionChangeMessage, ResGuildContributionChange);
        }
        /// <summary>
        /// F_Init runs before base.Start here; F_Init already refreshes through F_BloodShow.
        /// </summary>
        protected override void Start()
        {
            F_Init();
            F_Refresh();
            base.Start();
        }
        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }

        public override MU.Define.EM_WinType F_GetWinType()
        {
            return MU.Define.EM_WinType.WinGuildStudy;
        }

        void ResGuildTecInfo(params object[] p)
        {
            F_Refresh();
        }

        void ResGuildContributionChange(params object[] p)
        {
            F_Refresh();
        }

        #endregion

        #region Property
        /// <summary>
        /// Setting the value also activates or deactivates the window's GameObject.
        /// </summary>
        public bool V_Visible
        {
            get { return m_bVisible; }
            set
            {
                m_bVisible = value;
                gameObject.SetActive(m_bVisible);
            }
        }
        #endregion

        #region Interface

        /// <summary>
        /// 初始化 blood
        /// </summary>
        public void F_Init()
        {
            // When the banner config has q_tec_open above 0, the model prepares its tech info and
            // a request goes to the server. The reply arrives as ResGuildTecInfoMessage, which
            // refreshes the panel.
            MU.Data.Config.CGuildbanner guildSkill = MU.Guild.GuildMgr.GetInstance().v_model.V_Guildbanner;
            if (guildSkill.q_tec_open > 0)
            {
                MU.Guild.GuildMgr.GetInstance().v_model.F_InitGuildTecInfo();
                MU.Guild.GuildMgr.GetInstance().v_net.F_ReqGuildTecInfoMessage();
            }

            F_BloodShow();
            F_Refresh();
        }
        public void F_Refresh()
        {
            // The player level is used only in the learn-level check below.
            long level = MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.LEVEL);
            for (int m = 0; m < m_StudyTecList.Count; ++m)
            {
                // Each tech button is shown only when the config reports its type as open; hidden
                // buttons are not refreshed.
                if (MU.Manager.DBMgr.GetInstance().V_GuildConfigDB.F_BannerTecTypeOpen(m_StudyTecList[m].V_GuildStudyType))
                {
                    m_StudyTecList[m].F_RefreshInfo();
                    m_StudyTecList[m].F_SetIcon(m_StudyType);
                    m_StudyTecList[m].gameObject.SetActive(true);
                }
                else
                {
                    m_StudyTecList[m].gameObject.SetActive(false);
                }
            }
            //the current skill
            GuildTecClientInfo tecInfo = MU.Guild.GuildMgr.GetInstance().v_model.F_GetGuildTecInfo(m_StudyType);
            // curBannerTec is the entry for the current level and nextBannerTec the one after it;
            // either may be null.
            MU.Data.Config.CBannerTec tecInfoSelected = tecInfo.curBannerTec;
            MU.Data.Config.CBannerTec nextTecInfoSelected = tecInfo.nextBannerTec;
            bool bStudy = tecInfo.isStudy;
            if (bStudy)
            {
                m_LastAdd.text = GuildStrParser.F_GetGuildStudyLastAdd(m_StudyType, tecInfoSelected, true);
                m_StudyText.text = GuildText.v_ShengJiJiNeng;

            }
            else
            {//默认情况下未学习，0级，显示学习按钮
                m_LastAdd.text = GuildStrParser.F_GetGuildStudyLastAdd(m_StudyType, tecInfoSelected, false);
                m_StudyText.text = GuildText.v_XueXiJiNeng;
            }
            if (tecInfoSelected != null)
            {
                //级别达到满
                if (nextTecInfoSelected == null || tecInfoSelected.q_level == nextTecInfoSelected.q_level)
                {
                    m_LastAdd_Next.text = GuildText.v_YiManJi;
                    m_StudyBtn.SetActive(false);
                }
                else
                {
                    // There are three cases. If already studied, it previews the next entry. If
                    // not studied and the player level is below q_playerlevel, it shows the level
                    // requirement and blocks F_StudySkill. Otherwise it previews the current
                    // entry, the level to be learned. For example, a requirement of 40 with a
                    // player at level 35 shows the requirement with 40.
                    if (bStudy)
                    {
                        m_bEnoughStudyLevel = true;
                        m_LastAdd_Next.text = GuildStrParser.F_GetGuildStudyLastAdd(m_StudyType, nextTecInfoSelected, true, true);
                    }
                    else if (tecInfoSelected.q_playerlevel > level)
                    {
                        m_bEnoughStudyLevel = false;
                        // The message is formatted with the current entry's q_playerlevel, the
                        // same value the check above uses.
                        m_LastAdd_Next.text = string.Format(Localization.Get("design_Guild_LearnLevel"), tecInfoSelected.q_playerlevel);
                    }
                    else
                    {
                        m_bEnoughStudyLevel = true;
                        m_LastAdd_Next.text = GuildStrParser.F_GetGuildStudyLastAdd(m_StudyType, tecInfoSelected, true, true);
                    }
                    m_StudyBtn.SetActive(true);
                }
            }
            else
            {
                // With no current entry there is nothing to preview or study.
                m_LastAdd_Next.text = string.Empty;
                m_StudyBtn.SetActive(false);
            }

            m_SkillName.text = GuildStrParser.F_GetGuildStudySkillName(m_StudyType, tecInfoSelected);
            int iMinV = tecInfo!=null? tecInfo.attributeMin : 0;
            int iMaxV = tecInfo != null ? tecInfo.attributeMax : 0;
            m_BaseInfo.text = GuildStrParser.F_GetGuildStudyBaseInfo(m_StudyType, iMinV, iMaxV);

            // After the first study, the cost shown is for the next level; before it, the cost is
            // for the current entry.
            if (bStudy && nextTecInfoSelected != null)
            {
                tecInfoSelected = nextTecInfoSelected;
            }
            // NGUI colour tags show the amount red when short and near-white otherwise; for
            // example, 30 of 50 gives "[ff0000]30[-]/50".
            if (MU.Guild.GuildMgr.GetInstance().v_model.V_UserContribution < GuildStrParser.F_GetGuildStudyContNeedNum(tecInfoSelected))
            {
                m_ContNum.text = string.Format("[ff0000]{0}[-]/{1}", MU.Guild.GuildMgr.GetInstance().v_model.V_UserContribution, GuildStrParser.F_GetGuildStudyContNeedNum(tecInfoSelected));
            }
            else
            {
                m_ContNum.text = string.Format("[fffffe]{0}[-]/{1}", MU.Guild.GuildMgr.GetInstance().v_model.V_UserContribution, GuildStrParser.F_GetGuildStudyContNeedNum(tecInfoSelected));
            }
        }
        /// <summary>
        /// Set only by F_Refresh and read by F_StudySkill; it starts false and keeps its last value
        /// in the max-level and no-entry cases.
        /// </summary>
        bool m_bEnoughStudyLevel = false;

        /// <summary>
        /// 显示blood
        /// </summary>
        public void F_BloodShow()
        {
            // Each Show method sets the selected type and redraws; the buttons in m_StudyTecList
            // and the details all follow m_StudyType.
            m_StudyType = MU.Define.GuildStudyType.StudyBlood;
            F_Refresh();
        }

        /// <summary>
        /// 显示defense
        /// </summary>
        public void F_DefenseShow()
        {
            m_StudyType = MU.Define.GuildStudyType.StudyDefense;
            F_Refresh();
        }

        /// <summary>
        /// 显示attack
        /// </summary>
        public void F_AttackShow()
        {
            m_StudyType = MU.Define.GuildStudyType.StudyAttack;
            F_Refresh();
        }

        /// <summary>
        /// 显示dodge
        /// </summary>
        public void F_DodgeShow()
        {
            m_StudyType = MU.Define.GuildStudyType.StudyDodge;
            F_Refresh();
        }

        /// <summary>
        /// 显示hit
        /// </summary>
        public void F_HitShow()
        {
            m_StudyType = MU.Define.GuildStudyType.StudyHit;
            F_Refresh();
        }

        /// <summary>
        /// 显示element阻挡
        /// </summary>
        public void F_ElemDefenseShow()
        {
            m_StudyType = MU.Define.GuildStudyType.StudyElemDefense;
            F_Refresh();
        }

        /// <summary>
        /// 显示element攻击
        /// </summary>
        public void F_ElemAttackShow()
        {
            m_StudyType = MU.Define.GuildStudyType.StudyElemAttack;
            F_Refresh();
        }
        /// <summary>
        /// 学习技能
        /// </summary>
        public void F_StudySkill()
        {
            // Uses the result of the last F_Refresh; when blocked, it shows system message 101110
            // as a tip, if that message exists, and sends nothing.
            if (!m_bEnoughStudyLevel)
            {
                MU.Data.Config.CSystemmessage cSystemMessage = Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(101110);
                if (cSystemMessage != null)
                {
                    object[] args = new object[1] { cSystemMessage.q_system_message };
                    Core.Panel.UIManager.GetInstance().F_ShowTips(Define.EM_TipsType.SystemTips, args);
                }
                return;
            }
            // The request carries the type as an int. The server's reply arrives as a tech info
            // message that refreshes the panel.
            if (MU.Guild.GuildMgr.GetInstance().v_model.V_Guildbanner != null && MU.Guild.GuildMgr.GetInstance().v_model.V_Guildbanner.q_tec_open > 0)
            {
                MU.Guild.GuildMgr.GetInstance().v_net.F_ReqStudyGuildTecMessage((int)m_StudyType);
            }
        }
        #endregion
    }
}
