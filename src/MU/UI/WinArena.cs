/*
 * Arena panel showing the arena dungeon's details, the player's attempts, rank, score and wins,
 * the top-five list, the first-win and fifth-win award buttons, and reward icons. Awake calls
 * Timer once to request panel data, and Start repeats that request every five seconds. F_Refresh
 * takes a ResFightImagePanelMessage and rebuilds the view from it plus the activity and dungeon
 * configs, with the activity found through EventId from global config. F_ParseActivtyOpenTime and
 * parse turn the activity's open and end time strings into the time text. On destroy the polling
 * timer is removed and, if no attempts are left, both awards are requested.
 */
using System;
using System.Collections.Generic;
using Core;
using Core.Panel;
using Core.Timer;
using MU;
using MU.Common;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Entity;
using MU.Manager;
using MU.Property;
using MU.Scence.Battle;
using MU.Scence.Battle.EntityView;
using MU.Task;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI {
    public class WinArena : BaseWindow {

        [SerializeField] private UILabel m_LblEnterLevel;

        [SerializeField] private UILabel m_LblLeftTime;

        [SerializeField] private UILabel m_LblTimeDetail;

        [SerializeField] private UILabel m_LblTaskType;

        [SerializeField] private UILabel m_LblDungeonDetail;

        [SerializeField] private UILabel m_LblDungeonName;

        [SerializeField] private UIButton m_BtnEnter;
        [SerializeField] private UIButton m_BtnGetFirstAward;
        [SerializeField] private UIButton m_BtnGetFifthAward;

        [SerializeField]
        private GameObject m_goRanking;

        [SerializeField]
        private UILabel m_LblSelfRank;

        [SerializeField]
        private UILabel m_LblSelfName;

        [SerializeField]
        private UILabel m_LblSelfScore;

        [SerializeField]
        private UILabel m_LblSelfVictories;

        [SerializeField]
        private UILabel m_LblNotOpen;

        /// <summary>
        /// Read through BattleMgr on each access; used to pick out the player's own row in the top
        /// five.
        /// </summary>
        private User m_User { get { return BattleMgr.GetInstance().V_UserModel; } }
        private UserView m_UserView { get { return BattleMgr.GetInstance().V_AllViewMgr.V_UserView; } }

        
        /// <summary>
        /// Reward slots set in the inspector; F_Refresh only fills them when there are exactly
        /// three.
        /// </summary>
        [SerializeField]private List<GameObject> m_ListGo1 = new List<GameObject>();

        /// <summary>
        /// Ranking rows cloned from m_goRanking; they are destroyed and rebuilt on every F_Refresh.
        /// </summary>
        private List<GameObject> m_ListGo2 = new List<GameObject>();

        /// <summary>
        /// m_Color1 marks the player's own top-five row, and m_Color2 marks every other row.
        /// </summary>
        Color m_Color1 = new Color(0xE3 / (float)0xFF, 0x95 / (float)0xFF, 0x00);
        Color m_Color2 = new Color(0x9A / (float)0xFF, 0x90 / (float)0xFF, 0x6E / (float)0xFF);

        CDungeonBase m_Info;

        /// <summary>
        /// Cached EventId; 0 means not loaded yet, so a config value of 0 is looked up again on
        /// every access.
        /// </summary>
        private int m_Id;
        /// <summary>
        /// Attempts left from the last F_Refresh. A value of 0 or below disables the enter button
        /// and triggers the award requests in OnDestroy.
        /// </summary>
        private int time;
        /// <summary>
        /// Polling timer id, 0 until Start adds it.
        /// </summary>
        private uint timer;
        private int EventId {
            get {
                if (m_Id == 0)
                {
                    m_Id = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(200201).q_int_value;
                }
                return m_Id;
            }
        }

        protected override void Awake() {
            base.Awake();
            // Requests panel data at once, so the view does not wait five seconds for the first
            // poll.
            Timer();
        }

        protected override void Start() {
            base.Start();
            EventDelegate.Add(m_BtnEnter.onClick, enter);
            EventDelegate.Add(m_BtnGetFirstAward.onClick, getFirst);
            EventDelegate.Add(m_BtnGetFifthAward.onClick, getFifth);

            timer = TimerHeap.AddTimer(5000, 5000, Timer);
        }

        protected override void OnDestroy() {
            if (timer > 0)
            {
                TimerHeap.DelTimer(timer);
            }

            base.OnDestroy();
            // Uses the attempts count from the last refresh; if no F_Refresh ran, time is still 0
            // and the award requests are sent anyway.
            if (time <= 0)
            {
                getFirst();
                getFifth();
            }
        }

        public override bool F_CheckCanOpen() {
            ShowSecondLevelWindowEffect();

            return true;

        }

        public override EM_WinType F_GetWinType() {
            return EM_WinType.WinArena;
        }

        private void enter() {
            // Entry is only requested once F_Refresh has found the dungeon, but both windows close
            // either way.
            if (m_Info != null)
            {
                DungeonMgr.GetInstance().V_NetLogic.F_ReqEnterDungeon(m_Info.q_dungeonid, 0);
            }
            OnClickCloseBtn();
            UIManager.GetInstance().F_CloseWin(EM_WinType.WinActivity);
        }
        private void getFirst()
        { 
            BattleMgr.GetInstance().V_ArenaNetLogic.F_ReqArenaFirstAwardMessage();
        }
        private void getFifth()
        { 
            BattleMgr.GetInstance().V_ArenaNetLogic.F_ReqArenaFifthAwardMessage();
        }
        public void F_Refresh(ResFightImagePanelMessage pMsg)
        {
            // Nothing in the view changes when the activity or its dungeon config is missing.
            CActiveEvent lxActiveEvent = DBMgr.GetInstance().V_ActivityConfigDB.F_GetActivityEventInfo(EventId);
            if (lxActiveEvent != null) {
                CDungeonBase info = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(lxActiveEvent.q_dungeon_id);
                if (info != null) {
                    m_Info = info;
                    //数据刷新
                    m_LblDungeonName.text = info.q_name;
                    m_LblEnterLevel.text = info.q_level_min.ToString();
                    // The level is shown in red when the player is below the minimum level.
                    m_LblEnterLevel.color = BattleMgr.GetInstance().V_UserModel.V_Level < info.q_level_min ? Color.red : new Color(0.85f, 0.77f, 0.57f);
                    m_LblDungeonDetail.text = string.Format(Localization.Get("design_PanelDungeonNormal_ActivityDetail"), info.q_desc);
                    m_LblTaskType.text = Localization.Get(string.Format("Activity_Type_{0}",lxActiveEvent.q_type));
                    // The all-open check reads the dungeon's q_open_time, while the detailed text
                    // is built from the activity's open and end times.
                    m_LblTimeDetail.text = info.q_open_time.Equals("0") ? Localization.Get("design_Dungeon_TimeDetail_AllOpen") : F_ParseActivtyOpenTime(lxActiveEvent.q_open_time, lxActiveEvent.q_end_time);
                    m_LblNotOpen.gameObject.SetActive(!pMsg.open);
                    time = pMsg.leftTimes;
                    // A negative leftTimes hides the attempts row. Otherwise the row shows
                    // left/max, for example 2/5, in red when 0 are left.
                    if (time >= 0) {
                        m_LblLeftTime.transform.parent.gameObject.SetActive(true);
                        var maxAttempts = info.q_manual_num;
                        m_LblLeftTime.text = string.Format("{0}/{1}", time, maxAttempts);
                        m_LblLeftTime.color = time > 0 ? new Color32(0xff, 0xf7, 0xd8, 0xff) : new Color32(0xff, 0x00, 0x00, 0xff);
                    } else {
                        m_LblLeftTime.transform.parent.gameObject.SetActive(false);
                    }
                    refresh(pMsg.firstBlood, pMsg.fiveFight);
                    // Greys out the enter button and turns off its collider so it cannot be
                    // clicked. This relies on the first UISprite and first UILabel under the
                    // button, inactive ones included, being its background and caption.
                    if (time <= 0) {
                        m_BtnEnter.GetComponent<Collider>().enabled = false;
                        m_BtnEnter.GetComponentsInChildren<UISprite>(true)[0].spriteName = "tongyong_0001";
                        m_BtnEnter.GetComponentsInChildren<UILabel>(true)[0].color = new Color32(0x9E, 0x9E, 0x9E, 0xff);
                        m_BtnEnter.GetComponentsInChildren<UILabel>(true)[0].effectColor = new Color32(0x40, 0x19, 0x01, 255);
                    }
                    // A rank of 0 or below shows the out-of-rank text.
                    m_LblSelfRank.text = pMsg.rank > 0 ? pMsg.rank.ToString() : Localization.Get("design_Arena_OutRank");
                    m_LblSelfName.text = BattleMgr.GetInstance().V_UserModel.V_Name;
                    m_LblSelfScore.text = pMsg.score.ToString();
                    m_LblSelfVictories.text = string.Format("{0}/{1}", pMsg.victory, pMsg.total);

                    // Old rows are destroyed first, so repeated refreshes do not stack copies.
                    for (int i = 0; i < m_ListGo2.Count; i++) {
                        Destroy(m_ListGo2[i]);
                    }
                    m_ListGo2.Clear();
                    if (pMsg.topFive.Count > 0) {
                        for (int i = 0; i < pMsg.topFive.Count; i++) {
                            // m_goRanking is a template: each clone is activated, parented beside
                            // it and placed 50 units lower per row, for example the third row at y
                            // = -100.
                            GameObject go = Instantiate(m_goRanking);
                            if (go != null) {
                                var bIsSelf = pMsg.topFive[i].playerId == m_User.V_ID;
                                go.SetActive(true);
                                go.transform.parent = m_goRanking.transform.parent;
                                go.transform.localScale = Vector3.one;
                                go.transform.localPosition = new Vector3(0, -50 * i, 0);

                                // Each row needs children named Lbl_Rank, Lbl_Player, Lbl_Score
                                // and Lbl_Victories; the checks only cover a missing UILabel, not
                                // a missing child. The rank shown is the list position plus one.
                                UILabel lblRank = go.transform.FindChild("Lbl_Rank").GetComponent<UILabel>();
                                if (lblRank) {
                                    lblRank.text = (i + 1).ToString();
                                    lblRank.color = bIsSelf ? m_Color1 : m_Color2;
                                }
                                UILabel lblPlayer = go.transform.FindChild("Lbl_Player").GetComponent<UILabel>();
                                if (lblPlayer) {
                                    lblPlayer.text = Util.F_GetPlayerRealName(pMsg.topFive[i].playerName);
                                    lblPlayer.color = bIsSelf ? m_Color1 : m_Color2;
                                }
                                UILabel lblScore = go.transform.FindChild("Lbl_Score").GetComponent<UILabel>();
                                if (lblScore) {
                                    lblScore.text = pMsg.topFive[i].score.ToString();
                                    lblScore.color = bIsSelf ? m_Color1 : m_Color2;
                                }
                                UILabel lblVictories = go.transform.FindChild("Lbl_Victories").GetComponent<UILabel>();
                                if (lblVictories) {
                                    lblVictories.text = string.Format("{0}/{1}", pMsg.topFive[i].victory, pMsg.topFive[i].total);
                                    lblVictories.color = bIsSelf ? m_Color1 : m_Color2;
                                }
                                m_ListGo2.Add(go);
                            }
                        }
                    }

                    // q_reward_show is split on both '_' and ';' into a flat list read as id,count
                    // pairs. For example, "1001_2;1002_1" gives (1001,2) and (1002,1). Pairs with
                    // an empty part are skipped and do not use up a slot.
                    if (!string.IsNullOrEmpty(info.q_reward_show)) {
                        var sIndex = 0;
                        var lastStrs = info.q_reward_show.Split(new[] { '_', ';' });
                        for (int i = 0; i + 1 < lastStrs.Length; i += 2) {
                            if (!string.IsNullOrEmpty(lastStrs[i]) && !string.IsNullOrEmpty(lastStrs[i + 1])) {
                                var id = int.Parse(lastStrs[i]);
                                var rewardCount = int.Parse(lastStrs[i + 1]);
                                // Slots are filled in order by sIndex, so the string may hold at
                                // most three pairs.
                                if (m_ListGo1.Count == 3) {
                                    GameObject go = m_ListGo1[sIndex];
                                    if (go != null) {
                                        go.SetActive(true);
                                        // The slot's name stores the item id so OnClickShowItem
                                        // can read it back.
                                        go.name = id.ToString();
                                        go.transform.localScale = Vector3.one;
                                        var item = go.GetComponent<UIEventTrigger>();
                                        if (item != null) {
                                            EventDelegate.Add(item.onClick, OnClickShowItem);
                                        }

                                        ItemIconBase icon = go.GetComponent<ItemIconBase>();
                                        if (icon != null) {
                                            icon.F_Refresh(id);
                                        }

                                        UILabel lblBgqh = go.transform.FindChild("Num").GetComponent<UILabel>();
                                        // The count label is only written for counts above 1, so a
                                        // count of 1 leaves the prefab's text.
                                        if (lblBgqh != null && rewardCount > 1) {
                                            lblBgqh.text = rewardCount.ToString();
                                        }
                                    }
                                    sIndex++;
                                }
                            }
                        }
                    }
                }
            }

        }

        public void refresh(byte pFirstAward, byte pFifthAward) {
            ChangeState(m_BtnGetFirstAward, pFirstAward);
            ChangeState(m_BtnGetFifthAward, pFifthAward);
        }

        private void ChangeState(UIButton pButton, byte pState)
        {
            // Both award buttons are always shown; only their BtnEffect child follows the state,
            // and it is active when the state is 1.
            pButton.gameObject.SetActive(true);
            var trans = pButton.transform.FindChild("BtnEffect");
            if (trans != null)
            {
                trans.gameObject.SetActive(pState == 1);
            }
        }

        /// <summary>
        /// Builds the open-time text from the activity's open and end strings in the format that
        /// parse reads.
        /// </summary>
        public static string F_ParseActivtyOpenTime(string pOpenTime, string pEndTime) {
            var content = pOpenTime;
            // The whole string being -1 gives the fixed text Activity_Tip_1.
            if (content == "-1")
            {
                return Localization.Get("Activity_Tip_1");
            }

            List<int> pAllDay = new List<int>();
            Dictionary<int,string> pDicTime = new Dictionary<int, string>();
            parse(content, ref pDicTime, ref pAllDay);

            // A -1 day key applies to every day, and the result is start-end. For example, open
            // "-1_12:00" and end "-1_14:00" give "12:00-14:00". When the end string has no -1
            // entry, only the start is returned.
            if (pDicTime.ContainsKey(-1))//-1_12:00_14:00;不同天的时间
            {
                List<int> pAllDay2 = new List<int>();
                Dictionary<int, string> pDicTime2 = new Dictionary<int, string>();
                if (!string.IsNullOrEmpty(pEndTime))
                {
                    parse(pEndTime, ref pDicTime2, ref pAllDay2);
                    if (pDicTime2.ContainsKey(-1))
                        return pDicTime[-1] + "-" + pDicTime2[-1];
                }
                return pDicTime[-1];
            }

            // Adds the server time in seconds to the 1970 epoch in local time. DayOfWeek + 1 then
            // numbers the days from Sunday = 1 to Saturday = 7.
            var a = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            var t = a.AddSeconds(BattleMgr.V_ServerTime);
            var iCurDay = (int) t.DayOfWeek + 1;

            // If today is listed, today's start and end are joined; when the end string lacks
            // today, content stays the raw pOpenTime string.
            if (pDicTime.ContainsKey(iCurDay))
            {
                List<int> pAllDay2 = new List<int>();
                Dictionary<int, string> pDicTime2 = new Dictionary<int, string>();
                if (!string.IsNullOrEmpty(pEndTime))
                    parse(pEndTime, ref pDicTime2, ref pAllDay2);
                if(pDicTime2.ContainsKey(iCurDay)&&pAllDay2.Contains(iCurDay))
                    content = pDicTime[iCurDay] + "-" + pDicTime2[iCurDay];
            }
            else
            {
                // Otherwise lists the open days by their localized names inside Activity_Tip_5, in
                // the order parse found them.
                List<string> sDayNames = new List<string>();
                for (var i = 0; i < pAllDay.Count; i++)
                {
                    sDayNames.Add(Localization.Get(string.Format("Activity_Day_{0}", pAllDay[i])));
                }
                content = string.Format(Localization.Get("Activity_Tip_5"), string.Join(Localization.Get("script_WinArena_desc0"), sDayNames.ToArray()));
            }
                return content;
        }

        /// <summary>
        /// Fills pDicTimes with day -&gt; start time and pListDay with each day once, in first-seen
        /// order. A repeated day keeps its list place but takes its last time.
        /// </summary>
        private static void parse(string pSTime, ref Dictionary<int, string> pDicTimes, ref List<int> pListDay)
        {
            var sContent = pSTime;
            var dateStrs = sContent.Split(new[]{'@'});//#通用活动开启日@graphType#startTime-endTime@
            // With an '@' part of the form type#times, the alternative times replace the default
            // ones when the cross-server activity of that type is open.
            if (dateStrs.Length > 1)
            {
                sContent = dateStrs[0];
                var sGraphTypeTime = dateStrs[1];
                if(!string.IsNullOrEmpty(sGraphTypeTime))
                {
                    var pGraphTypeTimes = sGraphTypeTime.Split(new[] {'#'});
                    if (pGraphTypeTimes.Length > 1)
                    {
                        var type = int.Parse(pGraphTypeTimes[0]);
                        if (ActivityMgr.GetInstance().V_Model.F_IsCrossServerActivityOpened(type))
                        {
                            sContent = pGraphTypeTimes[1];
                        }
                    }
                }
            }

            var dates = sContent.Split(new[] { '|' });//1_15:00_15:20|2_15:00_15:20
            for (var index = 0; index < dates.Length; index++)//1_15:00_15:20
            {
                // Only the day and start time are kept, for example "1_15:00_15:20" gives day 1
                // with "15:00". A third element is ignored here, and a non-numeric day makes
                // int.Parse throw.
                var nums = dates[index].Split(new[] { '_' });//1,15:00,15:20
                var iCount = nums.Length;
                if (iCount < 1)
                {
                    continue;
                }

                var sTime = string.Empty;
                if (iCount > 1)
                {
                    sTime = nums[1];
                }
                var day = int.Parse(nums[0]);
                if (!pListDay.Contains(day))
                {
                    pListDay.Add(day);
                }
                pDicTimes[day] = sTime;
            }
        }

        private void Timer() {
            BattleMgr.GetInstance().V_ArenaNetLogic.F_ReqArenaPanelMessage();
        }

        private void OnClickShowItem() {
            if (UIEventTrigger.current != null) {
                // Parses back the item id that F_Refresh stored in the slot's name, and opens a
                // show-only tip for it.
                var id = int.Parse(UIEventTrigger.current.gameObject.name);
                UtilTip.F_ShowTip(new CPackItem(id), new object[] { EM_ItemTipType.ItemOnlyShow });
            }
        }
    }
}
