using System;
using System.Collections;
using System.Collections.Generic;
using Core.Asset;
using MU.Define;
using MU.Manager;
using MU.Tool;
using UnityEngine;

namespace Core.Panel
{
    /// <summary>
    /// The one entry to the UI: windows go to the CWinList on the UI root (GameEnter points
    /// UIManager at it with F_SetWinList after F_InitWinInfo); alerts, tips and floating panels
    /// live on their own layers under the same root, above every window, at most one of each
    /// type at a time.
    /// </summary>
    public class UIManager
    {
        private const int ALERT_BASE_DEPTH = 3000;
        private const int TIPS_BASE_DEPTH = 4000;
        private const int FLOAT_BASE_DEPTH = 2500;
        private const int GUIDE_DEPTH = 3500;

        private static UIManager _instance;

        private CWinList m_WinList;
        private Transform m_AlertRoot;
        private Transform m_TipsRoot;
        private Transform m_FloatRoot;
        private Transform m_GuideRoot;

        private Dictionary<EM_AlertType, BaseAlert> m_AlertDic = new Dictionary<EM_AlertType, BaseAlert>();
        /// <summary>Alerts in the order they opened; the last one is on top.</summary>
        private List<BaseAlert> m_AlertOrder = new List<BaseAlert>();
        private List<EM_AlertType> m_LoadingAlertList = new List<EM_AlertType>();

        private Dictionary<EM_TipsType, BaseTips> m_TipsDic = new Dictionary<EM_TipsType, BaseTips>();
        private Dictionary<EM_TipsType, List<object[]>> m_LoadingTips = new Dictionary<EM_TipsType, List<object[]>>();

        private Dictionary<EM_FloatGroupType, BaseFloatingPanel> m_FloatDic = new Dictionary<EM_FloatGroupType, BaseFloatingPanel>();
        private List<EM_FloatGroupType> m_LoadingFloatList = new List<EM_FloatGroupType>();

        /// <summary>
        /// Camera object that renders the UI root (the UICamera under it), found on first use.
        /// </summary>
        public GameObject M_UICameraGo;

        public static UIManager GetInstance()
        {
            if (_instance == null)
            {
                _instance = new UIManager();
            }
            return _instance;
        }

        /// <summary>
        /// Points UIManager at the CWinList that owns the windows, and builds the alert, tips,
        /// float and guide layers beside it.
        /// </summary>
        public void F_SetWinList(CWinList pWinList)
        {
            m_WinList = pWinList;
            m_AlertDic.Clear();
            m_AlertOrder.Clear();
            m_LoadingAlertList.Clear();
            m_TipsDic.Clear();
            m_LoadingTips.Clear();
            m_FloatDic.Clear();
            m_LoadingFloatList.Clear();
            if (pWinList == null)
            {
                return;
            }
            Transform root = pWinList.transform;
            m_AlertRoot = CreateLayer(root, "AlertRoot", ALERT_BASE_DEPTH);
            m_TipsRoot = CreateLayer(root, "TipsRoot", TIPS_BASE_DEPTH);
            m_FloatRoot = CreateLayer(root, "FloatRoot", FLOAT_BASE_DEPTH);
            m_GuideRoot = CreateLayer(root, "GuideRoot", GUIDE_DEPTH);
            Camera cam = root.GetComponentInChildren<Camera>();
            if (cam != null)
            {
                M_UICameraGo = cam.gameObject;
            }
        }

        public CWinList V_WinList
        {
            get
            {
                if (m_WinList == null)
                {
                    GameObject root = GameObject.Find("GameEnter/AllUIViewRoot");
                    if (root != null && root.GetComponent<CWinList>() != null)
                    {
                        F_SetWinList(root.GetComponent<CWinList>());
                    }
                }
                return m_WinList;
            }
        }

        /// <summary>
        /// Parent of the guide (tutorial) overlays, above windows and alerts.
        /// </summary>
        public Transform V_GuideRootTrans
        {
            get
            {
                CWinList list = V_WinList;
                return list != null ? m_GuideRoot : null;
            }
        }

        private static Transform CreateLayer(Transform pRoot, string pName, int pDepth)
        {
            Transform old = pRoot.Find(pName);
            GameObject go = old != null ? old.gameObject : new GameObject(pName);
            go.layer = LayerMask.NameToLayer("UI");
            go.transform.parent = pRoot;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            UIPanel panel = go.GetComponent<UIPanel>();
            if (panel == null)
            {
                panel = go.AddComponent<UIPanel>();
            }
            panel.depth = pDepth;
            return go.transform;
        }

