/*
 * Shows the merged-server double-experience tab for activity 10022: a description taken from
 * config and the activity's date range from the server. Start binds RefreshList to the model's
 * KaiFuInfoChange event and fills the description once. OnEnable requests details, and each change
 * notification rewrites the time label.
 */
using static Core.MVC.Notifier;
using Core.Panel;
using MU.Common;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI.activity
{
    /// <summary>
    /// 合服双倍经验.
    /// </summary>
    public class PanelMergeDoubleExp : BaseTabPanel
    {
        private const int ACTIVITYID = 10022;

        [SerializeField]
        private UILabel m_DescLab;

        [SerializeField]
        private UILabel m_TimeLab;

        void Start()
        {
            Init(ActivityMgr.GetInstance().V_Model);
            BindModel(EM_ActivityEvent.KaiFuInfoChange, RefreshList);

            CActivities activity = DBMgr.GetInstance().V_ActivityOpenConfigDB.F_GetActivityOpenInfo(ACTIVITYID);
            // The config text holds line breaks as a backslash followed by n; these are turned
            // into real newlines for the label.
            m_DescLab.text = activity.q_items_show.Replace("\\n", "\n");
        }

        protected virtual void OnEnable()
        {
            ActivityMgr.GetInstance().V_NetLogic.F_ReqActivityInfo(ACTIVITYID, (byte)PRIZE_STATE.ReqDetail);
        }

        void RefreshList(params object[] args)
        {
            ResActivityAwardPanelMessage res = ActivityMgr.GetInstance().V_Model.F_GetKaiFuInfo(ACTIVITYID);
            // Until the server has replied there is no info, and the time label is left as it is.
            if (res != null)
            {
                // The start shows year, month and day, while the end shows only month and day.
                m_TimeLab.text = string.Format("{0}-{1}", Util.GetYearMonthDay(res.startTimestamp), Util.GetMonthDay(res.endTimestamp));
            }
        }

		protected override void OnDestroy()
		{
			base.OnDestroy();
		}
    }
}
