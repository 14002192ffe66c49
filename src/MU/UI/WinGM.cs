/*
 * A GM debug window: on Start it groups GM config entries by their page id, passes the id lists to
 * the common-use and function-open sub-windows, selects the common-use tab and hooks the log
 * button so that debug output is saved locally. Every frame it writes the player's current grid
 * position into a label. EnterCross and QuitCross first close this window, then either request the
 * cross-server table list and open world selection, or quit the cross-server attack.
 */
using Core.Net.Sockets;
using Core.Panel;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using System.Collections.Generic;
using UnityEngine;

namespace MU.UI
{
    public class WinGM : BaseWindow
    {
        /// <summary>
        /// Config page ids are cast straight to these values, so the order matters: None is 0,
        /// DebugInfo 1, CommonUse 2, FunctionOpen 3, Activity 4 and Log 5. A q_page_id of 2
        /// therefore lands in CommonUse.
        /// </summary>
        enum EM_WinGMPage
        {
            None,
            DebugInfo,
            CommonUse,
            FunctionOpen,
            Activity,
            Log,
        }

        /// <summary>
        /// Starts as None so the first ShowPage(CommonUse) call is not cut short by the equality
        /// check.
        /// </summary>
        private EM_WinGMPage m_CurPage = EM_WinGMPage.None;

        [SerializeField]
        private GMCommonUseSubWin m_CommonUseWin;    //常用功能

        [SerializeField]
        private GMSubWinBase m_FunctionWin;         //功能开启

        [SerializeField]
        private UIToggle m_DebugInfoTog;         //游戏调试信息

        [SerializeField]
        private UIToggle m_CommoneUseTog;         //常用功能

        [SerializeField]
        private UIToggle m_FunctionTog;         //功能开启

        [SerializeField]
        private UIToggle m_ActivityTog;       //活动调试

        [SerializeField]
        private UILabel m_LblCurPos;       //当前位置

        [SerializeField]
        private UIToggle m_LogBtn;       //log日志保存
        [SerializeField]
        private UILabel LogTxt;       //log日志保存文本

        protected override void Start()
        {
            base.Start();

            InitAllGMCofigInfo();

            ShowPage(EM_WinGMPage.CommonUse);

            // The log control is handled through a click listener rather than its toggle value.
            UIEventListener.Get(m_LogBtn.gameObject).onClick += OnClickLog;
        }

        private void OnClickLog(GameObject obj)
        {
            Debuger.F_SaveToLocal();
        }


        #region Interface Implement
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinGM;
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }
        #endregion

        public void EnterCross()
        {
            // The GM window closes before the request is sent and the world selection window
            // opens.
            F_OnCloseToDo();
            ReqVTablesMessage reqVTablesMessage = new ReqVTablesMessage();
            SocketManager.GetInstance().F_SendMsg(reqVTablesMessage);
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinSelCrossWorld, true, null, true, false, false);
        }

        public void QuitCross()
        {
            F_OnCloseToDo();
            //跨服下退出
            CrossServerMgr.GetInstance().V_NetLogic.F_QuitAttack();
        }

        private void InitAllGMCofigInfo()
        {
            //配置表属性分类（按TabPage）
            Dictionary<EM_WinGMPage, List<int>> m_DicGMFuncIndex = new Dictionary<EM_WinGMPage, List<int>>();
            //配置表实例化
            Dictionary<int, CGmFunction> m_GMConfgInfo = DBMgr.GetInstance().V_GMConfigDB.F_GetCacheDict();
            // Entries with ids 10 and 11 on page 2 give CommonUse the list [10, 11]. The order
            // within a list follows dictionary enumeration.
            foreach (var v in m_GMConfgInfo.Values)
            {
                EM_WinGMPage pageId = (EM_WinGMPage)v.q_page_id;
                if (!m_DicGMFuncIndex.ContainsKey(pageId))
                {
                    m_DicGMFuncIndex[pageId] = new List<int>();
                }
                m_DicGMFuncIndex[pageId].Add(v.q_id);
            }
            // A page with no config entries has no key here, so its sub-window gets no buttons.
            // Only the CommonUse and FunctionOpen lists are handed on.
            if (m_DicGMFuncIndex.ContainsKey(EM_WinGMPage.CommonUse))
            {
                m_CommonUseWin.F_InitGMBtns(m_DicGMFuncIndex[EM_WinGMPage.CommonUse]);
            }
            if (m_DicGMFuncIndex.ContainsKey(EM_WinGMPage.FunctionOpen))
            {
                m_FunctionWin.F_InitGMBtns(m_DicGMFuncIndex[EM_WinGMPage.FunctionOpen]);
            }
        }

        private void ShowPage(EM_WinGMPage page)
        {
            // A request for the page already recorded as current does nothing.
            if (m_CurPage == page)
            {
                return;
            }

            // Setting a toggle to true selects that tab. None, or any undefined value, changes no
            // toggle.
            switch (page)
            {
                case EM_WinGMPage.DebugInfo:
                    m_DebugInfoTog.value = true;
                    break;
                case EM_WinGMPage.CommonUse:
                    m_CommoneUseTog.value = true;
                    break;
                case EM_WinGMPage.FunctionOpen:
                    m_FunctionTog.value = true;
                    break;
                case EM_WinGMPage.Activity:
                    m_ActivityTog.value = true;
                    break;
                case EM_WinGMPage.Log:
                    m_ActivityTog.value = true;
                    break;
            }
        }


        void Update()
        {
            // The position label is optional, so a window without one skips the per-frame update.
            if (m_LblCurPos != null)
            {
                // The localized format string takes the player's grid position as its argument and
                // is rebuilt every frame.
                m_LblCurPos.text = string.Format(Localization.Get("script_WinGM_desc0"), BattleMgr.GetInstance().V_AllViewMgr.V_UserView.V_EntityPos.V_Grid.ToString());
            }
        }
    }
}