        private static void PlaceUnder(GameObject pGo, Transform pParent)
        {
            pGo.SetActive(true);
            pGo.transform.parent = pParent;
            pGo.transform.localPosition = Vector3.zero;
            pGo.transform.localScale = Vector3.one;
            pGo.transform.localRotation = Quaternion.identity;
            pGo.layer = LayerMask.NameToLayer("UI");
        }

        /// <summary>
        /// Renumbers the panels of a layer item from pStartDepth up and returns the last depth.
        /// </summary>
        private static int OrderDepth(GameObject pGo, int pStartDepth)
        {
            int depth = pStartDepth;
            Component[] panels = pGo.GetComponentsInChildren(typeof(UIPanel), true);
            for (int i = 0; i < panels.Length; i++)
            {
                depth++;
                (panels[i] as UIPanel).depth = depth;
            }
            return depth;
        }

        #region 窗口

        public void F_ShowWin(EM_WinType pWinType, bool isFullScreen = false, Action<BaseWindow> finishCallBack = null, bool isAsync = true,
            bool usePool = false, bool useSelfDepth = false)
        {
            CWinList list = V_WinList;
            if (list == null)
            {
                Debuger.LogError("UIManager has no CWinList, cannot open " + pWinType);
                return;
            }
            list.F_ShowWin(pWinType, isFullScreen, finishCallBack, isAsync, usePool, useSelfDepth);
        }

        public BaseWindow F_GetWindowByType(EM_WinType pWinType)
        {
            CWinList list = V_WinList;
            return list != null ? list.F_GetWinByType(pWinType) : null;
        }

        public void F_CloseWin(EM_WinType pWinType)
        {
            CWinList list = V_WinList;
            if (list != null)
            {
                list.F_RemoveWinType(pWinType);
            }
        }

        /// <summary>
        /// Closes every open window except the given ones (none given: all).
        /// </summary>
        public void F_CloseOpenWin(params EM_WinType[] pNotCloseWinList)
        {
            CWinList list = V_WinList;
            if (list != null)
            {
                list.F_CloseOpenWin(pNotCloseWinList);
            }
        }

        public bool F_IsHaveWinByOpen()
        {
            CWinList list = V_WinList;
            return list != null && list.F_IsHaveWinByOpen();
        }

        public bool F_IsOtherWinOpen(List<int> pFilter)
        {
            CWinList list = V_WinList;
            return list != null && list.F_IsOtherWinOpen(pFilter);
        }

