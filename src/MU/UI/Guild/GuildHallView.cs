/*
 * Guild hall tab that shows the player's guild name, level and rank, lock hints for the shop,
 * study, boss and fortress entries, the m_GetPay_a/m_GetPay_d state and a task-open hint, and
 * routes button clicks to other windows or to server requests. Start binds the guild model
 * messages: guild info, quit, expel, join, create and dismiss all redraw the whole view through
 * F_ShowGuildView, while member-info changes only toggle the pay objects. OnEnable asks the server
 * for guild info each time the tab becomes active. All shown data is read from GuildMgr's model
 * and the config tables at refresh time, and the view itself keeps only its visibility flag.
 */
using UnityEngine;
using Core;
using Core.Panel;
using MU.Define;
using MU.Data.Config;
using MU.Scence.Battle.Model;
using MU.Guild;
using MU.Task;
using MU.Scence.Battle;
using MU.Data.Net;
using MU.Manager;

namespace MU.UI.Guild
{
    public class GuildHallView : BaseTabPanel
    {
        #region inspector

        [SerializeField]
        private UILabel m_GuildName = null;

        [SerializeField]
        private UILabel m_GuildLevel = null;

        [SerializeField]
        private UILabel m_ShopOpenText = null;

        [SerializeField]
        private UILabel m_StudyOpenText = null;

        [SerializeField]
        private UILabel m_BossOpenText = null;

        [SerializeField]
        private UILabel m_FortressOpenText = null;   
        
        [SerializeField]
        private UILabel m_TaskOpenText = null;

        [SerializeField]
        private GameObject m_GetPay_a = null;        
        
        [SerializeField]
        private GameObject m_GetPay_d = null;

        [SerializeField]
        private UILabel m_PayText = null;

        [SerializeField]
        private UILabel m_Sort = null;
        
        #endregion

        #region field
        private bool m_bVisible = false;
        #endregion

        void Start()
        {
            Init(GuildMgr.GetInstance().v_model);

            this.BindModel(EM_GuildModelMsg.ResGuildInfoMessage, ResGuildInfo);
            this.BindModel(EM_GuildModelMsg.ResQuitGuildMessage, ResQuitGuild);
            this.BindModel(EM_GuildModelMsg.ResExpelledMessage, ResExpelled);
            this.BindModel(EM_GuildModelMsg.ResJoinedGuildMessage, ResJoinedGuild);
            this.BindModel(EM_GuildModelMsg.ResGuildCreatedMessage, ResGuildCreated);
            this.BindModel(EM_GuildModelMsg.ResGuildDismissedMessage, ResGuildDismissed);
            this.BindModel(EM_GuildModelMsg.ResMemberInfoChangedMessage, ResMemberInfoChanged);

            // Draws once right away from whatever model data is already present, without waiting
            // for any response.
            F_ShowGuildView();
            // If no guild window is found, nothing is arranged for opening the task window
            // automatically.
            BaseWindow window = UIManager.GetInstance().F_GetWindowByType(EM_WinType.Guild);
            if (window != null)
            {
                WinGuildView guildwindow = (WinGuildView)window;
                // The task window can open by itself only after the guild window's effect has
                // finished, through CheckOpenWin: at once if it has already finished.
                if (guildwindow.V_Isloaded)
                {
                    CheckOpenWin();
                }
                else
                {
                    EventDelegate.Add(guildwindow.V_OnEffectFinish, CheckOpenWin);
                }
            }            
        }

        void OnEnable()
        {
            // Runs on every activation, so setting V_Visible to true after it was false sends a
            // fresh guild-info request.
            GuildMgr.GetInstance().v_net.F_ReqGuildInfoMessage();
        }

        private void CheckOpenWin()
        {
            // Compares against the literal string "true". Any other value, including null, leaves
            // the task window closed.
            if (DBMgr.GetInstance().F_GetGlobalVal(EM_GlobalDataType.OpenGuildTask) == "true")
            {
                // F_OpenTask checks again whether the guild task is open, and when it is not, it
                // shows a message tip instead of the window.
                F_OpenTask();
            }
        }

        #region method

        public void F_ShowGuildView()
        {
            // F_Init has an empty body, so all drawing happens in F_Refresh.
            F_Init();
            F_Refresh();
        }

