/*
 * Shows one dungeon activity in a window. F_Refresh takes a dungeon id and an event config. It
 * looks up the dungeon and its group's record, then fills the count, open-time, level,
 * description, type and drop-item widgets. CommonCheck later reads the stored dungeon config,
 * event config and record, and each of the three enter buttons calls it before sending a single,
 * team or quick entry request. F_Refresh must run before any click, because until then the stored
 * fields are null and every button does nothing.
 */
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using UnityEngine;
using System.Collections.Generic;
using Core.Panel;
using System;
using MU.Data.Net;

namespace MU.UI
{
    public class WinMordor : BaseWindow
    {
        [SerializeField] private UILabel m_NumLabel;
        [SerializeField] private UILabel m_TimeLabel;
        [SerializeField] private UILabel m_LevelLabel;
        [SerializeField] private UILabel m_DescLabel;
        [SerializeField] private UILabel m_TypeLabel;
        [SerializeField] private UIGrid m_Grid;
        [SerializeField] private GameObject m_ItemPrefab;
        /// <summary>
        /// Set by F_Refresh; each enter button sends a request only while this is non-null.
        /// </summary>
        private CDungeonBase m_DungeonCfg;
        private CActiveEvent m_EventCfg;
        /// <summary>
        /// Record for the dungeon's group. Its count is shown, and a count of zero blocks entry
        /// unless the event allows helping.
        /// </summary>
        private MU.Data.Net.RecordBean m_Data;