        /// <summary>
        /// Finds a UI object by name anywhere under the UI root (used by guides to find the
        /// button they point at); inactive objects are not returned.
        /// </summary>
        public Transform F_FindObjByName(string pName)
        {
            CWinList list = V_WinList;
            if (list == null || string.IsNullOrEmpty(pName))
            {
                return null;
            }
            Transform[] all = list.GetComponentsInChildren<Transform>(false);
            for (int i = 0; i < all.Length; i++)
            {
                if (all[i].name == pName)
                {
                    return all[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Captures the screen at the end of the frame into a texture object (the background of a
        /// full-screen window); pCallBack gets it, or null when the capture failed.
        /// </summary>
        public void F_CatureScreenShot(GameObject pParent, Action<GameObject> pCallBack)
        {
            CoroutineManager.StartCoroutine(CaptureScreen(pParent, pCallBack));
        }

        private IEnumerator CaptureScreen(GameObject pParent, Action<GameObject> pCallBack)
        {
            yield return new WaitForEndOfFrame();
            GameObject go = null;
            try
            {
                int w = Mathf.Max(1, Screen.width);
                int h = Mathf.Max(1, Screen.height);
                Texture2D tex = new Texture2D(w, h, TextureFormat.RGB24, false);
                tex.ReadPixels(new Rect(0, 0, w, h), 0, 0);
                tex.Apply();
                go = new GameObject("ScreenShotBG");
                if (pParent != null)
                {
                    go.transform.parent = pParent.transform;
                    go.transform.localScale = Vector3.one;
                }
                go.SetActive(false);
                UITexture uiTex = go.AddComponent<UITexture>();
                uiTex.mainTexture = tex;
                uiTex.width = w;
                uiTex.height = h;
            }
            catch (Exception e)
            {
                Debuger.LogError("screen shot failed: " + e.Message);
                go = null;
            }
            if (pCallBack != null)
            {
                pCallBack(go);
            }
        }

        #endregion

        #region 弹框

        private string GetAlertPath(EM_AlertType pType)
        {
            return PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Alert/" + pType);
        }

        /// <summary>
        /// Opens the alert of a type on the alert layer, above the alerts already open.
        /// pPar goes to F_OpenAlertPar with pCloseCallBack; pShowCallBack gets the alert once it
        /// is open. An alert of a type that is open or loading is not opened again.
        /// </summary>
        public void F_ShowAlert(EM_AlertType pAlertType, object[] pPar, Action<BaseAlert> pShowCallBack = null,
            Action<EM_AlertType, object[]> pCloseCallBack = null, bool isAsync = false, bool usePool = false)
        {
            if (m_AlertDic.ContainsKey(pAlertType) || m_LoadingAlertList.Contains(pAlertType))
            {
                Debuger.LogWarning("已经存在弹框，类型为：" + pAlertType);
                return;
            }
            if (V_WinList == null)
            {
                Debuger.LogError("UIManager has no UI root, cannot open alert " + pAlertType);
                return;
            }
            m_LoadingAlertList.Add(pAlertType);
            AssetManager.GetInstance().F_GetAssetAndCheckPool(GetAlertPath(pAlertType), delegate (UnityEngine.Object obj)
            {
                m_LoadingAlertList.Remove(pAlertType);
                GameObject go = obj as GameObject;
                if (go == null)
                {
                    return;
                }
                BaseAlert alert = go.GetComponent<BaseAlert>();
                if (alert == null || m_AlertRoot == null)
                {
                    Debuger.LogError(pAlertType + "弹框没有继承自BaseAlert");
                    UnityEngine.Object.Destroy(go);
                    return;
                }
                PlaceUnder(go, m_AlertRoot);
                alert.V_PrefabPath = GetAlertPath(pAlertType);
                if (!alert.F_CheckCanOpen())
                {
                    UnityEngine.Object.Destroy(go);
                    return;
                }
                int top = ALERT_BASE_DEPTH;
                for (int i = 0; i < m_AlertOrder.Count; i++)
                {
                    if (m_AlertOrder[i] != null && m_AlertOrder[i].V_PanelDepth > top)
                    {
                        top = m_AlertOrder[i].V_PanelDepth;
                    }
                }
                alert.V_PanelDepth = OrderDepth(go, top);
                m_AlertDic[pAlertType] = alert;
                m_AlertOrder.Add(alert);
                alert.F_OpenAlertPar(pPar, pCloseCallBack);
                if (pShowCallBack != null)
                {
                    pShowCallBack(alert);
                }
            }, isAsync);
        }

        public BaseAlert F_GetAlertByType(EM_AlertType pAlertType)
        {
            BaseAlert alert;
            if (m_AlertDic.TryGetValue(pAlertType, out alert) && alert != null)
            {
                return alert;
            }
            return null;
        }

        /// <summary>
        /// Closes the alert of that type: it leaves the layer at once, and its close callback
        /// runs when it is destroyed (end of the frame).
        /// </summary>
        public void F_CloseAlertType(EM_AlertType pAlertType)
        {
            BaseAlert alert;
            if (m_AlertDic.TryGetValue(pAlertType, out alert))
            {
                F_CloseAlert(alert);
            }
        }

        public void F_CloseAlert(BaseAlert pAlert)
        {
            if (pAlert == null)
            {
                return;
            }
            F_OnAlertDestroy(pAlert);
            UnityEngine.Object.Destroy(pAlert.gameObject);
        }

        /// <summary>
        /// Forgets an alert that is closing or was destroyed with its parent.
        /// </summary>
        public void F_OnAlertDestroy(BaseAlert pAlert)
        {
            m_AlertOrder.Remove(pAlert);
            List<EM_AlertType> keys = new List<EM_AlertType>(m_AlertDic.Keys);
            for (int i = 0; i < keys.Count; i++)
            {
                if (m_AlertDic[keys[i]] == pAlert)
                {
                    m_AlertDic.Remove(keys[i]);
                }
            }
        }

        /// <summary>
        /// Closes the alert opened last.
        /// </summary>
        public void F_CloseTopAlert()
        {
            for (int i = m_AlertOrder.Count - 1; i >= 0; i--)
            {
                if (m_AlertOrder[i] != null)
                {
                    F_CloseAlert(m_AlertOrder[i]);
                    return;
                }
                m_AlertOrder.RemoveAt(i);
            }
        }

        public void F_CloseAllAlert()
        {
            List<BaseAlert> alerts = new List<BaseAlert>(m_AlertOrder);
            for (int i = alerts.Count - 1; i >= 0; i--)
            {
                F_CloseAlert(alerts[i]);
            }
            m_AlertDic.Clear();
            m_AlertOrder.Clear();
        }

        /// <summary>
        /// Not enough diamonds: the recharge reminder; pCallBack gets the answer.
        /// </summary>
        public void F_ShowBuyGoldPanel(Action<EM_AlertType, object[]> pCallBack = null, bool isAsync = false)
        {
            F_ShowAlert(EM_AlertType.SystemPayAlert, null, null, pCallBack, isAsync, false);
        }

        #endregion

        #region 提示

        private string GetTipsPath(EM_TipsType pType)
        {
            return PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Tips/" + pType);
        }

        /// <summary>
        /// Shows a tip of a type with its parameters (F_InitTipsInfo). One object per type:
        /// Notice and CheckLive tips queue the new text into the open one, Replace tips refill it.
        /// ShowNew tips get a new one beside the open ones (each closes itself); the type keeps the latest.
        /// </summary>
        public void F_ShowTips(EM_TipsType pTipsType, params object[] pPar)
        {
            F_ShowTips(pTipsType, pPar, true, false);
        }

        public void F_ShowTips(EM_TipsType pTipsType, object[] pPar, bool isAsync, bool usePool = false)
        {
            BaseTips tips;
            if (m_TipsDic.TryGetValue(pTipsType, out tips) && tips != null && tips.F_GetShowTipsType() != EM_NewTipsShowType.ShowNew)
            {
                tips.gameObject.SetActive(true);
                tips.F_InitTipsInfo(pPar);
                return;
            }
            List<object[]> waiting;
            if (m_LoadingTips.TryGetValue(pTipsType, out waiting))
            {
                waiting.Add(pPar);
                return;
            }
            if (V_WinList == null)
            {
                Debuger.LogError("UIManager has no UI root, cannot show tips " + pTipsType);
                return;
            }
            waiting = new List<object[]>();
            waiting.Add(pPar);
            m_LoadingTips.Add(pTipsType, waiting);
            AssetManager.GetInstance().F_GetAssetAndCheckPool(GetTipsPath(pTipsType), delegate (UnityEngine.Object obj)
            {
                List<object[]> pars = m_LoadingTips.ContainsKey(pTipsType) ? m_LoadingTips[pTipsType] : new List<object[]>();
                m_LoadingTips.Remove(pTipsType);
                GameObject go = obj as GameObject;
                if (go == null)
                {
                    return;
                }
                BaseTips newTips = go.GetComponent<BaseTips>();
                if (newTips == null || m_TipsRoot == null)
                {
                    Debuger.LogError(pTipsType + "提示没有继承自BaseTips");
                    UnityEngine.Object.Destroy(go);
                    return;
                }
                PlaceUnder(go, m_TipsRoot);
                newTips.V_PrefabPath = GetTipsPath(pTipsType);
                newTips.V_PanelDepth = OrderDepth(go, TIPS_BASE_DEPTH + (int)pTipsType * 4);
                m_TipsDic[pTipsType] = newTips;
                for (int i = 0; i < pars.Count; i++)
                {
                    newTips.F_InitTipsInfo(pars[i]);
                }
            }, isAsync);
        }

        /// <summary>
        /// Shows the text of a system message (q_system_message of CSystemmessage) as a tip.
        /// </summary>
        public void F_ShowSystemMsgTips(int pMsgId)
        {
            string text = DBMgr.GetInstance().V_SystemmessageConfigDB.Get(pMsgId);
            if (!string.IsNullOrEmpty(text))
            {
                F_ShowTips(EM_TipsType.SystemTips, new object[] { text }, false, true);
            }
        }

        public void F_ShowSystemTips(int pMsgId, params object[] pArgs)
        {
            string text = DBMgr.GetInstance().V_SystemmessageConfigDB.Get(pMsgId, pArgs);
            if (!string.IsNullOrEmpty(text))
            {
                F_ShowTips(EM_TipsType.SystemTips, new object[] { text }, false, true);
            }
        }

        public void F_ShowSystemMessageEx(int pMsgId)
        {
            F_ShowSystemMsgTips(pMsgId);
        }

        public BaseTips F_GetTipsByType(EM_TipsType pTipsType)
        {
            BaseTips tips;
            return m_TipsDic.TryGetValue(pTipsType, out tips) && tips != null ? tips : null;
        }

        public void F_CloseTips(EM_TipsType pTipsType)
        {
            BaseTips tips;
            if (m_TipsDic.TryGetValue(pTipsType, out tips))
            {
                m_TipsDic.Remove(pTipsType);
                if (tips != null)
                {
                    UnityEngine.Object.Destroy(tips.gameObject);
                }
            }
            m_LoadingTips.Remove(pTipsType);
        }

        /// <summary>
        /// Closes every open tip, the ShowNew tips beside the latest of their type too (the type keeps only that one).
        /// </summary>
        public void F_CloseAllTips()
        {
            List<EM_TipsType> keys = new List<EM_TipsType>(m_TipsDic.Keys);
            for (int i = 0; i < keys.Count; i++)
            {
                F_CloseTips(keys[i]);
            }
            m_LoadingTips.Clear();
            BaseTips[] open = m_TipsRoot != null ? m_TipsRoot.GetComponentsInChildren<BaseTips>(true) : new BaseTips[0];
            for (int i = 0; i < open.Length; i++)
            {
                UnityEngine.Object.Destroy(open[i].gameObject);
            }
        }

        /// <summary>
        /// Shows or hides the whole tips layer (plots hide it).
        /// </summary>
        public void F_SetAllTips(bool pShow)
        {
            if (m_TipsRoot != null)
            {
                m_TipsRoot.gameObject.SetActive(pShow);
            }
        }

        #endregion

        #region 飘窗

        private string GetFloatPath(EM_FloatGroupType pType)
        {
            return PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Float/" + pType);
        }

        /// <summary>
        /// Shows a floating panel (new skill, new equip, ...); an open one of the type is refilled.
        /// </summary>
        public void F_ShowFloatingPanel(EM_FloatGroupType pType, object[] pPar, bool isAsync)
        {
            BaseFloatingPanel panel;
            if (m_FloatDic.TryGetValue(pType, out panel) && panel != null)
            {
                panel.F_InitFloatingInfo(pPar);
                return;
            }
            if (m_LoadingFloatList.Contains(pType) || V_WinList == null)
            {
                return;
            }
            m_LoadingFloatList.Add(pType);
            AssetManager.GetInstance().F_GetAssetAndCheckPool(GetFloatPath(pType), delegate (UnityEngine.Object obj)
            {
                m_LoadingFloatList.Remove(pType);
                GameObject go = obj as GameObject;
                if (go == null)
                {
                    return;
                }
                BaseFloatingPanel newPanel = go.GetComponent<BaseFloatingPanel>();
                if (newPanel == null || m_FloatRoot == null)
                {
                    Debuger.LogError(pType + "飘窗没有继承自BaseFloatingPanel");
                    UnityEngine.Object.Destroy(go);
                    return;
                }
                PlaceUnder(go, m_FloatRoot);
                OrderDepth(go, FLOAT_BASE_DEPTH + (int)pType * 4);
                m_FloatDic[pType] = newPanel;
                newPanel.F_InitFloatingInfo(pPar);
            }, isAsync);
        }

        /// <summary>
        /// Forgets the floating panel of a type and destroys it if it is still there (a panel
        /// calls this from its own OnDestroy).
        /// </summary>
        public void F_CloseFloatingPanel(EM_FloatGroupType pType)
        {
            BaseFloatingPanel panel;
            if (m_FloatDic.TryGetValue(pType, out panel))
            {
                m_FloatDic.Remove(pType);
                if (panel != null)
                {
                    UnityEngine.Object.Destroy(panel.gameObject);
                }
            }
        }

        public void F_SetAllFloat(bool pShow)
        {
            if (m_FloatRoot != null)
            {
                m_FloatRoot.gameObject.SetActive(pShow);
            }
        }

        #endregion
    }
}
