using System.Collections.Generic;
using Core.Panel;
using MU.Define;
using MU.Scence.GameResDownLoad;
using UnityEngine;

namespace MU.UI
{
    /// <summary>
    /// 主界面 (EM_WinType.MainUIView, mainui/WinMainUI): opened once the first map is loaded. It
    /// holds the screen anchors (hidden while a full-screen window or a deliver is shown), the
    /// queued message tips, the function buttons (named after the function area), the late
    /// resource download tip, and the feature panels (MainUIView.Panels.cs).
    /// </summary>
    public partial class MainUIView : BaseWindow
    {
        [SerializeField]
        private GameObject m_LeftCenterAnchor;
        [SerializeField]
        private GameObject m_ExpBarAnchor;
        [SerializeField]
        private GameObject m_PlayerHeadAnchor;
        [SerializeField]
        private MainUIQueueTip m_QueueTip;
        [SerializeField]
        private GameObject m_LeftUp;
        [SerializeField]
        private GameObject m_JoystickExpand;
        [SerializeField]
        private UILabel m_TxtDownTip;
        [SerializeField]
        private UIButton m_BtnDownRes;
        [SerializeField]
        private GameObject m_SoulUp;
        [SerializeField]
        private GameObject m_CalGuard;
        [SerializeField]
        private UILabel m_TxtCalGuard;
        [SerializeField]
        private GameObject m_WorshipBtn;
        [SerializeField]
        private UISprite m_WorshipBtnState;
        [SerializeField]
        private GameObject m_DungeonRoundInfo;
        [SerializeField]
        private GameObject m_TitansWarPanel;
        [SerializeField]
        private GameObject m_CrossServer;
        [SerializeField]
        private UIButton m_BtnBag;
        [SerializeField]
        private Joystick m_Joystick;

        private int m_MordorBossModleId;

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.MainUIView;
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        protected override void Start()
        {
            base.Start();
            EventDelegate.Add(m_BtnDownRes.onClick, F_ShowDownResTip);
            EventDelegate.Add(m_BtnBag.onClick, F_ShowBag);
            // The battle views reset the joystick when the map changes or a full-screen window opens.
            MU.Scence.Battle.BattleMgr.GetInstance().V_AllViewMgr.V_Joystick = m_Joystick;
            F_UpdateDownTip();
            // Opened while the map's plot plays: hidden until the plot window closes and shows it.
            if (MU.Scence.Plot.PlotManager.GetInstance().V_InPlot)
            {
                F_ShowSelf(false);
            }
        }

        public MainUIQueueTip V_QueueTip
        {
            get { return m_QueueTip; }
        }

        /// <summary>
        /// 全屏界面打开时隐藏主界面
        /// </summary>
        public void F_ShowSelf(bool pShow)
        {
            gameObject.SetActive(pShow);
        }

        #region 锚点

        private GameObject GetAnchor(EM_MainUIAnchorType pType)
        {
            switch (pType)
            {
                case EM_MainUIAnchorType.LeftCenter_pos:
                    return m_LeftCenterAnchor;
                case EM_MainUIAnchorType.expBar_pos:
                    return m_ExpBarAnchor;
                case EM_MainUIAnchorType.playerhead_pos:
                    return m_PlayerHeadAnchor;
            }
            return null;
        }

        public Transform F_GetAnchorTransform(EM_MainUIAnchorType pType)
        {
            GameObject anchor = GetAnchor(pType);
            return anchor == null ? null : anchor.transform;
        }

        public bool F_IsAnchorShow(EM_MainUIAnchorType pType)
        {
            GameObject anchor = GetAnchor(pType);
            return anchor != null && anchor.activeSelf;
        }

        /// <summary>
        /// 隐藏除 pKeep 外的所有锚点
        /// </summary>
        /// <summary>
        /// Hides every anchor but the ones listed (callers pass one or an array).
        /// </summary>
        public void F_HideAllAnchor(params EM_MainUIAnchorType[] pKeep)
        {
            foreach (EM_MainUIAnchorType type in System.Enum.GetValues(typeof(EM_MainUIAnchorType)))
            {
                GameObject anchor = GetAnchor(type);
                if (anchor != null)
                {
                    anchor.SetActive(pKeep != null && System.Array.IndexOf(pKeep, type) >= 0);
                }
            }
        }

        /// <summary>
        /// Shows every anchor but the ones listed (none when called with no list or null).
        /// </summary>
        public void F_ShowAllAnchor(params EM_MainUIAnchorType[] pExcept)
        {
            foreach (EM_MainUIAnchorType type in System.Enum.GetValues(typeof(EM_MainUIAnchorType)))
            {
                GameObject anchor = GetAnchor(type);
                if (anchor != null && (pExcept == null || System.Array.IndexOf(pExcept, type) < 0))
                {
                    anchor.SetActive(true);
                }
            }
        }

