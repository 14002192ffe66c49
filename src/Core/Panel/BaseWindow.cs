using System.Collections.Generic;
using Core.MVC;
using MU.Define;
using UnityEngine;

namespace Core.Panel
{
    /// <summary>
    /// Base of every window that CWinList opens (see CWinList.F_ShowWin for the order in which
    /// it sets the depth fields, calls F_CheckCanOpen and F_CloseMutexWin, and closes through
    /// F_OnCloseToDo). A window plays its open effect from F_CheckCanOpen
    /// (ShowSecondLevelWindowEffect / ShowTopWindowEffect); V_OnEffectFinish runs when the
    /// effect ends, or at Start when the window has no effect.
    /// </summary>
    public abstract class BaseWindow : View, IWindowBase
    {
        /// <summary>
        /// Optional close button; a click closes the window through OnClickCloseBtn.
        /// </summary>
        public UIButton CloseBtn;

        /// <summary>
        /// Close button that the window wires itself (its own close handling).
        /// </summary>
        [SerializeField]
        protected UIButton m_CloseBtn;

        /// <summary>
        /// Set by CWinList: put back into EntityPool on close instead of destroyed.
        /// </summary>
        [System.NonSerialized]
        public bool UsePool = false;

        /// <summary>
        /// Depth of the window's top panel when it opened (CWinList.OrderPanelDepth).
        /// </summary>
        [System.NonSerialized]
        public int V_PanelDepth = 0;

        /// <summary>
        /// Current top depth, raised by tab panels shown above V_PanelDepth.
        /// </summary>
        [System.NonSerialized]
        public int V_NowPanelDepth = 0;

        [System.NonSerialized]
        public bool V_IsShowMask = false;

        [System.NonSerialized]
        public bool V_IsNeedToCloseMainCamera = false;

        [System.NonSerialized]
        public EM_WindowEffectType V_WindowEffectType = EM_WindowEffectType.None;

        /// <summary>
        /// Run once the open effect has finished.
        /// </summary>
        public List<EventDelegate> V_OnEffectFinish = new List<EventDelegate>();

        /// <summary>
        /// Tab index the window was asked to show.
        /// </summary>
        protected int m_TabValue = 0;

        /// <summary>
        /// True while the window's open effect plays (from ShowSecondLevelWindowEffect /
        /// ShowTopWindowEffect until V_OnEffectFinish runs).
        /// </summary>
        [System.NonSerialized]
        public bool m_bPlayEffect = false;

        private bool m_IsEffectFinish = false;
        private bool m_IsLoadWait = false;
        private GameObject m_ScreenShotBG;

        public abstract EM_WinType F_GetWinType();

        /// <summary>
        /// Asked once the prefab is loaded; false destroys the window without opening it.
        /// </summary>
        public abstract bool F_CheckCanOpen();

        public bool V_IsEffectFinish
        {
            get { return m_IsEffectFinish; }
        }

        public bool V_IsLoadWait
        {
            get { return m_IsLoadWait; }
        }

        /// <summary>
        /// The screen capture shown behind a full-screen window (SetScreenShotBG); null if none.
        /// </summary>
        public GameObject V_ScreenShotBG
        {
            get { return m_ScreenShotBG; }
        }

        protected override void Start()
        {
            base.Start();
            if (CloseBtn != null)
            {
                EventDelegate.Add(CloseBtn.onClick, OnClickCloseBtn);
            }
            // A window without an open effect has finished "opening" at once.
            if (V_WindowEffectType == EM_WindowEffectType.None)
            {
                OnEffectFinish();
            }
        }

        public virtual void F_ShowIndexTab(int pTabIndex)
        {
            m_TabValue = pTabIndex;
        }

        public virtual void F_SetTabValue(int pValue)
        {
            m_TabValue = pValue;
        }

        protected virtual void OnClickCloseBtn()
        {
            UIManager.GetInstance().F_CloseWin(F_GetWinType());
        }

