using System;
using System.Collections.Generic;
using Core.Panel;
using MU.Define;
using MU.Scence.Battle;
using UnityEngine;

namespace MU.UI.Common
{
    /// <summary>
    /// The tab buttons of a window and their panels. A tab whose feature (OpenFunId) is closed is
    /// locked. Turning a tab's toggle on shows its panel: the first time the panel is made
    /// through CWinList.F_ShowTabPanel (depth above the window) from TabPanelPrefab or
    /// TabPanelPath and put under the window; the other tabs' panels are hidden. The first tab is
    /// opened once the window's open effect has finished (F_WinAnimIsEnd): the one asked for with
    /// F_SetStartToShowTab, else the one this window had open last time, else the first open one.
    /// </summary>
    public class TabPanelGrid : BaseMonoBehaviour
    {
        /// <summary>Tab index each window type had open last (what AddOnOpenWhat says to keep).</summary>
        private static Dictionary<EM_WinType, int> m_LastOpenIdx = new Dictionary<EM_WinType, int>();

        [SerializeField]
        private List<TabBtnInfo> m_AllTabBtn = new List<TabBtnInfo>();
        /// <summary>Parent of the tab panels; the window when not set.</summary>
        [SerializeField]
        private Transform m_PanelRoot;

        private bool m_bWinType = false;
        private EM_WinType m_WinType;
        private bool m_bAnimEnd = false;
        /// <summary>Toggle data (or index) asked for; int.MinValue when none.</summary>
        private int m_StartTab = int.MinValue;
        private int m_TabValue = -1;
        private int m_CurIdx = -1;
        private MyUIToggle m_LastToggle;
        private bool m_bInit = false;
        private Func<MyUIToggle, bool> m_OnTab;
        private Func<MyUIToggle, int> m_OnOpenWhat;

        public List<TabBtnInfo> V_AllTabBtn
        {
            get { return m_AllTabBtn; }
        }

        /// <summary>
        /// The window the tabs belong to (tab panels are opened for it); the parent window's type
        /// when not set.
        /// </summary>
        public EM_WinType TabListFormWinType
        {
            get
            {
                if (!m_bWinType)
                {
                    BaseWindow win = GetComponentInParent<BaseWindow>();
                    if (win != null)
                    {
                        m_WinType = win.F_GetWinType();
                        m_bWinType = true;
                    }
                }
                return m_WinType;
            }
            set
            {
                m_WinType = value;
                m_bWinType = true;
            }
        }

        /// <summary>
        /// The toggle of the tab shown now (the one to go back to when a switch is refused).
        /// </summary>
        public MyUIToggle LastToggle
        {
            get { return m_LastToggle; }
        }

        public List<TabBtnInfo> F_GetTabBtnList()
        {
            return m_AllTabBtn;
        }

        /// <summary>
        /// A guard asked before a tab is shown; false keeps the current tab.
        /// </summary>
        public void AddOnTab(Func<MyUIToggle, bool> pOnTab)
        {
            m_OnTab = pOnTab;
        }

        /// <summary>
        /// Which tab index to remember for the next opening of this window when a tab is shown.
        /// </summary>
        public void AddOnOpenWhat(Func<MyUIToggle, int> pOnOpenWhat)
        {
            m_OnOpenWhat = pOnOpenWhat;
        }

        public int F_GetToggleIdx(MyUIToggle pToggle)
        {
            if (pToggle == null)
            {
                return -1;
            }
            for (int i = 0; i < m_AllTabBtn.Count; i++)
            {
                if (m_AllTabBtn[i].TabBtn == pToggle)
                {
                    return i;
                }
            }
            return -1;
        }

        protected virtual void Start()
        {
            InitTabs();
            // Windows that do not hook F_WinAnimIsEnd themselves (WinKaiFuActivity, WinActivity, ...) still
            // open their first tab when their open effect finishes; a window's own hook is the same delegate.
            BaseWindow win = GetComponentInParent<BaseWindow>();
            if (win != null)
            {
                EventDelegate.Add(win.V_OnEffectFinish, F_WinAnimIsEnd);
                // A window without an open effect has finished opening at its own Start, which may
                // come before this one.
                if (win.V_IsEffectFinish)
                {
                    F_WinAnimIsEnd();
                }
            }
        }