        #endregion

        #region 功能按钮

        /// <summary>
        /// 功能按钮按功能区域命名
        /// </summary>
        public Transform F_GetBtnPosByName(string pName)
        {
            if (string.IsNullOrEmpty(pName))
            {
                return null;
            }
            return FindChild(transform, pName);
        }

        private static Transform FindChild(Transform pParent, string pName)
        {
            for (int i = 0; i < pParent.childCount; i++)
            {
                Transform child = pParent.GetChild(i);
                if (child.name == pName)
                {
                    return child;
                }
                Transform found = FindChild(child, pName);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// 新开启的功能按钮显示出来
        /// </summary>
        public void F_ShowBtnOpenBtn(EM_QFunction pFunc)
        {
            Transform btn = F_GetBtnPosByName(pFunc.ToString());
            if (btn != null)
            {
                btn.gameObject.SetActive(true);
            }
        }

        public void F_ShowBtnOpenAni(List<string> pAreas)
        {
            for (int i = 0; i < pAreas.Count; i++)
            {
                Transform btn = F_GetBtnPosByName(pAreas[i]);
                if (btn != null)
                {
                    btn.gameObject.SetActive(true);
                }
            }
        }

        /// <summary>
        /// 背包按钮: opens the bag window (EM_WinType.WinBag).
        /// </summary>
        public void F_ShowBag()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinBag);
        }

        /// <summary>
        /// 聊天按钮: opens the chat window (EM_WinType.WinChat).
        /// </summary>
        public void F_ShowChat()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinChat);
        }

        /// <summary>
        /// 组队按钮: opens the team window (EM_WinType.WinTeam).
        /// </summary>
        public void F_ShowTeam()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinTeam);
        }

        /// <summary>
        /// GM按钮: opens the GM window (EM_WinType.WinGM) for an account the server gave a GM level (GmLevel 200101).
        /// </summary>
        public void F_ShowGM()
        {
            if (MU.Scence.GameLogin.LoginMgr.GetInstance().V_AccoutInfo.V_GMLevel > 0)
            {
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinGM);
            }
        }

        public bool F_IsJostickExpand()
        {
            return m_JoystickExpand != null && m_JoystickExpand.activeSelf;
        }

        public void F_ShowLeftUp()
        {
            m_LeftUp.SetActive(true);
        }

        public void F_ShowSoulUp()
        {
            m_SoulUp.SetActive(true);
        }

        /// <summary>
        /// 采集/护送进度；pShow 为 false 时隐藏
        /// </summary>
        public void F_ShowCalGuard(long pTime, bool pShow)
        {
            m_CalGuard.SetActive(pShow);
            m_TxtCalGuard.text = pShow ? pTime.ToString() : string.Empty;
        }

        public void F_ShowWorshipBtn(bool pShow)
        {
            m_WorshipBtn.SetActive(pShow);
        }

        public void F_UpdateWorshipBtnState(bool pCanWorship)
        {
            m_WorshipBtnState.spriteName = pCanWorship ? "worship_on" : "worship_off";
            V_WorshipInfo.F_UpdateBtnState(pCanWorship);
        }

        /// <summary>The worship panel on the worship object: the worship messages' counts and times go to it.</summary>
        public WorshipInfoUI V_WorshipInfo
        {
            get { return m_WorshipBtn.GetComponent<WorshipInfoUI>(); }
        }

        public void CloseDungeonRoundInfoPanel()
        {
            m_DungeonRoundInfo.SetActive(false);
        }

        public int F_GetMordorBossModleId()
        {
            return m_MordorBossModleId;
        }

        public void F_SetMordorBossModleId(int pModleId)
        {
            m_MordorBossModleId = pModleId;
        }

        public void F_ShowHideTitansWarPanel(bool pShow)
        {
            m_TitansWarPanel.SetActive(pShow);
        }

        public void showCrossServer(bool pShow)
        {
            m_CrossServer.SetActive(pShow);
        }

        #endregion

        #region 后期资源下载

        /// <summary>
        /// 显示下载进度提示
        /// </summary>
        public void F_UpdateDownTip()
        {
            string tips = GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_Tips;
            bool downing = GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_CurLoader != null;
            m_TxtDownTip.gameObject.SetActive(downing);
            m_TxtDownTip.text = downing ? (tips ?? string.Empty) : string.Empty;
        }

        /// <summary>
        /// 打开下载提示界面
        /// </summary>
        public void F_ShowDownResTip()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.DownResTip, false);
        }

        /// <summary>
        /// 后期资源下载完成
        /// </summary>
        public void F_DownResFinish()
        {
            m_TxtDownTip.gameObject.SetActive(false);
            m_BtnDownRes.gameObject.SetActive(false);
        }

        #endregion
    }
}