        /// <summary>
        /// Closes the window. Called by CWinList after the window left its list; a window that
        /// calls it itself (WinMagnaBag once empty, WinEquipPurifyTip.F_Ok) is still listed, so it
        /// is closed through UIManager, whose CWinList calls this again to clean up. A pooled
        /// window is not destroyed, so it stops listening to its models here.
        /// </summary>
        public virtual void F_OnCloseToDo()
        {
            if (UIManager.GetInstance().F_GetWindowByType(F_GetWinType()) == this)
            {
                UIManager.GetInstance().F_CloseWin(F_GetWinType());
                return;
            }
            CancelInvoke();
            if (UsePool)
            {
                UnBindAllModel();
            }
            if (m_ScreenShotBG != null)
            {
                Destroy(m_ScreenShotBG);
                m_ScreenShotBG = null;
            }
        }

        /// <summary>
        /// Windows that cannot stay open beside others override this and close them; by default
        /// a window excludes none.
        /// </summary>
        public virtual void F_CloseMutexWin()
        {
        }

        /// <summary>
        /// The screen capture taken when a full-screen window opened becomes its background,
        /// one depth under the window's panel.
        /// </summary>
        public void SetScreenShotBG(GameObject pScreenShot)
        {
            if (pScreenShot == null)
            {
                return;
            }
            m_ScreenShotBG = pScreenShot;
            pScreenShot.transform.parent = transform;
            pScreenShot.transform.localPosition = Vector3.zero;
            pScreenShot.transform.localScale = Vector3.one;
            pScreenShot.layer = gameObject.layer;
            UIPanel panel = GetComponent<UIPanel>();
            UIPanel bgPanel = pScreenShot.GetComponent<UIPanel>();
            if (bgPanel == null)
            {
                bgPanel = pScreenShot.AddComponent<UIPanel>();
            }
            bgPanel.depth = panel != null ? panel.depth : 0;
            pScreenShot.SetActive(true);
        }

        /// <summary>
        /// A second-level window scales and fades in (SecondLevelWinEffect).
        /// </summary>
        protected void ShowSecondLevelWindowEffect()
        {
            V_WindowEffectType = EM_WindowEffectType.SecondWindow;
            m_bPlayEffect = !m_IsEffectFinish;
            SecondLevelWinEffect effect = gameObject.GetComponent<SecondLevelWinEffect>();
            if (effect == null)
            {
                effect = gameObject.AddComponent<SecondLevelWinEffect>();
            }
            effect.V_OnEffectFinish = OnEffectFinish;
        }

        /// <summary>
        /// A top window slides in. Opened full screen, CWinList parks it off screen with a load
        /// wait and starts the slide 500 ms later through F_ShowTopWindowEffect; otherwise the
        /// slide starts now.
        /// </summary>
        protected void ShowTopWindowEffect()
        {
            V_WindowEffectType = EM_WindowEffectType.TopWindow;
            m_bPlayEffect = !m_IsEffectFinish;
            if (!V_IsNeedToCloseMainCamera)
            {
                F_ShowTopWindowEffect();
            }
        }

        public void F_ShowTopWindowEffect()
        {
            m_IsLoadWait = false;
            TopWindowEffect effect = gameObject.GetComponent<TopWindowEffect>();
            if (effect == null)
            {
                effect = gameObject.AddComponent<TopWindowEffect>();
            }
            effect.V_OnEffectFinish = OnEffectFinish;
        }

        /// <summary>
        /// The window waits off screen until its slide starts.
        /// </summary>
        public void F_ShowLoadWait()
        {
            m_IsLoadWait = true;
        }

        public void F_ShowTabCountDepth(int pDepth)
        {
            if (pDepth > V_NowPanelDepth)
            {
                V_NowPanelDepth = pDepth;
            }
        }

        private void OnEffectFinish()
        {
            if (m_IsEffectFinish)
            {
                return;
            }
            m_IsEffectFinish = true;
            m_bPlayEffect = false;
            // The window has opened: a page shown later (a tab) reads V_Isloaded instead of waiting for V_OnEffectFinish.
            V_Isloaded = true;
            EventDelegate.Execute(V_OnEffectFinish);
        }
    }
}