        private void InitTabs()
        {
            if (m_bInit)
            {
                return;
            }
            m_bInit = true;
            for (int i = 0; i < m_AllTabBtn.Count; i++)
            {
                TabBtnInfo info = m_AllTabBtn[i];
                if (info.TabBtn == null)
                {
                    continue;
                }
                EventDelegate.Add(info.TabBtn.onChange, OnTabChange);
                if (info.TabPanelObj != null)
                {
                    info.TabPanelObj.SetActive(false);
                }
                if (info.PanelChangeIcon != null)
                {
                    info.PanelChangeIcon.SetActive(false);
                }
            }
            RefreshLock();
        }

        /// <summary>
        /// Locks the tabs whose feature is closed: lock mark and grey background on, toggle off
        /// limits.
        /// </summary>
        private void RefreshLock()
        {
            for (int i = 0; i < m_AllTabBtn.Count; i++)
            {
                TabBtnInfo info = m_AllTabBtn[i];
                bool open = IsTabOpen(info);
                if (info.TabLock != null)
                {
                    info.TabLock.SetActive(!open);
                }
                if (info.disabel_Bg != null)
                {
                    info.disabel_Bg.gameObject.SetActive(!open);
                }
            }
        }

        private static bool IsTabOpen(TabBtnInfo pInfo)
        {
            if (pInfo.OpenFunId == EM_FunctionType.None)
            {
                return true;
            }
            return FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionOpen(pInfo.OpenFunId);
        }

        /// <summary>
        /// The tab to open first: its toggle's data (e.g. 11), or its index when no toggle has that
        /// data. pTabValue (-1: none) goes to the tab panel's F_SetTabValue.
        /// </summary>
        public void F_SetStartToShowTab(int pTab, int pTabValue = -1)
        {
            m_StartTab = pTab;
            m_TabValue = pTabValue;
            if (m_bAnimEnd)
            {
                int idx = FindTab(pTab);
                if (idx >= 0)
                {
                    SelectTab(idx);
                }
            }
        }

        /// <summary>
        /// The window's open effect has finished: the first tab opens.
        /// </summary>
        public void F_WinAnimIsEnd()
        {
            InitTabs();
            if (m_bAnimEnd)
            {
                return;
            }
            m_bAnimEnd = true;
            int idx = -1;
            if (m_StartTab != int.MinValue)
            {
                idx = FindTab(m_StartTab);
            }
            if (idx < 0)
            {
                int last;
                if (m_LastOpenIdx.TryGetValue(TabListFormWinType, out last) && last >= 0 && last < m_AllTabBtn.Count
                    && IsTabOpen(m_AllTabBtn[last]))
                {
                    idx = last;
                }
            }
            if (idx < 0)
            {
                for (int i = 0; i < m_AllTabBtn.Count; i++)
                {
                    if (m_AllTabBtn[i].TabBtn != null && m_AllTabBtn[i].TabBtn.gameObject.activeSelf && IsTabOpen(m_AllTabBtn[i]))
                    {
                        idx = i;
                        break;
                    }
                }
            }
            if (idx >= 0)
            {
                SelectTab(idx);
            }
        }

        /// <summary>
        /// Opens the last tab of the list.
        /// </summary>
        public void F_LastTab()
        {
            if (m_AllTabBtn.Count > 0)
            {
                SelectTab(m_AllTabBtn.Count - 1);
            }
        }

        private int FindTab(int pTab)
        {
            for (int i = 0; i < m_AllTabBtn.Count; i++)
            {
                if (m_AllTabBtn[i].TabBtn != null && m_AllTabBtn[i].TabBtn.data == pTab)
                {
                    return i;
                }
            }
            return pTab >= 0 && pTab < m_AllTabBtn.Count ? pTab : -1;
        }

