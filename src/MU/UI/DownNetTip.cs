/*
 * Asks whether to keep downloading late resources when not on WIFI: Start fills the label with
 * their total size, waiting only closes, and continuing starts the download before closing.
 */
using Core.Panel;
using MU.Common;
using MU.Define;
using MU.Scence.GameResDownLoad;
using UnityEngine;

namespace MU.UI
{
    public class DownNetTip : BaseWindow
    {
        [SerializeField]
        private UILabel m_Desc;
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.DownNetTip;
        }

        protected override void Start()
        {
            base.Start();

            long result = GameResDownLoadMgr.GetInstance().V_DownLoadModel.F_GetLateDownResTotalSize();
            // The localized string is a format template whose {0} receives the size text from
            // FileUtil.CountSize.
            m_Desc.text = string.Format(Localization.Get("design_down_desc3"), FileUtil.CountSize(result));
        }

        public override bool F_CheckCanOpen()
        {

            return true;
        }

        public override void F_OnCloseToDo()
        {
            base.F_OnCloseToDo();
        }

        public void F_OnWaitDown()
        {
            F_OnCloseToDo();
        }

        public void F_OnContinueDown()
        {
            // Passes false, the same flag DownResTip uses when it starts the download.
            GameResDownLoadMgr.GetInstance().F_DownLateRes(false);
            F_OnCloseToDo();
        }
    }
}
