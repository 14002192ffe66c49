/*
 * Tab panel that lists the exchange offers of the gift activity and counts down its remaining
 * time. On start it subscribes to item changes and the model event, requests activity info and
 * wires the scroll list. Each refresh rebuilds the offer list from the activity id, redraws the
 * rows through OnInitItem and scrolls to the first offer that can be exchanged. NextTime finds the
 * next daily time point from a config string and the server clock, and a repeating timer keeps the
 * countdown label current. OnDestroy removes the item handler and the timer.
 */
using System;
using MU.Common;
using MU.Data.Config;
using MU.UI.Base;
using UnityEngine;
using System.Collections.Generic;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using Core.Panel;
using MU.Data.Net;

namespace MU.UI.activity
{
    public class PanelEragonAcitivityGiftExchange : BaseTabPanel
    {
        [SerializeField]
        UILabel m_title;

        [SerializeField]
        UILabel m_remainTime;

        [SerializeField]
        ScrollItemList m_scrollItemList;

        /// <summary>
        /// Offers of the current activity in list order; replaced on each refresh and read by index
        /// in OnInitItem.
        /// </summary>
        List<CDropActivity> l = new List<CDropActivity>();
        /// <summary>
        /// Id of the countdown timer; 0 means none is running.
        /// </summary>
        uint timeid;

        void Start()
        {       
            EventMgr.GetInstance().AddEventHandler(EM_EventType.ItemChanged.ToString(), OnFresh);

            Init(ActivityMgr.GetInstance().V_Model);

            BindModel(EM_ActivityEvent.EragonActivityGift, OnFresh);

            // The request is sent only when exchange data already exists, since its activity id is
            // needed.
            var msg = ActivityMgr.GetInstance().V_Model.EragonActivityGiftExchangeData;
            if (msg != null) {
                ActivityMgr.GetInstance().V_NetLogic.F_ReqActivityInfo(msg.activityId, 16);
            }

            m_scrollItemList.F_Init();
            m_scrollItemList.F_SetItemLoadCallBack(OnInitItem);

            OnFresh();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            EventMgr.GetInstance().RemoveEventHandler(EM_EventType.ItemChanged.ToString(), OnFresh);
            if (timeid != 0) {
                Core.Timer.TimerHeap.DelTimer(timeid);
                timeid = 0;
            }
        }

        void OnInitItem(GameObject go, int iIndex)
        {
            var d = ActivityMgr.GetInstance().V_Model.EragonActivityGiftExchangeData;
            // Rows past the end of the offer list, or with no exchange data, are left untouched.
            if (d == null || iIndex >= l.Count) {
                return;
            }

            var cfg = l[iIndex];
            // Server progress is matched by q_type; a null result is shown as zero uses.
            var data = d.exchange.Find(_d => _d.type == cfg.q_type);

            var comp = go.GetComponent<DropActivityItem>();
            comp.F_Refresh(cfg, data);
        }

        void OnFresh(params object[] pArgs)
        {
            var msg = ActivityMgr.GetInstance().V_Model.EragonActivityGiftExchangeData;
            // Labels are cleared first so they stay empty when there is no data.
            m_title.text = string.Empty;
            m_remainTime.text = string.Empty;
            if (msg == null)
                return;

            updateRemainTime(msg.remain);

            DateTime t;
            // The fourth underscore-separated field of global config 1042 is parsed as an int and
            // passed as the last title argument.
            int minute = int.Parse(DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1042).q_string_value.Split('_')[3]);
            if (NextTime(out t)) {
                // The title is set only when the next time point comes before the activity ends.
                m_title.text = Localization.Format("design_eragon_activity_gift_exchange1", t.Month, t.Day, t.Hour, t.Minute, minute);
            }

            l = DBMgr.GetInstance().V_CollectActivityDB.F_GetActivityInfoByActivityId(msg.activityId);

