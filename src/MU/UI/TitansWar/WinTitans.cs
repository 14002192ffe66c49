/*
 * Titans war window whose tab list hosts the Titans panels. Awake asks the server for panel data
 * and installs two tab hooks that treat the guess tab specially. When the guess function is not
 * open, choosing that tab re-selects the previous tab. If global config entry 118 exists, it also
 * opens a web view whose URL is built from that entry's format string and the account and user
 * fields.
 */
using Core.Panel;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Tool;
using MU.UI.Common;
using UnityEngine;
using MU.Scence.Battle.Model;

namespace MU.UI.TitansWar
{
    /// <summary>
    /// 泰坦战功能窗口
    /// </summary>
    public class WinTitans : BaseWindow
    {
        /// <summary>
        /// 标签列表
        /// </summary>
        [SerializeField]
        private TabPanelGrid m_TabBtnList;
        
        [SerializeField]
        private MyUIToggle m_guessToggle;

        protected override void Awake()
        {
            base.Awake();
            //刷新泰坦战主界面信息
            TitansWarMgr.GetInstance().V_NetLogic.F_ReqLoadPanelMessage();
            
            m_TabBtnList.AddOnOpenWhat((toggle) =>
            {
                if (toggle == null || m_guessToggle != toggle)
                {
                    // Any toggle other than the guess toggle, including null, maps to its own
                    // index; the guess toggle maps to 0.
                    return m_TabBtnList.F_GetToggleIdx(toggle);
                }

                return 0;
            });
            m_TabBtnList.AddOnTab(toggle =>
            {
                if (m_guessToggle != toggle)
                {
                    return true;
                }
                
                CheckTitansView.OnShowGuess();
                bool hasFunction = FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionOpen(EM_FunctionType.TitansGuessPlatform);
                if (!hasFunction)
                {
                    // Clearing the current toggle and re-checking the last one keeps the previous
                    // tab selected.
                    MyUIToggle.current = null;
                    m_TabBtnList.LastToggle.value = true;

                    //弹出h5竞猜平台
                    CCrossworldGlobal config = DBMgr.GetInstance().V_CrossServerConfigDB.F_GetCrossGlobalInfo(118);
                    if (config != null)
                    {
                        var login = Scence.GameLogin.LoginMgr.GetInstance().V_AccoutInfo;
                        var user = Scence.Battle.BattleMgr.GetInstance().V_UserModel;
                        string url = string.Format(config.q_string_value, login.V_Pid, login.V_Gid,
                                                   login.V_Uid, user.V_ServerId, user.V_ID, user.V_Name,
                                                   login.V_Token);
                        PhoneHelper.GetInstance().F_ShowWebView(url, "1");
                    }
                    
                    // Returning false refuses the switch to the guess tab.
                    return false;
                }
                
                return true;
            });
        }
        
        protected override void Start()
        {
            base.Start();
            // The tab list is notified once the window's opening effect finishes.
            EventDelegate.Add(V_OnEffectFinish, m_TabBtnList.F_WinAnimIsEnd);
        }
        
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinTitans;
        }
        
        public override bool F_CheckCanOpen()
        {
            // Plays the top-window effect and never blocks opening.
            ShowTopWindowEffect();
            return true;
        }

        public override void F_ShowIndexTab(int pTabIndex)
        {
            m_TabBtnList.F_SetStartToShowTab(pTabIndex);
        }
    }
}
