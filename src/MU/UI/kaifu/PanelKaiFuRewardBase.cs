/*
 * Shared base for the kaifu reward pages. It requests the activity's info when enabled, listens
 * for KaiFuInfoChange on the activity model, keeps the latest info and drives a once-per-second
 * countdown label. Subclasses supply ACTIVITY_ID and extend RefreshData. OnRefreshState reads the
 * cached info for that id and hands it to RefreshData, which stores it in m_Data for the
 * RefreshLastTime timer. Once the end time passes, the countdown stops, the ended text appears and
 * the look-rank button is hidden. InitWayItems and CreateGetItemView build the way item views that
 * subclasses ask for.
 */
using Core.Panel;
using MU.Data.Net;
using MU.Common;
using MU.Define;
using MU.Scence.Battle;
using UnityEngine;
using Log = global::Debuger;

namespace MU.UI.kaifu
{
    public class PanelKaiFuRewardBase : BaseTabPanel
    {
        [SerializeField] private UIGrid m_WayGrid;
        [SerializeField] private GameObject m_WayGetItemPrefab;
        [SerializeField] private UILabel m_TimeLabel;
        [SerializeField] private GameObject m_GoLookRankBtn;

        private int m_LastTime;
        /// <summary>
        /// Latest info given to RefreshData. RefreshLastTime recomputes the label from it each
        /// second.
        /// </summary>
        private ResActivityAwardPanelMessage m_Data;

        protected virtual int ACTIVITY_ID
        {
            // The base id is 0; each subclass looks its own id up from the activity model by
            // function type.
            get { return 0; }
        }

        protected virtual void Start()
        {
            this.Init(ActivityMgr.GetInstance().V_Model);
            // Routes KaiFuInfoChange events on the activity model to OnRefreshState.
            this.BindModel(EM_ActivityEvent.KaiFuInfoChange, this.OnRefreshState);
        }

        protected override void OnDestroy()
        {
            // Stops the repeating countdown started in RefreshData.
            this.CancelInvoke("RefreshLastTime");
            base.OnDestroy();
        }

        protected virtual void OnEnable()
        {
            // Runs on each enable, so reopening a page requests its info again.
            ActivityMgr.GetInstance().V_NetLogic.F_ReqActivityInfo(ACTIVITY_ID, 16);
        }

        protected void InitWayItems(string txt)
        {
            if (!string.IsNullOrEmpty(txt))
            {
                // Entries are semicolon separated. Unlike the item lists, empty entries are not
                // skipped, and each entry gets a view.
                string[] ways = txt.Split(';');
                for (int i = 0; i < ways.Length; i++)
                {
                    this.CreateGetItemView(ways[i]);
                }
                this.m_WayGrid.Reposition();
            }
        }


        protected void CreateGetItemView(string txt)
        {
            // Parents a copy of the prefab under the way grid at unit scale. InitWayItems
            // repositions the grid after all copies are added.
            GameObject go = GameObject.Instantiate(m_WayGetItemPrefab);
            if (null != go)
            {
                go.SetActive(true);
                go.transform.parent = m_WayGrid.transform;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                WayGetItemView view = go.GetComponent<WayGetItemView>();
                if (null != view)
                {
                    view.F_Refresh(txt);
                }
            }
        }

        protected virtual void RefreshData(ResActivityAwardPanelMessage data)
        {
            m_Data = data;
            if (data != null)
            {
                this.SetTimeTxt(data.startTimestamp, data.endTimestamp);
                // The countdown starts only while the activity has not ended; SetTimeTxt cancels
                // it once the end time is reached.
                if (BattleMgr.V_ServerTime < data.endTimestamp)
                {
                    this.InvokeRepeating("RefreshLastTime", 0, 1f);
                }
            }
        }

        private void ShowLookRankBtn(bool show)
        {
            if (null != m_GoLookRankBtn)
            {
                m_GoLookRankBtn.SetActive(show);
            }
        }


        private void SetTimeTxt(int startTime, int endTime)
        {
            string tip = string.Empty;
            // Remaining time is the end time minus server time. With endTime 1000 and server time
            // 940, 60 is passed to Util.RoudTiemTextForSecs; at 1000 or later the ended text is
            // shown instead.
            int time = endTime - BattleMgr.V_ServerTime;
            if (time <= 0)
            {
                this.CancelInvoke("RefreshLastTime");
                tip = Localization.Get("kaifu_HasEnd");
                this.ShowLookRankBtn(false);
            }
            else
            {
                tip += Util.RoudTiemTextForSecs(time);
            }
            m_TimeLabel.text = tip;
        }

        private void RefreshLastTime()
        {
            if (m_Data != null)
            {
                this.SetTimeTxt(m_Data.startTimestamp, m_Data.endTimestamp);
            }
        }

        protected virtual void OnRefreshState(params object[] args)
        {
            // Ignores the event if no info is cached for this id yet.
            ResActivityAwardPanelMessage info = ActivityMgr.GetInstance().V_Model.F_GetKaiFuInfo(ACTIVITY_ID);
            if (info == null)
            {
                return;
            }
            this.RefreshData(info);
        }
    }
}
