/*
 * Shows progress of the late resource download and lets the player stop or resume it. Start writes
 * the total size and has UpdateProgress polled every 0.05 seconds through InvokeRepeating, and
 * OnDestroy cancels that poll. Each poll reads the current loader from GameResDownLoadMgr and
 * redraws the slider and labels only when the loader's progress value changes. F_OnContinueDown
 * starts a download only when late resources are not yet downloaded and no loader is active,
 * checking the network type and VersionManager.V_LoadAB3G first and otherwise opening DownNetTip.
 */
using System;
using Core.Panel;
using MU.Base.ResVersion;
using MU.Common;
using MU.Define;
using MU.Scence.GameResDownLoad;
using MU.Scence.GameResDownLoad.Model;
using MU.Tool;
using UnityEngine;
using Object = UnityEngine.Object;

namespace MU.UI
{
    public class DownResTip : BaseWindow
    {
        /// <summary>
        /// Progress is handled as a percentage, so the slider receives progress / 100.
        /// </summary>
        private const int MaxPro = 100;
        [SerializeField]
        private UISlider m_Slider;
        [SerializeField]
        private UILabel m_Tip;
        [SerializeField]
        private UILabel m_ProLab;
        [SerializeField]
        private UILabel m_TotalSizeLab;

        /// <summary>
        /// Size text cached in Start and reused as the right half of the downloaded/total label.
        /// </summary>
        private string m_TotalSize;

        /// <summary>
        /// Starts at -1 so the first poll differs from any real progress value and always redraws.
        /// </summary>
        private int lastPro = -1;

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.DownResTip;
        }

        protected override void Start()
        {
            base.Start();
            long result = GameResDownLoadMgr.GetInstance().V_DownLoadModel.F_GetLateDownResTotalSize();
            m_TotalSize = FileUtil.CountSize(result);
            m_TotalSizeLab.text = string.Format(Localization.Get("design_down_desc7"), m_TotalSize);
            // The method is looked up by name, so renaming UpdateProgress silently stops both this
            // polling and the cancel in OnDestroy.
            InvokeRepeating("UpdateProgress", 0f, 0.05f);
        }

        public void F_Init(float pPro)
        {
            m_Slider.value = pPro;
            // pPro is a fraction; for 0.375 the slider gets 0.375 and the text shows
            // FloorToInt(37.5) = 37.
            m_Tip.text = string.Format(Localization.Get("design_down_desc8"), Mathf.FloorToInt(pPro * 100));
        }

        public void F_UpdateTip()
        {
            string tips = GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_Tips;
            if (m_Tip != null && !string.IsNullOrEmpty(tips))
            {
                CoroutineBaseLoader loader = GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_CurLoader;
                if (loader != null)
                {
                    // V_Tips is a format template whose {0} receives the loader's progress;
                    // without a loader it is shown as plain text and the size label is cleared.
                    m_Tip.text = string.Format(tips, loader.GetProgress());
                    string size = FileUtil.CountSize(HttpManager.m_DownedSize);
                    m_ProLab.text = String.Format("{0}/{1}",size,m_TotalSize);
                }
                else
                {
                    m_Tip.text = tips;
                    m_ProLab.text = string.Empty;
                }
            }
        }

        private void UpdateProgress()
        {
            // While the manager reports a stop, the display keeps its last values.
            if (GameResDownLoadMgr.GetInstance().m_IsStop)
            {
                return;
            }
            CoroutineBaseLoader loader = GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_CurLoader;
            if (loader != null && loader.V_CountProgress)
            {
                // Redrawing only on change keeps the 0.05-second poll from rebuilding strings
                // every tick; for progress 37 the slider becomes 0.37.
                if (lastPro != loader.GetProgress())
                {
                    lastPro = loader.GetProgress();
                    m_Slider.value = lastPro / 100f;
                    string tips = GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_Tips;
                    if (m_Tip != null && !string.IsNullOrEmpty(tips))
                    {
                        m_Tip.text = string.Format(tips, loader.GetProgress());
                    }
                    if (m_ProLab != null)
                    {
                        string size = FileUtil.CountSize(HttpManager.m_DownedSize);
                        m_ProLab.text = String.Format("{0}/{1}", size, m_TotalSize);
                    }
                }

            }
            else if (loader != null && loader.GetProgress () != MaxPro)
            {
                m_Slider.value = 1;
            }
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        public override void F_OnCloseToDo()
        {
            base.F_OnCloseToDo();
        }

        protected override void OnDestroy()
        {
            if (IsInvoking("UpdateProgress"))
            {
                CancelInvoke("UpdateProgress");
            }
            base.OnDestroy();
        }

        public void F_OnStopDown()
        {
            // Passes true, where every resume path in this class passes false.
            GameResDownLoadMgr.GetInstance().F_DownLateRes(true);
        }

        public void F_OnContinueDown()
        {
            // Downloads already finished or a loader already running: the window only closes,
            // since nothing needs starting.
            if (GameResDownLoadModel.F_IsDownedLateRes())
            {
                F_OnCloseToDo();
                return;
            }
            CoroutineBaseLoader loader = GameResDownLoadMgr.GetInstance().V_DownLoadModel.V_CurLoader;
            if (loader != null)//正在下载
            {
                F_OnCloseToDo();
                return;
            }

            //检查网络状态
            EM_NetType netType =PhoneHelper.GetInstance().F_GetCurNetType();
            if (netType == EM_NetType.WIFI)//WIFI直接下载
            {
                GameResDownLoadMgr.GetInstance().F_DownLateRes(false);
                F_OnCloseToDo();
            }
            else 
            {
                // On the allowed non-WIFI path the download starts but, unlike the WIFI branch,
                // this window stays open.
                if (VersionManager.V_LoadAB3G)//允许用3G加载
                {
                    GameResDownLoadMgr.GetInstance().F_DownLateRes(false);
                }
                else//提示用户wifi下载或是退出游戏
                {
                    UIManager.GetInstance().F_ShowWin(EM_WinType.DownNetTip);
                }
            }
        }
    }
}
