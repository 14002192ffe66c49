/*
 * Tooltip describing one activity event from its config. F_Refresh fills name, type, level and
 * description, places the reward block under the description, fills the reward icons, builds the
 * opening time text and finally resizes the background. The time text depends on the activity
 * type: an all-day value, two festival formats, or a default path that merges a limited-time
 * schedule counted from the server opening day with the weekly schedule in q_open_time and
 * q_end_time. RefreshBgH reads the reward block's position and active state, so it must run after
 * the block is placed and SetAllIcons has shown or hidden it.
 */
using System;
using System.Collections.Generic;
using Core.Panel;
using MU.Common;
using MU.Data;
using MU.Data.Config;
using MU.Define;
using MU.Scence.Battle;
using MU.UI.Base;
using MU.Manager;
using UnityEngine;

namespace MU.UI.activity
{
    public class WinActivityTips : BaseWindow
    {
        [SerializeField]
        private UILabel m_NameLabel;

        [SerializeField]
        private UILabel m_TimeLabel;

        [SerializeField]
        private UILabel m_TypeLabel;

        [SerializeField]
        private UISprite m_lvSp;

        [SerializeField]
        private UILabel m_LvLabel;

        [SerializeField]
        private UILabel m_DescLabel;

        [SerializeField]
        private UIGrid m_Grid;

        [SerializeField]
        private UIWidget m_RewardObj;

        [SerializeField]
        private UITable m_SortTable;

        [SerializeField]
        private UISprite m_Bg;

        /// <summary>
        /// Pre-made icon slots; reward entries beyond their count are not displayed.
        /// </summary>
        [SerializeField]
        private List<ItemIconBase> m_IconList = new List<ItemIconBase>();

        public WinActivityTips() { }

        //------------------UI与GameObject绑定的属性注册结束----------------------------------------
        //------------------BaseWindow的方法-----------------------------
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinActivityTips;
        }