        /// <summary>
        /// Turns the tab's toggle on (its onChange shows the panel); a toggle already on shows it
        /// directly.
        /// </summary>
        private void SelectTab(int pIdx)
        {
            InitTabs();
            TabBtnInfo info = m_AllTabBtn[pIdx];
            if (info.TabBtn == null)
            {
                ShowTab(pIdx);
                return;
            }
            if (info.TabBtn.value && m_CurIdx != pIdx)
            {
                ShowTab(pIdx);
            }
            else
            {
                info.TabBtn.value = true;
                if (m_CurIdx != pIdx && info.TabBtn.value)
                {
                    // The toggle had not started yet, so no onChange ran.
                    ShowTab(pIdx);
                }
            }
        }

        private void OnTabChange()
        {
            MyUIToggle toggle = UIToggle.current as MyUIToggle;
            if (toggle == null || !toggle.value || !m_bAnimEnd)
            {
                return;
            }
            int idx = F_GetToggleIdx(toggle);
            if (idx < 0 || idx == m_CurIdx)
            {
                return;
            }
            ShowTab(idx);
        }

        private void ShowTab(int pIdx)
        {
            TabBtnInfo info = m_AllTabBtn[pIdx];
            if (!IsTabOpen(info))
            {
                // A locked tab is not shown; the shown one stays selected.
                if (m_LastToggle != null && m_LastToggle != info.TabBtn)
                {
                    UIToggle.current = null;
                    m_LastToggle.value = true;
                }
                return;
            }
            if (m_OnTab != null && !m_OnTab(info.TabBtn))
            {
                return;
            }
            m_CurIdx = pIdx;
            m_LastToggle = info.TabBtn;
            int remember = m_OnOpenWhat != null ? m_OnOpenWhat(info.TabBtn) : pIdx;
            // A grid on a tab page (the lost world's dungeon tabs) leaves the window's own tab to remember.
            if (GetComponentInParent<BaseTabPanel>() == null)
            {
                m_LastOpenIdx[TabListFormWinType] = remember;
            }
            for (int i = 0; i < m_AllTabBtn.Count; i++)
            {
                TabBtnInfo other = m_AllTabBtn[i];
                if (other.PanelChangeIcon != null)
                {
                    other.PanelChangeIcon.SetActive(i == pIdx);
                }
                if (i != pIdx && other.TabPanelObj != null)
                {
                    other.TabPanelObj.SetActive(false);
                }
            }
            if (info.TabPanelObj != null)
            {
                OpenPanel(info.TabPanelObj);
                return;
            }
            if (info.TabPanelPrefab == null && string.IsNullOrEmpty(info.TabPanelPath))
            {
                // A tab without a panel (the window switches its own content on the toggle).
                return;
            }
            CWinList winList = UIManager.GetInstance().V_WinList;
            if (winList == null)
            {
                return;
            }
            winList.F_ShowTabPanel(TabListFormWinType, info.TabPanelPrefab, info.TabPanelPath ?? string.Empty, delegate (UnityEngine.Object obj)
            {
                GameObject go = obj as GameObject;
                if (go == null)
                {
                    return;
                }
                if (this == null)
                {
                    Destroy(go);
                    return;
                }
                Transform parent = m_PanelRoot;
                if (parent == null)
                {
                    BaseWindow win = GetComponentInParent<BaseWindow>();
                    parent = win != null ? win.transform : transform.parent;
                }
                go.transform.parent = parent;
                go.transform.localPosition = Vector3.zero;
                go.transform.localRotation = Quaternion.identity;
                go.transform.localScale = Vector3.one;
                info.TabPanelObj = go;
                if (m_CurIdx == pIdx)
                {
                    OpenPanel(go);
                }
                else
                {
                    go.SetActive(false);
                }
            }, false);
        }

        private void OpenPanel(GameObject pPanel)
        {
            pPanel.SetActive(true);
            BaseTabPanel tabPanel = pPanel.GetComponent<BaseTabPanel>();
            if (tabPanel == null)
            {
                return;
            }
            if (m_TabValue >= 0)
            {
                tabPanel.F_SetTabValue(m_TabValue);
                // The value is for the tab opened first only.
                m_TabValue = -1;
            }
            if (!tabPanel.V_Isloaded)
            {
                tabPanel.F_StartLoadAsset();
            }
        }
    }
}
