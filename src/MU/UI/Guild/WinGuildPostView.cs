/*
 * Edits a guild bulletin: the user types a new post, sees whether the next change is free or costs
 * currency, and sends the change request. F_SetPostText loads the current post as a baseline, then
 * refreshes the confirm buttons and cost labels. InputChange compares each edit with that baseline
 * to swap between the two confirm buttons. F_Ok chooses how to pay from the guild's free change
 * count and the user's bound gold, then closes the window.
 */
using UnityEngine;
using Core.Panel;
using MU.Data.Net;
using MU.Guild;
using MU.Data.Config;
using MU.Manager;
using MU.Scence.Battle;
using MU.Define;
using MU.Task;

namespace MU.UI.Guild
{
    public class WinGuildPostView : BaseWindow
    {
        [SerializeField]
        private UIInput m_PostText;

        [SerializeField]
        private UILabel m_FreeNum;

        [SerializeField]
        private UILabel m_GoldNum;

        [SerializeField]
        private GameObject m_Ok;

        [SerializeField]
        private UILabel m_FreeNum_g;

        [SerializeField]
        private UILabel m_GoldNum_g;

        [SerializeField]
        private GameObject m_Ok_g;

        /// <summary>
        /// Baseline text set by F_SetPostText; until that call it stays empty, so any non-empty
        /// input counts as changed.
        /// </summary>
        private string m_OldPost = string.Empty;
        /// <summary>
        /// Hooks the input listener before the first refresh so later edits toggle the confirm
        /// buttons.
        /// </summary>
        protected override void Start()
        {
            EventDelegate.Add(m_PostText.onChange, InputChange);
            m_PostText.defaultText = Localization.Get("design_Guild_fix_input");
            UpdateFreeNum();
            base.Start();
        }

        /// <summary>
        /// Shows either the free-change counter or the gold cost, never both, and hides all four
        /// labels when the guild info or config 733 is missing. For example, 2 free changes with a
        /// config value of 3 displays "(2/3)". The _g labels copy the text of their plain labels.
        /// </summary>
        private void UpdateFreeNum()
        {
            GuildInfo V_GuildInfo = GuildMgr.GetInstance().v_model.V_UserGuildInfo;
            CGlobal cGlobal = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(733);
            CGlobal cg = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(734);
            if (V_GuildInfo != null&&cGlobal!=null)
            {
                // A count of zero or below falls to the paid branch.
                if (V_GuildInfo.bulletinFreeChangeCount>0)
                {
                    m_FreeNum.gameObject.SetActive(true);
                    m_FreeNum_g.gameObject.SetActive(true);
                    m_GoldNum.gameObject.SetActive(false);
                    m_GoldNum_g.gameObject.SetActive(false);
                    m_FreeNum.text ="(" +V_GuildInfo.bulletinFreeChangeCount+"/"+cGlobal.q_int_value+")";
                    m_FreeNum_g.text = m_FreeNum.text;
                }
                else
                {
                    m_FreeNum.gameObject.SetActive(false);
                    m_FreeNum_g.gameObject.SetActive(false);
                    m_GoldNum.gameObject.SetActive(true);
                    m_GoldNum_g.gameObject.SetActive(true);
                    m_GoldNum.text = string.Empty+cg.q_int_value;
                    m_GoldNum_g.text = m_GoldNum.text;
                }
            }
            else
            {
                m_FreeNum.gameObject.SetActive(false);
                m_GoldNum.gameObject.SetActive(false);
                m_FreeNum_g.gameObject.SetActive(false);
                m_GoldNum_g.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// m_Ok is shown only when the text differs from the baseline; otherwise m_Ok_g is shown
        /// instead.
        /// </summary>
        private void InputChange()
        {
            if (m_PostText.value!=m_OldPost)
            {
                m_Ok.SetActive(true);
                m_Ok_g.SetActive(false);
            }
            else
            {
                m_Ok.SetActive(false);
                m_Ok_g.SetActive(true);
            }

          
        }

        /// <summary>
        /// Always allows opening, after playing the second-level window effect.
        /// </summary>
        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.GuildPost;
        }

        /// <summary>
        /// Sends the change directly when a free change remains or bound gold covers the cost of
        /// config 734. When bound gold falls short, F_RemindOver(8) returning true also sends
        /// directly. Otherwise a two-button alert asks first; on confirm it sends if GOLD covers
        /// the cost, or else opens the buy panel with an empty callback.
        /// </summary>
        public void F_Ok()
        {
            GuildInfo V_GuildInfo = GuildMgr.GetInstance().v_model.V_UserGuildInfo;
            if (V_GuildInfo.bulletinFreeChangeCount > 0)
            {
                GuildMgr.GetInstance().v_net.F_ReqChangeGuildBulletinMessage(m_PostText.value);

            }
            else
            {
                // Both balances are read here, before any alert, and the confirm callback compares
                // against these captured values.
                long gold = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.BINDGOLD);
                long diamond = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.GOLD);
                CGlobal cg = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(734);
                if (gold<cg.q_int_value)
                {
                    if (TaskMgr.GetInstance().v_model.V_TaskRemind.F_RemindOver(8))
                    {
                        GuildMgr.GetInstance().v_net.F_ReqChangeGuildBulletinMessage(m_PostText.value);
                    }
                    else
                    {
                        UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert, null, (view) =>
                        {
                            SystemTwoAlert SystemView = view as SystemTwoAlert;
                            if (SystemView != null)
                            {
                                SystemView.F_Refresh(RoleInfoText.m_ShengYuBangZuanBuZu, string.Empty, string.Empty, string.Empty, 2);
                            }
                        }, (type, args) =>
                        {
                            if (args != null && args.Length > 0)
                            {
                                bool isConfirm = (bool)args[0];
                                if (isConfirm)
                                {
                                    
                                        if (diamond >= cg.q_int_value)
                                        {
                                            GuildMgr.GetInstance().v_net.F_ReqChangeGuildBulletinMessage(m_PostText.value);
                                        }
                                        else
                                        {
                                            UIManager.GetInstance().F_ShowBuyGoldPanel((type1, b1) =>
                                            {

                                            }, false);
                                        }
                                    
                                   
                                }
                            }
                        }, true, false);
                    }
                }
                else
                {
                    GuildMgr.GetInstance().v_net.F_ReqChangeGuildBulletinMessage(m_PostText.value);
                }
            }
            // Runs right after the request is sent or the alert is shown, not after the user
            // answers it.
            OnClickCloseBtn();
        }

        /// <summary>
        /// The baseline must be set before InputChange so the loaded text counts as unchanged and
        /// m_Ok_g shows.
        /// </summary>
        public void F_SetPostText(string strPostText)
        {
            m_PostText.value = strPostText;
            m_OldPost = strPostText;
            InputChange();
            UpdateFreeNum();
        }

        public void F_Close()
        {         
            F_OnCloseToDo();
        }
    }
}