        protected override void Start()
        {
            base.Start();
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        private void SetAllIcons(string txt)
        {
            // An empty value or "0" hides the reward block, so the background is later sized from
            // the description instead.
            if (string.IsNullOrEmpty(txt) || txt == "0")
            {
                m_RewardObj.gameObject.SetActive(false);
                return;
            }
            m_RewardObj.gameObject.SetActive(true);
            var tmp = txt.Split(';');
            // Slots past the number of entries are hidden: with 2 entries and 4 slots, slots 3 and
            // 4 are turned off.
            for (var i = tmp.Length; i < m_IconList.Count; ++i)
            {
                m_IconList[i].V_IsShow = false;
            }
            for (var i = 0; i < tmp.Length; ++i)
            {
                // Empty entries, such as after a trailing ';', are skipped and their slot keeps
                // whatever visibility it had.
                if (string.IsNullOrEmpty(tmp[i]))
                {
                    continue;
                }
                if (i < m_IconList.Count)
                {
                    m_IconList[i].V_IsShow = true;
                    // Each entry is a single item id; no count is parsed or shown here.
                    m_IconList[i].F_Refresh(int.Parse(tmp[i]));
                }
            }
            m_Grid.Reposition();
        }

        private void RefreshBgH()
        {
            if(m_RewardObj.gameObject.activeSelf)
            {
                // Height reaches from the top down to the reward block's bottom plus 30 padding: y
                // = -200 with height 80 gives 310.
                m_Bg.height = -(int)m_RewardObj.transform.localPosition.y + m_RewardObj.height + 30;

            } else {
                // Same measure against the description with 20 padding: y = -40 with height 100
                // gives 160.
                m_Bg.height = -(int)m_DescLabel.transform.localPosition.y + m_DescLabel.height + 20;
            }
        }

        private void SetTimeTxt(CActiveEvent cfg)
        {
            string time = cfg.q_open_time;
            string ret = string.Empty;
            // "-1" marks an all-day activity; the second text is looked up from a key built from
            // q_refresh.
            if (time == "-1")
            {
                ret = Localization.Get("Activity_AllDay") + Localization.Get(string.Format("Activity_Refresh{0}", cfg.q_refresh));
            }
            else
            {
                switch ((EM_ActivityType)cfg.q_type)
                {
                    case EM_ActivityType.FestivalExchange:
                        // Takes the part of q_open_time before '|' as two '-'-separated values for
                        // the first two format slots, and the part after '-' in q_end_time for the
                        // third.
                        var times = time.Split('|')[0].Split('-');
                        ret = string.Format(Localization.Get("design_festival_desc10"), times[0],
                            times[1], cfg.q_end_time.Split('-')[1]);
                        break;
                    case EM_ActivityType.FestivalFight:
                        var day = time.Split('|')[0].Split('-');
                        // Hours after '|' are '_'-separated and joined with commas, so "12_18_20"
                        // becomes "12,18,20".
                        var hours = time.Split('|')[1].Split('_');
                        string hourStr = String.Empty;
                        for (int i = 0; i < hours.Length; i++)
                        {
                            if (i == hours.Length - 1)
                            {
                                hourStr += hours[i] + string.Empty;
                            }
                            else
                            {
                                hourStr += hours[i] + ",";
                            }
                        }
                        ret = string.Format(Localization.Get("design_festival_desc11"), day[0], day[1],
                            cfg.q_end_time.Split('-')[1], hourStr);
                        break;
                    default:
                        Dictionary<int, string> startDic = new Dictionary<int, string>();
                        Dictionary<int, string> endDic = new Dictionary<int, string>();
                        // Stays true unless a limited-time window has not yet ended; only then is
                        // the text built from the limited-time days.
                        bool isEveryDay = true;
                        //新添加的开放时间，限时开启
                        if (!string.IsNullOrEmpty(cfg.q_new_open) && !string.IsNullOrEmpty(cfg.q_new_end))
                        {
                            DateTime curTime = DateTime.MinValue;
                            DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                            curTime = dtStart.AddMilliseconds(BattleMgr.GetInstance().V_ServerOpenTime);
                            // Minute of the local day at which the server opened.
                            int minute = curTime.Minute + curTime.Hour * 60;
                            //按分秒计算
                            int sec = (int)(BattleMgr.GetInstance().V_ServerOpenTime / 1000 - minute * 60);
                            // Reused to hold seconds elapsed from the opening day's start to the
                            // current server time.
                            minute = BattleMgr.V_ServerTime - sec;
                            // q_new_open and q_new_end are ';'-separated minute offsets from the
                            // opening day's start; a non-numeric value makes int.Parse throw.
                            string[] newOpenT = cfg.q_new_open.Split(';');
                            List<int > newOpenArr = new List<int>();
                            for(int i = 0; i < newOpenT.Length; ++i )
                            {
                                newOpenArr.Add(int.Parse(newOpenT[i]));
                            }
                            newOpenT = cfg.q_new_end.Split(';');
                            List<int> newEndArr = new List<int>();
                            for (int i = 0; i < newOpenT.Length; ++i)
                            {
                                newEndArr.Add(int.Parse(newOpenT[i]));
                            }

                            for (int i = 0; i < newOpenArr.Count; ++i )
                            {
                                curTime = DateTime.MinValue;
                                curTime = dtStart.AddSeconds(newOpenArr[i] * 60 + sec);
                                // Weekday plus one keys the day as Sunday 1 through Saturday 7; a
                                // later entry on the same weekday overwrites the earlier time.
                                startDic[(int)curTime.DayOfWeek + 1] = string.Format("{0:D2}:{1:D2}", curTime.Hour, curTime.Minute);
                                if (i < newEndArr.Count)
                                {
                                    curTime = DateTime.MinValue;
                                    curTime = dtStart.AddSeconds(newEndArr[i] * 60 + sec);
                                    endDic[(int)curTime.DayOfWeek +1] = string.Format("{0:D2}:{1:D2}", curTime.Hour, curTime.Minute);
                                    // Any end offset not yet reached switches to the limited-time
                                    // text: an end of 4320 minutes is 259200 seconds, so 200000
                                    // seconds elapsed keeps it active.
                                    if (minute <= newEndArr[i] * 60)
                                    {
                                        isEveryDay = false;
                                    }
                                }
                            }
                        }
                        //是否过了最后限时时间
                        List<int> keyArr = new List<int>();
                        if (isEveryDay)
                        {
                            string total = cfg.q_open_time;
                            // Text after '@' is "id#schedule"; when the cross-server activity with
                            // that id is open, its schedule replaces the default one before '@'.
                            var parts = cfg.q_open_time.Split('@');
                            if (parts.Length > 1)
                            {
                                total = parts[0];
                                string val = parts[1];
                                if (!string.IsNullOrEmpty(val))
                                {
                                    var grps = val.Split('#');
                                    if (grps.Length > 1)
                                    {
                                        int t = int.Parse(grps[0]);
                                        if (ActivityMgr.GetInstance().V_Model.F_IsCrossServerActivityOpened(t))
                                        {
                                            total = grps[1];
                                        }
                                    }
                                }
                            }

                            // Each '|' entry is "day_time"; the day is parsed as an int and a
                            // missing time becomes empty, so "1_10:00|3" maps day 1 to "10:00" and
                            // day 3 to "".
                            var dict = total.Split('|');
                            for (var i = 0; i < dict.Length; ++i)
                            {
                                var tt = dict[i].Split('_');
                                int cnt = tt.Length;
                                if (cnt < 1)
                                {
                                    continue;
                                }
                                string t = string.Empty;
                                if (cnt > 1)
                                {
                                    t = tt[1];
                                }

                                int k = int.Parse(tt[0]);
                                // keyArr keeps days in first-seen order without duplicates, while
                                // a repeated day overwrites its stored time.
                                if (!keyArr.Contains(k))
                                {
                                    keyArr.Add(k);
                                }
                                startDic[k] = t;
                            }

                            // End times use the same format and fill endDic, adding any day not
                            // already in keyArr.
                            if (!string.IsNullOrEmpty(cfg.q_end_time))
                            {
                                 total = cfg.q_end_time;
                                 var ts = cfg.q_end_time.Split('@');
                                if (ts.Length > 1)
                                {
                                     total = ts[0];
                                    string val = ts[1];
                                    if (!string.IsNullOrEmpty(val))
                                    {
                                        var grps = val.Split('#');
                                        if (grps.Length > 1)
                                        {
                                            int t = int.Parse(grps[0]);
                                            if (ActivityMgr.GetInstance().V_Model.F_IsCrossServerActivityOpened(t))
                                            {
                                                total = grps[1];
                                            }
                                        }
                                    }
                                }

                                var dict1 = total.Split('|');
                                for (var i = 0; i < dict1.Length; ++i)
                                {
                                    var tt = dict1[i].Split('_');
                                      int cnt = tt.Length;
                                      if (cnt < 1)
                                    {
                                        continue;
                                    }
                                    string t = string.Empty;
                                    if (cnt > 1)
                                    {
                                        t = tt[1];
                                    }

                                    int k = int.Parse(tt[0]);
                                    if (!keyArr.Contains(k))
                                    {
                                        keyArr.Add(k);
                                    }
                                    endDic[k] = t;
                                }
                            }
                        }
                        else
                        {
                            // In the limited-time case the days come from startDic and are sorted
                            // ascending.
                            keyArr = new List<int>(startDic.Keys);
                            keyArr.Sort();
                        }
                        // A day key of -1 switches to the single "Activity_Tip_11" form with start
                        // and, when present, end time.
                        if (startDic.ContainsKey(-1))
                        {
                            if (endDic.ContainsKey(-1))  ret = Localization.Get("Activity_Tip_11") + string.Format("{0}-{1}", startDic[-1], endDic[-1]);
                            else ret = Localization.Get("Activity_Tip_11") + string.Format("{0}", startDic[-1]);
                        }
                        else
                        {
                            if (keyArr.Count > 0)
                            {
                                List<string > strs = new List<string>();
                                for (int i = 0; i < keyArr.Count; ++i)
                                {
                                    strs.Add(Localization.Get(string.Format("Activity_Day_{0}", keyArr[i])));
                                }
                                // All day names are joined with a localized separator, but only
                                // the first day's start and end time are appended: days [1, 3, 5]
                                // show the hours of day 1.
                                time = string.Format(Localization.Get("Activity_Tip_10"), string.Join(Localization.Get("script_WinActivityTips_desc0"), strs.ToArray()));
                                int k = keyArr[0];
                                if (endDic.ContainsKey(k)) time += string.Format(" {0}-{1}", startDic[k], endDic[k]);
                                else time += string.Format(" {0}", startDic[k]);
                            }
                            // With no days found, the raw q_open_time string is shown as is.
                            ret = time;
                        }
                        
                        break;
                }
            }
            m_TimeLabel.text = ret;
        }

        public void F_Refresh(int cfgid)
        {
            // A missing config yields null, which leaves the tooltip unchanged.
            var cfg = DBMgr.GetInstance().V_ActivityConfigDB.F_GetActivityEventInfo(cfgid);
            F_Refresh(cfg);
        }

        public void F_Refresh(CActiveEvent cfg)
        {
            if(cfg == null)
            {
                return;
            }
            m_NameLabel.text = cfg.q_name;
            m_TypeLabel.text = Localization.Get("Activity_Type_" + cfg.q_type);
            m_LvLabel.text = cfg.q_level.ToString();
            Util.F_SetLevelState(cfg.q_level, m_lvSp, m_LvLabel, true);
            // Literal "\n" sequences in the config text become real line breaks.
            m_DescLabel.text = string.Format(Localization.Get("Activity_TipDesc"),cfg.q_desc.Replace("\\n", "\n")); 
            var rewardPos = m_RewardObj.transform.localPosition;
            // Places the reward block's top directly at the description's bottom edge.
            rewardPos.y = m_DescLabel.transform.localPosition.y - m_DescLabel.height;
            m_RewardObj.transform.localPosition = rewardPos;
            SetAllIcons(cfg.q_reward_show);
            SetTimeTxt(cfg);
            // Runs last so it sees the reward block's final position and visibility.
            RefreshBgH();
        }

        public void F_OnClick()
        {
            OnClickCloseBtn();
        }
    }
}
