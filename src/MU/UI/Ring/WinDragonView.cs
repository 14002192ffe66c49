/*
 * Hosts the dragon panel inside a full-screen window. F_CheckCanOpen and OnDestroy hide and then
 * restore the main UI, tips, floats and scene camera, but only when no PlotMainUI window exists at
 * that moment. F_Init sends the dragon info request and loads the PanelDragonView prefab
 * asynchronously. Once the panel reports that it is ready, F_Init renumbers the child panel
 * depths, initialises the panel and calls the caller's callback. The static flag is set to true in
 * F_Init and cleared on close and on destroy, so other code can read V_IsDragonWinOpen while the
 * window exists.
 */
using UnityEngine;
using Core.Asset;
using Core.Panel;
using MU;
using MU.Define;
using System;
using System.Collections.Generic;
using MU.Manager;
using MU.Common;
using MU.Bag;
using MU.Tool;
using Core.Sound;
using MU.Scence.Battle;
using MU.Data.Config;
using MU.Entity;

namespace MU.UI.Ring
{
    public class WinDragonView : BaseWindow
    {
        
        [SerializeField]
        private GameObject m_Background;

        /// <summary>
        /// Null until the asynchronous load in F_Init finishes, so F_Refresh and
        /// F_HidePanelBlurTexture do nothing before then.
        /// </summary>
        private PanelDragonView m_PanelDragonView;
        /// <summary>
        /// One-shot close hook set by F_SetCloseAction. It runs at most once because
        /// OnClickCloseBtn clears it after invoking it.
        /// </summary>
        private Action m_EndAction;
        /// <summary>
        /// 龙骨及碎片界面是否打开
        /// </summary>
        private static bool m_IsDragonWinOpen = false;
        public static bool V_IsDragonWinOpen
        {
            get { return m_IsDragonWinOpen; }
        }
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinDragon;
        }

        public override bool F_CheckCanOpen()
        {
            // The PlotMainUI test decides whether the rest of the UI is hidden. OnDestroy repeats
            // the same test, so the restore there happens only if no PlotMainUI window exists at
            // destroy time, whatever state held at open. Either way this method always returns
            // true.
            if(UIManager.GetInstance().F_GetWindowByType(EM_WinType.PlotMainUI) == null)
            {
                UIManager.GetInstance().F_CloseOpenWin(
                                    EM_WinType.MainUIView, EM_WinType.LoadingView,
                                    EM_WinType.PlotMainUI,
                                    EM_WinType.WinRingSkillOpen,
                                    EM_WinType.WinUIGuideView);
                MainUIView mvew = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MainUIView;
                if (null != mvew)
                {
                    mvew.gameObject.SetActive(false);
                }
                UIManager.GetInstance().F_CloseAllAlert();
                UIManager.GetInstance().F_SetAllTips(false);
                UIManager.GetInstance().F_SetAllFloat(false);
                UIManager.GetInstance().F_CloseTips(EM_TipsType.SystemTips);

                BattleMgr.GetInstance().V_AllViewMgr.V_SceneCameraMgr.F_SetScenceCameraActive(false);
            }
            return true;
        }

        protected override void OnDestroy()
        {
            // Undoes the hiding done in F_CheckCanOpen. It also reactivates WinUserFightState if
            // that window exists.
            if (UIManager.GetInstance().F_GetWindowByType(EM_WinType.PlotMainUI) == null)
            {
                MainUIView mvew = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MainUIView;
                if (null != mvew)
                {
                    mvew.gameObject.SetActive(true);
                }
                
                UIManager.GetInstance().F_SetAllTips(true);
                UIManager.GetInstance().F_SetAllFloat(true);
                BaseWindow bw = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinUserFightState);
                if(bw != null)
                {
                    bw.gameObject.SetActive(true);
                }
                BattleMgr.GetInstance().V_AllViewMgr.V_SceneCameraMgr.F_SetScenceCameraActive(true);
            }

            if (m_PanelDragonView != null)
            {
                GameObject.Destroy(m_PanelDragonView);
                m_PanelDragonView = null;
            }
            m_IsDragonWinOpen = false;