        protected override void Start()
        {
            base.Start();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        /// <summary> 检测是否能够打开窗口 </summary>
        public override bool F_CheckCanOpen()
        {
            // Opening is never refused here; the call only plays the second-level window effect.
            ShowSecondLevelWindowEffect();
            return true;
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinMordor;
        }

        /// <summary>
        /// Parses '|'-separated key_time entries. A key is a weekday (DayOfWeek + 1, so 1 is Sunday
        /// and 7 is Saturday) or -1 for every day, and start and end strings are matched by key.
        /// Example: txt "1_10:00|3_20:00" with endTxt "1_12:00" shows "10:00-12:00" in the
        /// highlight colour on a Sunday, but on a Monday it lists the names of days 1 and 3.
        /// </summary>
        private void SetTimeText(string txt, string endTxt)
        {
            // The literal "-1" as the whole start string shows a fixed localized tip instead of
            // any times.
            if (txt == "-1")
            {
                m_TimeLabel.text = Localization.Get("Activity_Tip_1");
                return;
            }
            string[] times = txt.Split('|');
            var timeDict = new Dictionary<int, string>();
            var endTimeDict = new Dictionary<int, string>();
            // A null or empty end string yields no end entries, so only start times are shown.
            var endTimes = string.IsNullOrEmpty(endTxt) ? new string[0] : endTxt.Split('|');
            List<int> keys = new List<int>();
            for (int i = 0; i < times.Length; i++)
            {
                string[] results = times[i].Split('_');
                int resultLength = results.Length;
                if (resultLength < 1)
                {
                    continue;
                }
                string val = string.Empty;
                // An entry with no underscore keeps its key with an empty time.
                if (resultLength > 1)
                {
                    val = results[1];
                }
                // int.Parse throws on a non-numeric key, so one malformed entry aborts the whole
                // refresh.
                int key = int.Parse(results[0]);
                // keys holds every key from both strings in first-seen order without duplicates;
                // it drives the day list in the fallback message.
                if (!keys.Contains(key))
                {
                    keys.Add(key);
                }
                timeDict[key] = val;
            }
            for (int i = 0; i < endTimes.Length; i++)
            {
                string[] results = endTimes[i].Split('_');
                int resultLength = results.Length;
                if (resultLength < 1)
                {
                    continue;
                }
                string val = string.Empty;
                if (resultLength > 1)
                {
                    val = results[1];
                }
                int key = int.Parse(results[0]);
                if (!keys.Contains(key))
                {
                    keys.Add(key);
                }
                endTimeDict[key] = val;
            }
            // A -1 entry takes precedence over any weekday entry and is shown whatever the current
            // day.
            if (timeDict.ContainsKey(-1))
            {
                if (endTimeDict.ContainsKey(-1))
                {
                    m_TimeLabel.text = string.Format("[e2be6e]{0}-{1}", timeDict[-1], endTimeDict[-1]);
                }
                else
                {
                    m_TimeLabel.text = string.Format("[e2be6e]{0}", timeDict[-1]);
                }
                return;
            }
            DateTime date = DateTime.MinValue;
            // Server time is treated as seconds since the Unix epoch shifted to the device's local
            // zone, so the weekday follows the local clock.
            DateTime startTime = System.TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            date = startTime.AddSeconds(BattleMgr.V_ServerTime);
            int day = (int)date.DayOfWeek + 1;
            if (timeDict.ContainsKey(day))
            {
                if (endTimeDict.ContainsKey(day))
                {
                    txt = string.Format("[e2be6e]{0}-{1}", timeDict[day], endTimeDict[day]);
                }
                else
                {
                    txt = string.Format("[e2be6e]{0}", timeDict[day]);
                }
            }
            else
            {
                // No entry for today: collect the localized name of each configured day, join them
                // with a localized separator, and insert them into the Activity_Tip_4 format.
                List<string> times1 = new List<string>();
                for (int i = 0; i < keys.Count; i++)
                {
                    times1.Add(Localization.Get(string.Format("Activity_Day_{0}", keys[i])));
                }
                txt = string.Format(Localization.Get("Activity_Tip_4"), string.Join(Localization.Get("script_WinMordor_desc0"), times1.ToArray()));
            }
            m_TimeLabel.text = txt;
        }

        /// <summary>
        /// Reads global config 447 as semicolon-separated item ids and creates one icon per id
        /// under the grid; a missing or empty value adds nothing.
        /// </summary>
        private void InitDropItems()
        {
            CGlobal cfg = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(447);
            if (null != cfg && !string.IsNullOrEmpty(cfg.q_string_value))
            {
                string[] ss = cfg.q_string_value.Split(new char[] { ';' });
                if (ss.Length > 0)
                {
                    for (int i = 0; i < ss.Length; i++)
                    {
                        int itemId = int.Parse(ss[i]);
                        GameObject obj = GameObject.Instantiate(m_ItemPrefab);
                        if (null != obj)
                        {
                            obj.SetActive(true);
                            // Scale and position are reset after parenting so the icon sits in the
                            // grid's local space.
                            obj.transform.parent = m_Grid.transform;
                            obj.transform.localScale = Vector3.one;
                            obj.transform.localPosition = Vector3.zero;
                            var item = obj.GetComponent<MU.UI.Base.ItemIconBase>();
                            if (null != item)
                            {
                                item.F_Refresh(itemId);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Zero or negative counts are wrapped in a red colour tag closed by [-]; positive counts
        /// show plain.
        /// </summary>
        private void SetNumText(int num)
        {
            if (num <= 0)
            {
                m_NumLabel.text = string.Format("[ff0000]{0}[-]", num);
            }
            else
            {
                m_NumLabel.text = num.ToString();
            }
        }

        /// <summary>
        /// The event config is stored before the dungeon lookup. With an unknown dungeon id the
        /// labels and drop items stay untouched, but m_EventCfg still changes.
        /// </summary>
        public void F_Refresh(int pDunId, CActiveEvent cfg)
        {
            m_DungeonCfg = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(pDunId);
            m_EventCfg = cfg;
            if (m_DungeonCfg == null)
            {
                return;
            }
            m_Data = DungeonMgr.GetInstance().V_Model.F_GetDungeonRecordByGroupId(m_DungeonCfg.q_group);
            // With no record for the group, the count label keeps its previous text.
            if(m_Data != null)
            {
                SetNumText(m_Data.count);
            }
            if (cfg != null)
            {
                SetTimeText(cfg.q_open_time, cfg.q_end_time);
                int userlevel = BattleMgr.GetInstance().V_UserModel.V_Level;
                // The required level shows red when the player's level is below it.
                m_LevelLabel.text = userlevel < cfg.q_level ? "[ff0000]" + cfg.q_level : cfg.q_level.ToString();
                m_DescLabel.text = cfg.q_desc;
                m_TypeLabel.text = Localization.Get(string.Format("Activity_Type_{0}", cfg.q_type));
            }
            InitDropItems();
        }

        /// <summary>
        /// Gate shared by all three enter buttons. It returns false when no event config or record
        /// is stored, or when the count is zero and helping is not allowed.
        /// </summary>
        private bool CommonCheck()
        {
            object[] args = null;
            if (m_EventCfg == null)
            {
                return false;
            }
            // A closed activity refuses entry with tip 151005 only when that message config is
            // found; otherwise the remaining checks run.
            if(!ActivityMgr.GetInstance().V_Model.F_IsActivityOpen(m_EventCfg.q_activity_id))
            {
                var cfg = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(151005);
                if(cfg != null)
                {
                    args = new object[] { cfg.q_system_message };
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, args, false, true);
                    return false;
                }
            }
            if(m_Data == null)
            {
                return false;
            }
            // A zero count with help disallowed always refuses, showing tip 151007 when that
            // message exists.
            if(0 == m_Data.count && !ActivityConfigDB.IsCanHelp(m_EventCfg.q_can_help))
            {
                var cfg = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(151007);
                if(cfg != null)
                {
                    args = new object[] { cfg.q_system_message };
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, args, false, true);
                }
                return false;
            }
            return true;
        }

        public void OnClickEnterSingle()
        {
            if(CommonCheck() && m_DungeonCfg != null)
            {
                // Mode 0 is sent for single entry; the team button passes 1.
                DungeonMgr.GetInstance().V_NetLogic.F_ReqEnterDungeon(m_DungeonCfg.q_dungeonid, 0);
            }
        }

        public void OnClickEnterTeam()
        {
            if (CommonCheck() && m_DungeonCfg != null)
            {
                DungeonMgr.GetInstance().V_NetLogic.F_ReqEnterDungeon(m_DungeonCfg.q_dungeonid, 1);
            }
        }

        public void OnClickAutoEnter()
        {
            if(CommonCheck() && m_DungeonCfg != null)
            {
                // Quick entry sends only the dungeon id, with no mode.
                DungeonMgr.GetInstance().V_NetLogic.F_ReqQuickEnterDungeon(m_DungeonCfg.q_dungeonid);
            }
        }
    }
}
