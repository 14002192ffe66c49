/*
 * Shows the number of pending friend requests as a main-UI queue tip. Proposal and relation-added
 * events from the relation model both rerun F_Refresh, which clears the tip once the apply list is
 * empty. Clicking only opens the apply window and leaves clearing to those events.
 */
namespace MU.UI
{
    using MU.Common;
    using MU.Data.Net;
    using MU.Define;
    using MU.Relation;
    using MU.Scence;
    using MU.Scence.Battle;
    using MU.UI.Puppet;
    using Core.MVC;
    using static Core.MVC.Notifier;
    using Core.Panel;
    using UnityEngine;

    public class RelationMessageTip : Core.MVC.View
    {
        [UnityEngine.SerializeField]
        private UILabel m_NumLabel;

        void Start()
        {
            Init(MU.Relation.RelationMgr.GetInstance().v_model);
            BindModel(EM_RelationModelMsg.ResFriendProposalMessage, ResFriendRefresh);
            BindModel(EM_RelationModelMsg.ResRelationAddedMessage, ResFriendRefresh);
            // The tip starts when the queue first shows it, after the request that brought it was raised.
            F_Refresh();
        }

        void ResFriendRefresh(params object[] args)
        {
            F_Refresh();
        }

        public void F_Refresh()
        {
            // The count is read from V_Applylist on every call, so the label matches the model
            // after any event.
            int l_count = RelationMgr.GetInstance().v_model.V_Applylist.Count;
            m_NumLabel.text = l_count.ToString();
            if (l_count == 0)
            {
                ClearTip();
            }
        }

        private void ClearTip()
        {
            MainUIView mainUI = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MainUIView;
            // Clears only the RelationApplyMsg entry, and only when the main UI and its queue tip
            // exist.
            if (mainUI != null && mainUI.V_QueueTip != null)
            {
                mainUI.V_QueueTip.F_ClearTip(EM_QueueTip.RelationApplyMsg);
            }
        }

        private void OnClick()
        {
            Core.Panel.UIManager.GetInstance().F_ShowWin(EM_WinType.WinRelationApply, true, null, true, false, false);
        }
    }
}