            base.OnDestroy();
        }

        /// <summary>
        /// 点击关闭按钮
        /// </summary>
        public void F_ClickCloseBtn()
        {
            OnClickCloseBtn();
        }

        public void F_SetCloseAction(Action pact) 
        {
            m_EndAction = pact;
        }

        protected override void OnClickCloseBtn()
        {
            // The caller's hook runs before the delayed function-open call and before the base
            // close, and is cleared so a repeated close will not run it again.
            if (m_EndAction != null) {
                m_EndAction();
                m_EndAction = null;
            }
            FunctionOpenMgr.GetInstance().F_OpenFunctionDelayed(null);
            m_IsDragonWinOpen = false;
            base.OnClickCloseBtn();
        }

        public void F_Init(Action<BaseWindow> finishCallBack)
        {
            // 请求神龙元气信息.
            EragonMgr.GetInstance().V_NetLogic.F_ReqGetDrgaonInfoMessage();
            // The flag is set before the asset arrives, so it already reads true while
            // m_Background is showing as a placeholder.
            m_IsDragonWinOpen = true;
            m_Background.SetActive(true);
            string viewPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Ring/PanelDragonView");
            AssetManager.GetInstance().F_GetAsset(viewPath, (obj) =>
            {
                if (obj != null)
                {
                    // Unity's overloaded equality makes this false once the window has been
                    // destroyed during the load. In that case the freshly loaded object is
                    // destroyed instead of being attached to a dead window.
                    if (this != null)
                    {
                        // A second F_Init call replaces the earlier panel rather than stacking
                        // two.
                        if(m_PanelDragonView != null)
                        {
                            GameObject.Destroy(m_PanelDragonView);
                            m_PanelDragonView = null;
                        }
                        GameObject go = obj as GameObject;
                        go.transform.parent = this.transform;
                        go.transform.localPosition = Vector3.zero;
                        go.transform.localRotation = Quaternion.identity;
                        go.transform.localScale = Vector3.one;
                        m_PanelDragonView = go.GetComponent<PanelDragonView>();
                        m_PanelDragonView.F_ShowEnviView((plv) =>
                        {
                           
                            // Runs only after the panel signals it is ready, because the panel may
                            // add its own UIPanels before this point.
                            UIPanel selfPanel = this.gameObject.GetComponent<UIPanel>();
                            if (null != selfPanel)
                            {
                                int startDepth = selfPanel.depth;
                                // The search includes inactive children and the window's own
                                // panel, which is skipped below. For example, with its own depth
                                // 10 and two child panels, the children get depths 11 and 12, and
                                // V_PanelDepth becomes 12.
                                Component[] panels = this.gameObject.GetComponentsInChildren(typeof(UIPanel), true);
                                int length = panels.Length;
                                for (int i = 0; i < length; ++i)
                                {
                                    UIPanel childPanel = panels[i] as UIPanel;
                                    if (childPanel != selfPanel)
                                    {
                                        // 子节点在自身的基础上进行深度叠加. 详情可以通过设置方法看.
                                        startDepth++;
                                        childPanel.depth = startDepth;
                                    }
                                }

                                V_PanelDepth = startDepth;
                                V_NowPanelDepth = V_PanelDepth;
                            }

                            m_PanelDragonView.F_Init(this);

                            // The background placeholder stays visible until the panel is
                            // initialised, and finishCallBack fires only after that.
                            m_Background.SetActive(false);

                            if (finishCallBack != null)
                            {
                                finishCallBack(this);
                            }
                        });
                    }
                    else {
                        GameObject.Destroy(obj);
                    }
                }
            }, true, true, false, false, false, false);
        }

        public void F_Refresh(List<int> unlockList, bool updateSkill = false, bool unlockNewDragon = false)
        {
            if (m_PanelDragonView != null)
            {
                m_PanelDragonView.F_Refresh(unlockList, updateSkill, unlockNewDragon);
            }
        }

        /// <summary>
        /// Used by child windows that pass no view of their own to turn off the panel's blurred
        /// backdrop.
        /// </summary>
        public void F_HidePanelBlurTexture() {
            if (m_PanelDragonView != null) {
                m_PanelDragonView.F_ShowBlurBack(false);
            }
        }
    }
}