        private void ResGuildInfo(params object[] p)
        {
            F_ShowGuildView();
        }

        private void ResQuitGuild(params object[] p)
        {
            F_ShowGuildView();
        }

        private void ResExpelled(params object[] p)
        {
            F_ShowGuildView();
        }

        private void ResJoinedGuild(params object[] p)
        {
            F_ShowGuildView();
        }

        private void ResGuildCreated(params object[] p)
        {
            F_ShowGuildView();
        }

        private void ResGuildDismissed(params object[] p)
        {
            F_ShowGuildView();
        }

        private void ResMemberInfoChanged(params object[] p)
        {
            // Exactly one of the two pay objects is active: m_GetPay_a when V_GuildPay is true,
            // m_GetPay_d otherwise.
            m_GetPay_a.SetActive(GuildMgr.GetInstance().v_model.V_GuildPay);
            m_GetPay_d.SetActive(!GuildMgr.GetInstance().v_model.V_GuildPay);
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
                // Toggling the GameObject is what hides the tab; reactivating it runs OnEnable
                // again.
                this.gameObject.SetActive(m_bVisible);
            }
        }

        public void F_Init()
        {

        }

        /// <summary>
        /// 更新按钮可开可关的状态
        /// </summary>
        public void F_Refresh()
        {
            // The banner config and the guild info may each be null independently. A null one
            // skips only its own section, while the pay objects and the task hint are still
            // updated.
            CGuildbanner db = GuildMgr.GetInstance().v_model.V_Guildbanner;
            GuildInfo info = GuildMgr.GetInstance().v_model.V_UserGuildInfo;
            if (info != null)
            {
                m_GuildName.text = GuildStrParser.F_FilterName(info.guildName);
                m_GuildLevel.text = info.guildLevel.ToString();
                // Ranks outside 1 to 20 get red text with a localized string, e.g. rank 0 or 21. A
                // rank such as 5 is formatted from the rank and the absolute value of
                // associationBattle.
                if(info.guildRank > 20 || info.guildRank<=0)
                {
                    m_Sort.color = Color.red;
                    m_Sort.text = Localization.Get("guildfight_4");
                }
                else
                    m_Sort.text = GuildModel.F_GetAssociationSort(info.guildRank, Mathf.Abs(info.associationBattle));
            }
            if(db!=null)
            {
                // A q_*_open value of zero or less counts as locked. The hint replaces "[#s1]"
                // with the model's open level (e.g. V_ShopOpenLevel 3 gives "3") and is shown; a
                // positive value hides the hint. The same rule repeats for study, boss and
                // fortress.
                if (db.q_shop_open <= 0)
                {
                    m_ShopOpenText.text = GuildText.v_DaTingKaiqQiDengJi.Replace("[#s1]", "" + GuildMgr.GetInstance().v_model.V_ShopOpenLevel);
                    m_ShopOpenText.gameObject.SetActive(true);
                }
                else
                    m_ShopOpenText.gameObject.SetActive(false);
                if (db.q_tec_open <= 0)
                {
                    m_StudyOpenText.text = GuildText.v_DaTingKaiqQiDengJi.Replace("[#s1]", "" + GuildMgr.GetInstance().v_model.V_StudyOpenLevel);
                    m_StudyOpenText.gameObject.SetActive(true);
                }
                else

                    m_StudyOpenText.gameObject.SetActive(false);
                if (db.q_boss_open <= 0)
                {
                    m_BossOpenText.text = GuildText.v_DaTingKaiqQiDengJi.Replace("[#s1]", "" + GuildMgr.GetInstance().v_model.V_BossOpenLevel);
                    m_BossOpenText.gameObject.SetActive(true);
                }
                else
                    m_BossOpenText.gameObject.SetActive(false);

                if (db.q_fortress_open <= 0)
                {
                    m_FortressOpenText.text = GuildText.v_DaTingKaiqQiDengJi.Replace("[#s1]", "" + GuildMgr.GetInstance().v_model.V_FortressOpenLevel);
                    m_FortressOpenText.gameObject.SetActive(true);
                }
                else
                    m_FortressOpenText.gameObject.SetActive(false);
            }
            m_GetPay_a.SetActive(GuildMgr.GetInstance().v_model.V_GuildPay);
            m_GetPay_d.SetActive(!GuildMgr.GetInstance().v_model.V_GuildPay);
            // The hint text is only chosen while the guild task is not open. Once it is open, the
            // label is hidden.
            if (!TaskMgr.GetInstance().v_model.V_GuildTaskModel.V_bOpen)
            {
                CActive active = DBMgr.GetInstance().V_FunctionOpenConfigDB.F_GetActiveInfoByFunctionId(EM_QFunction.GuildTask);
                int playerlv = 160;
                // TryParse always overwrites the 160. A q_key that does not parse yields 0, so the
                // level check below passes and the condition text is used.
                int.TryParse(active.q_key, out playerlv);
                // A player below the configured level sees the level requirement text; at or above
                // it, the other-conditions text.
                if (BattleMgr.GetInstance().V_UserModel.V_Level < playerlv)
                {
                    m_TaskOpenText.text = GuildText.v_RenWuKaiqQiDengJi;
                }
                else
                {
                    m_TaskOpenText.text = GuildText.v_RenWuKaiqQiTiaoJian;
                }
            }
            else
            {
                m_TaskOpenText.gameObject.SetActive(false);
            }
            // Pay text is built from the banner's daily contribution and daily time, and is left
            // unchanged when there is no banner config.
            if(db != null)
                m_PayText.text = GuildStrParser.F_GetGuildPay(db.q_day_contribute,db.q_day_time);
        }