            CDropActivity firstCanExchangeActivity = null;
            // Scans from the start and keeps the first match, so the result is the lowest-index
            // offer that is under its limit and affordable; the list then scrolls to it.
            for (int i=0; i < l.Count; i++) {
                var cfg = l[i];
                var data = msg.exchange.Find(_d => _d.type == cfg.q_type);
                if (firstCanExchangeActivity != null)
                    continue;

                if (cfg.q_limited_personal > 0 && data != null && data.personLimit >= cfg.q_limited_personal)
                    continue;

                ItemDatas idsCost = UtilItem.ParseItemDatas(cfg.q_exchange, false, ';');
                if (!idsCost.IsEnough)
                    continue;

                firstCanExchangeActivity = cfg;
            }
            // Every row index is reset before the list update, so rows already on screen are
            // refreshed with the new counts.
            for (int i=0; i<l.Count; i++) {
                m_scrollItemList.F_ResetItem(i, true);
            }
            m_scrollItemList.F_UpdateItemList();

            if (firstCanExchangeActivity != null) {
                m_scrollItemList.F_NewChangeIndex(l.IndexOf(firstCanExchangeActivity));
            }
        }

        bool NextTime(out DateTime t)
        {
            // Global config 1041 holds underscore-separated hh:mm entries; an entry not in that
            // form is skipped.
            string[] ss = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1041).q_string_value.Split('_');
            var l = new List<DayTime>();
            foreach (var s in ss) {
                var arr = s.Split(':');
                var v = new DayTime();
                if (arr.Length != 2 || !int.TryParse(arr[0], out v.hh) || !int.TryParse(arr[1], out v.mm))
                    continue;

                l.Add(v);
            }

            // Sorted by minute of day, so the first later entry is the nearest one.
            l.Sort((a, b) => a.TotalMinute.CompareTo(b.TotalMinute));

            var date = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)).AddSeconds(BattleMgr.V_ServerTime);
            int curMinute = date.Hour * 60 + date.Minute;

            DayTime minDayTime = null;
            foreach (var time in l) {
                // Strictly later: at 12:00, an entry of 12:00 is passed over.
                if (curMinute < time.TotalMinute) {
                    minDayTime = time;
                    break;
                }
            }

            if (minDayTime == null) {
                // No entry is later today, so the earliest entry is used tomorrow: entries 10:00
                // and 20:00 at 21:30 give 10:00 the next day.
                t = date.Date.AddDays(1).AddMinutes(l[0].TotalMinute);
            }
            else {
                t = date.Date.AddMinutes(minDayTime.TotalMinute);
            }

            TimeSpan ts = t - date;
            // True only when the point comes before the remaining seconds run out: 30 minutes away
            // with remain 3600 gives true.
            return ts.TotalSeconds < ActivityMgr.GetInstance().V_Model.EragonActivityGiftExchangeData.remain;
        }

        private void updateRemainTime(long remainTime)
        {
            // Any running countdown is stopped first, so refreshes never leave two timers writing
            // the label.
            if (timeid != 0)
            {
                Core.Timer.TimerHeap.DelTimer(timeid);
                timeid = 0;
            }

            // Local copy captured by the timer closure and counted down; when remain is 0 or less,
            // no timer starts and the label stays empty.
            long remainTimeCounter = remainTime;
            if (remainTimeCounter > 0)
            {
                m_remainTime.text = string.Format(Localization.Get("design_eragon_activity_gift_exchange2"), Util.RoudTiemTextForSecs((int)remainTimeCounter));
                timeid = Core.Timer.TimerHeap.AddTimer(0, 1000, () =>
                {
                    // The closure removes its own timer once the count reaches zero; until then
                    // each call subtracts one second and redraws the label.
                    if (remainTimeCounter <= 0)
                    {
                        Core.Timer.TimerHeap.DelTimer(timeid);
                        timeid = 0;
                        return;
                    }

                    --remainTimeCounter;
                    m_remainTime.text = string.Format(Localization.Get("design_eragon_activity_gift_exchange2"), Util.RoudTiemTextForSecs((int)remainTimeCounter));
                }, 0);
            }
        }

        public class DayTime
        {
            public int hh;
            public int mm;
            /// <summary>
            /// Minute of day: 13:45 gives 825.
            /// </summary>
            public int TotalMinute
            {
                get
                {
                    return hh * 60 + mm;
                }
            }
        }
    }
}
