using System;
using Core.Panel;
using MU.Define;
using MU.UI;
using UnityEngine;

namespace MU.Scence.GameResDownLoad
{
    /// <summary>
    /// 资源下载界面: opened by LoadResDownloadView at start-up; starts the version check and the
    /// downloads (GameResDownLoadMgr.F_Start), and shows their progress, the model's tips, the
    /// version and the download alerts.
    /// </summary>
    public class WinResDownLoadView : BaseWindow
    {
        [SerializeField]
        private UISlider m_ProgressBar;
        [SerializeField]
        private UILabel m_TxtProgress;
        [SerializeField]
        private UILabel m_TxtTips;
        [SerializeField]
        private UILabel m_TxtVersion;

        private int m_Progress;

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.ResDownLoadView;
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        /// <summary>
        /// 开始检查版本并下载资源
        /// </summary>
        public void F_ResLoadStart()
        {
            F_SetProgress(0);
            SetVerTips();
            GameResDownLoadMgr.GetInstance().F_Start();
        }

        /// <summary>
        /// 进度 0-100
        /// </summary>
        public void F_SetProgress(int pProgress)
        {
            m_Progress = Mathf.Clamp(pProgress, 0, 100);
            if (m_ProgressBar != null)
            {
                m_ProgressBar.value = m_Progress / 100f;
            }
            if (m_TxtProgress != null)
            {
                m_TxtProgress.text = m_Progress + "%";
            }
        }

        /// <summary>
        /// 显示模型里的提示
        /// </summary>
        public void F_UpdateTips()
        {
            if (m_TxtTips != null)
            {
                m_TxtTips.text = GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_Tips ?? string.Empty;
            }
        }

        /// <summary>
        /// 显示版本号与提示
        /// </summary>
        public void SetVerTips()
        {
            if (m_TxtVersion != null)
            {
                m_TxtVersion.text = GameResDownLoadMgr.GetInstance().V_DownLoadModel.GetVersionString();
            }
            F_UpdateTips();
        }

        /// <summary>
        /// The download step's alert; the alert's answer (object[] { bool confirm }) goes to pCallback.
        /// Empty confirm/cancel texts keep the alert's own.
        /// </summary>
        public void F_ShowAlert(Action<object[]> pCallback, string msg, string conform = null, string cancel = null, EM_AlertType pAlert = EM_AlertType.SystemTwoAlert)
        {
            UIManager.GetInstance().F_ShowAlert(pAlert, null, delegate (BaseAlert view)
            {
                if (view is SystemTwoAlert)
                {
                    (view as SystemTwoAlert).F_Refresh(msg, string.Empty, conform ?? string.Empty, cancel ?? string.Empty, 0);
                }
                else if (view is SystemOneAlert)
                {
                    (view as SystemOneAlert).F_Refresh(msg, string.Empty);
                }
            }, delegate (EM_AlertType type, object[] result)
            {
                if (pCallback != null)
                {
                    pCallback(result);
                }
            }, false, false);
        }
    }
}
