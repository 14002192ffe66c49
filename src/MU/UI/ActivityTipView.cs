/*
 * Shows or hides a tip marker to match the activity model's show-tip flag, updating it whenever an
 * IsShowTip event arrives.
 */
using Core.MVC;
using MU.Define;
using MU.Scence.Battle;
using UnityEngine;

namespace MU.UI
{
    public class ActivityTipView : View
    {
        [SerializeField]
        private GameObject m_TipMark = null;

        private void Start()
        {
            this.Init(ActivityMgr.GetInstance().V_Model);
            this.BindModel(EM_ActivityEvent.IsShowTip, OnShowTip);

            // Syncs the marker with the current flag at start instead of waiting for an event.
            this.OnShowTip();
        }

        private void OnShowTip(params object[] args)
        {
            m_TipMark.SetActive(ActivityMgr.GetInstance().V_Model.V_IsShowTip);
        }
    }
}