        public void F_OpenHall()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.GuildHall);
        }

        public void F_OpenStudy()
        {
            CGuildbanner db = GuildMgr.GetInstance().v_model.V_Guildbanner;
            // Uses the same q_tec_open rule as the study hint in F_Refresh, so a locked or missing
            // config shows a system message by id instead of the window.
            if (db == null || db.q_tec_open <= 0)
            {
                UIManager.GetInstance().F_ShowSystemMsgTips(101046);
                return;
            }

            UIManager.GetInstance().F_ShowWin(EM_WinType.WinGuildStudy, true, (view) => { });
        }

        public void F_OpenShop()
        {
            CGuildbanner db = GuildMgr.GetInstance().v_model.V_Guildbanner;
            // Unlike study and boss, the locked shop shows a SystemTips tip carrying a text rather
            // than a system message id.
            if (db == null || db.q_shop_open <= 0)
            {
                object[] par = { GuildText.v_ZhanMengShangDianWeiKaiQi };
                UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, par); 
                return;
            }

            UIManager.GetInstance().F_ShowWin(EM_WinType.WinGuildShop, true, (view) => { });
        }
        
        public void F_OpenBoss()
        {
            CGuildbanner db = GuildMgr.GetInstance().v_model.V_Guildbanner;
            // Boss is gated by q_boss_open in the same way as study.
            if (db == null || db.q_boss_open <= 0)
            {
                UIManager.GetInstance().F_ShowSystemMsgTips(101049);
                return;
            }

            UIManager.GetInstance().F_ShowWin(EM_WinType.GuildBoss);
        }

        public void F_OpenTask()
        {
            // Open tasks go straight to the window. Otherwise the same level comparison as in
            // F_Refresh picks one of two system messages: one when the player level is too low,
            // the other when the level is reached.
            if (TaskMgr.GetInstance().v_model.V_GuildTaskModel.V_bOpen)
            {
                UIManager.GetInstance().F_ShowWin(EM_WinType.GuildTask);
                return;
            }
            CActive active = DBMgr.GetInstance().V_FunctionOpenConfigDB.F_GetActiveInfoByFunctionId(EM_QFunction.GuildTask);
            int playerlv = 160;
            int.TryParse(active.q_key, out playerlv);
            if (BattleMgr.GetInstance().V_UserModel.V_Level < playerlv)
            {
                UIManager.GetInstance().F_ShowSystemMsgTips(101041);
            }
            else
            {
                UIManager.GetInstance().F_ShowSystemMsgTips(101102);
            }
        }

        public void F_OpenFortress()
        {

        }

        public void F_OpenStore()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinGuildStore);
        }

        public void F_GetPay()
        {
            // Only sends the draw-salary request; this method changes no widgets itself.
            GuildMgr.GetInstance().v_net.F_ReqDrawBannerSalaryMessage();
        }

		public void OnClickHelp()
		{
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinGuildInfor);
		}

        #endregion
    }
}
