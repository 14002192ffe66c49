/*
 * Shows the count of received entrust requests as a main-UI queue tip and removes that tip when
 * the count is zero. Clicking opens the entrust apply window, initialises its list, then clears
 * the tip.
 */
namespace MU.UI
{
    using MU.Common;
    using MU.Data.Net;
    using MU.Define;
    using MU.Scence;
    using MU.Scence.Battle;
    using MU.UI.Puppet;
    using Core.MVC;
    using static Core.MVC.Notifier;
    using Core.Panel;
    using UnityEngine;

    public class EntrustApplyMessageTip : Core.MVC.View
    {
        [UnityEngine.SerializeField]
        private UILabel m_NumLabel;


        void Start()
        {
            F_Refresh();
        }

        public void F_Refresh()
        {
            // Reads the count from the puppet model on each call; a zero count still writes "0"
            // before the tip is cleared.
            int l_count = PuppetMgr.GetInstance().V_Model.V_ReceiveEntrustList.Count;
            m_NumLabel.text = l_count.ToString();
            if (l_count == 0)
            {
                ClearTip();
            }
        }

        private void ClearTip()
        {
            MainUIView mainUI = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MainUIView;
            // Does nothing when the main UI window or its queue tip is absent.
            if (mainUI != null && mainUI.V_QueueTip != null)
            {
                mainUI.V_QueueTip.F_ClearTip(EM_QueueTip.EntrustApplyMsg);
            }
        }

        private void OnClick()
        {
            Core.Panel.UIManager.GetInstance().F_ShowWin(EM_WinType.WinPuppetEntrustApply, true, (view) => {
                var win = view as WinPuppetEntrustApply;
                if (win != null)
                {
                    win.InitApplyList(true);
                }
            }, true, false, false);
            ClearTip();
        }
    }
}
