/*
 * Displays the weekly activity calendar with a marker on today's weekday. Start first creates one
 * row per calendar config, alternating between two row templates, and repositions the grid once.
 * It then derives today's weekday from the server time and slides the marker to that column.
 */
using System;
using Core.Panel;
using MU.Data.Config;
using MU.Define;
using MU.Scence.Battle;
using MU.Manager;
using UnityEngine;

namespace MU.UI.activity
{
    public class WinActivityDate : BaseWindow
    {
        [SerializeField]
        private UIGrid m_Grid;
        [SerializeField]
        private GameObject m_RowItem_1;
        [SerializeField]
        private GameObject m_RowItem_2;
        [SerializeField]
        private Transform m_SelectTrans;

        [SerializeField]
        private float m_StepW = 92;

        public WinActivityDate() { }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinActivityDate;
        }

        protected override void Start()
        {
            base.Start();

            InitAllDates();
            InitNowDayMark();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }

        private void InitNowDayMark()
        {
            DateTime startTime = DateTime.MinValue;
            // The Unix epoch is moved to local time and the server seconds added, so the weekday
            // follows the device's time zone.
            DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            startTime = dtStart.AddSeconds(BattleMgr.V_ServerTime);

            int idx = (int)startTime.DayOfWeek;
            // DayOfWeek gives Sunday as 0; mapping it to 7 makes Monday 1 through Sunday 7, so
            // Wednesday gives x = 2 * 92 = 184 and Sunday x = 552 with the default step.
            if (0 == idx)
                idx = 7;
            Vector3 pos = m_SelectTrans.localPosition;
            pos.x = (idx - 1) * m_StepW;
            m_SelectTrans.localPosition = pos;
        }

        private void InitAllDates()
        {
            var cfgList = DBMgr.GetInstance().V_ActivityConfigDB.F_GetAllActivityDates();
            if (null != cfgList)
            {
                for (var i = 0; i < cfgList.Count; ++i)
                {
                    CrateRowDateItem(i, cfgList[i]);
                }
                // The grid is laid out once after all rows exist instead of once per row.
                m_Grid.Reposition();
            }
        }

        private void CrateRowDateItem(int idx, CActiveCalendar cfg)
        {
            // Even indices use the first template and odd ones the second, giving alternating row
            // styles.
            var item = (idx % 2 == 0) ? m_RowItem_1 : m_RowItem_2;
            var rowObj = GameObject.Instantiate(item);
            if (null != rowObj)
            {
                rowObj.SetActive(true);
                rowObj.transform.parent = m_Grid.transform;
                rowObj.transform.localScale = Vector3.one;
                // Position is reset to zero because the grid places the row on Reposition.
                rowObj.transform.localPosition = Vector3.zero;
                var rowScript = rowObj.GetComponent<ActivityDateRowItem>();
                if (null != rowScript)
                {
                    rowScript.F_Refresh(cfg);
                }
            }
        }
    }
}
