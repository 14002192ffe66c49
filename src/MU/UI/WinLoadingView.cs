using System.Collections;
using Core.Asset;
using Core.Panel;
using MU.Define;
using MU.Manager;
using MU.Scence.GameLoading;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace MU.UI
{
    /// <summary>
    /// 加载界面 (EM_WinType.LoadingView, Loading/WinLoading): opened by SceneMgr.F_EnterOtherFightMap.
    /// F_StartToLoad closes the other open windows, loads the scene SceneMgr wants (V_WantScenceName), shows the progress, then
    /// reports the loaded map to the server (LoadingNetLogic.F_LoadingMapSuccess), opens the main
    /// UI and closes itself.
    /// </summary>
    public class WinLoadingView : BaseWindow
    {
        [SerializeField]
        private UISlider m_ProgressBar;
        [SerializeField]
        private UILabel m_TxtProgress;
        [SerializeField]
        private UILabel m_TxtTips;

        /// <summary>
        /// 第一次进入地图后为false，之后的加载为切换地图
        /// </summary>
        private static bool m_IsFirstEnter = true;

        private bool m_IsLoading;

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.LoadingView;
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        /// <summary>
        /// 开始加载；pLoadScene 为 true 时加载 SceneMgr 想进入的场景
        /// </summary>
        public void F_StartToLoad(bool pLoadScene)
        {
            if (m_IsLoading)
            {
                return;
            }
            m_IsLoading = true;
            // The loading screen replaces what was open (the role window, the download window).
            UIManager.GetInstance().F_CloseOpenWin(EM_WinType.LoadingView, EM_WinType.MainUIView);
            F_SetProgress(0);
            if (m_TxtTips != null)
            {
                m_TxtTips.text = Localization.Get("loading_tips");
            }
            string sceneName = SceneMgr.GetInstance().V_WantScenceName;
            if (!pLoadScene || string.IsNullOrEmpty(sceneName))
            {
                StartCoroutine(LoadFinish());
                return;
            }
            AssetManager.GetInstance().F_LoadScene(sceneName, delegate (bool success)
            {
                F_SetProgress(50);
                if (success)
                {
                    SceneManager.LoadScene(sceneName);
                }
                else
                {
                    Debuger.LogError("场景资源不存在：" + sceneName);
                }
                StartCoroutine(LoadFinish());
            });
        }

        /// <summary>
        /// The scene change lands on the next frame; the map is reported after it.
        /// </summary>
        private IEnumerator LoadFinish()
        {
            yield return null;
            yield return new WaitForEndOfFrame();
            F_SetProgress(100);
            SceneMgr.GetInstance().OnLoadEnd();
            EM_LoadMapType type = m_IsFirstEnter ? EM_LoadMapType.Normal : EM_LoadMapType.ChangeMap;
            m_IsFirstEnter = false;
            GameLoadingMgr.GetInstance().V_NetLogic.F_LoadingMapSuccess(type);
            m_IsLoading = false;
            if (UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) == null)
            {
                UIManager.GetInstance().F_ShowWin(EM_WinType.MainUIView, false);
            }
            UIManager.GetInstance().F_CloseWin(EM_WinType.LoadingView);
        }

        public void F_SetProgress(int pProgress)
        {
            if (m_ProgressBar != null)
            {
                m_ProgressBar.value = pProgress / 100f;
            }
            if (m_TxtProgress != null)
            {
                m_TxtProgress.text = pProgress + "%";
            }
        }
    }
}
