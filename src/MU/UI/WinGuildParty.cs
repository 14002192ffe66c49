/*
 * Fills a guild-party activity panel from a dungeon config and an activity event config, and lets
 * the player ask the server to enter that dungeon. F_Refresh must run first: it stores both
 * configs, and it fills the time, level, description, type and reward views only when the dungeon
 * is found. SetTimeText turns the event's start and end schedule strings into today's time range
 * or a list of open days. InitDropItems turns a semicolon-separated ID list into item icons, and
 * OnClickEnter sends the enter request once CommonCheck approves it.
 */
using System;
using System.Collections.Generic;
using Core.Panel;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using UnityEngine;

namespace MU.UI
{
    /// <summary>
    /// 帮派派对
    /// </summary>
    public class WinGuildParty : BaseWindow
    {
        [SerializeField] private UILabel m_TimeLabel = null,
                                         m_LevelLabel = null,
                                         m_DescLabel = null,
                                         m_TypeLabel = null;
        [SerializeField] private UIGrid m_Grid = null;
        [SerializeField] private GameObject m_ItemPrefab = null;
        /// <summary>
        /// Set by F_Refresh; OnClickEnter needs the dungeon config to send the request, and
        /// CommonCheck needs the event config.
        /// </summary>
        private CDungeonBase m_DungeonCfg = null;
        private CActiveEvent m_EventCfg = null;

        protected override void Start()
        {
            base.Start();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        /// <summary>
        /// 检测是否可以打开
        /// </summary>
        /// <returns></returns>
        override public bool F_CheckCanOpen()
        {
            // Plays the second-level window opening effect and never blocks opening.
            ShowSecondLevelWindowEffect();
            return true;
        }

        /// <summary>
        /// 获取窗口类型
        /// </summary>
        /// <returns></returns>
        override public EM_WinType F_GetWinType()
        {
            return EM_WinType.WinGuildParty;
        }

        private void SetTimeText(string txt, string endTxt)
        {
            // "-1" means no schedule, so Activity_Tip_1 is shown instead.
            if (txt == "-1")
            {
                this.m_TimeLabel.text = Localization.Get("Activity_Tip_1");
                return;
            }
            // Entries are key_time separated by '|'. An entry without '_' stores an empty time, a
            // repeated key keeps its last time, and a non-integer key makes int.Parse throw. list
            // keeps keys in first-seen order across both strings for the day list below.
            string[] txt1 = txt.Split('|');
            Dictionary<int, string> startTimes = new Dictionary<int, string>();
            Dictionary<int, string> endTimes = new Dictionary<int, string>();
            // A null or empty end string gives no end times, so only start times are shown.
            string[] txt2 = string.IsNullOrEmpty(endTxt) ? new string[0] : endTxt.Split('|');
            List<int> list = new List<int>();
            for (int index = 0; index < txt1.Length; ++index)
            {
                string[] strArray = txt1[index].Split('_');
                int length = strArray.Length;
                if (length >= 1)
                {
                    string empty = string.Empty;
                    if (length > 1)
                        empty = strArray[1];
                    int key = int.Parse(strArray[0]);
                    if (!list.Contains(key))
                        list.Add(key);
                    startTimes[key] = empty;
                }
            }
            for (int index = 0; index < txt2.Length; ++index)
            {
                string[] strArray = txt2[index].Split('_');
                int length = strArray.Length;
                if (length >= 1)
                {
                    string empty = string.Empty;
                    if (length > 1)
                        empty = strArray[1];
                    int key = int.Parse(strArray[0]);
                    if (!list.Contains(key))
                        list.Add(key);
                    endTimes[key] = empty;
                }
            }
            // Key -1 takes precedence over any weekday key and is shown whatever the current day
            // is.
            if (startTimes.ContainsKey(-1))
            {
                if (endTimes.ContainsKey(-1))
                    this.m_TimeLabel.text = string.Format("[e2be6e]{0}-{1}", startTimes[-1], endTimes[-1]);
                else
                    this.m_TimeLabel.text = string.Format("[e2be6e]{0}", startTimes[-1]);
            }
            else
            {
                // Server time is read as seconds since the Unix epoch, shifted into the device's
                // local time zone.
                DateTime localTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                uint serverTime = (uint)MU.Scence.Battle.BattleMgr.V_ServerTime;
                DateTime time = localTime.AddSeconds(serverTime);
                // DayOfWeek counts Sunday as 0, so keys run from 1 (Sunday) to 7 (Saturday); a
                // Wednesday gives 4.
                int dayKey = (int)(time.DayOfWeek + 1);
                if (startTimes.ContainsKey(dayKey))
                {
                    if (endTimes.ContainsKey(dayKey))
                        txt = string.Format("[e2be6e]{0}-{1}", startTimes[dayKey], endTimes[dayKey]);
                    else
                        txt = string.Format("[e2be6e]{0}", startTimes[dayKey]);
                }
                else
                {
                    // Today is not scheduled, so the localized Activity_Day_N name of every key is
                    // joined with the localized separator and placed into the Activity_Tip_4
                    // format.
                    List<string> strList = new List<string>();
                    for (int index = 0; index < list.Count; ++index)
                    {
                        string key = string.Format("Activity_Day_{0}", list[index]);
                        strList.Add(Localization.Get(key));
                    }
                    string str = string.Join(Localization.Get("script_WinGuildParty_desc0"), strList.ToArray());
                    txt = string.Format(Localization.Get("Activity_Tip_4"), str);
                }
                this.m_TimeLabel.text = txt;
            }
        }

        /// <summary>
        /// Each ';'-separated part must be an integer item ID; each one creates an icon under
        /// m_Grid and passes the ID to ItemIconBase.F_Refresh. Empty text adds nothing.
        /// </summary>
        private void InitDropItems(string txt)
        {
            if (string.IsNullOrEmpty(txt))
            {
                return;
            }
            string[] infos = txt.Split(';');
            if (infos.Length > 0)
            {
                for (int i = 0; i < infos.Length; i++)
                {
                    int id = int.Parse(infos[i]);
                    GameObject item = GameObject.Instantiate(m_ItemPrefab);
                    if (null != item)
                    {
                        item.SetActive(true);
                        item.transform.parent = this.m_Grid.transform;
                        item.transform.localScale = Vector3.one;
                        item.transform.localPosition = Vector3.zero;
                        MU.UI.Base.ItemIconBase itemIconBase = item.GetComponent<MU.UI.Base.ItemIconBase>();
                        if (null != itemIconBase)
                        {
                            itemIconBase.F_Refresh(id);
                        }
                    }
                }
            }
        }
        public void F_Refresh(int pDunId, Data.Config.CActiveEvent cfg)
        {
            // The event config is stored on the next line even if this lookup fails, so
            // CommonCheck can still use it.
            m_DungeonCfg = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(pDunId);
            m_EventCfg = cfg;
            if (m_DungeonCfg == null)
            {
                return;
            }
            if (cfg != null)
            {
                this.SetTimeText(cfg.q_open_time, cfg.q_end_time);
                int userLevel = Scence.Battle.BattleMgr.GetInstance().V_UserModel.V_Level;
                // Red colour markup flags a required level above the player's current level.
                this.m_LevelLabel.text = (userLevel < cfg.q_level) ? ("[ff0000]" + cfg.q_level) : cfg.q_level.ToString();
                this.m_DescLabel.text = cfg.q_desc;
                this.m_TypeLabel.text = Localization.Get("Activity_Type_" + cfg.q_type);

                InitDropItems(cfg.q_reward_show);
            }
        }
        //通用的处理
        private bool CommonCheck()
        {
            // Returns false when no event config is set, or when the activity is closed and its
            // message config exists, after showing that tip. A player with no guild (id 0) gets a
            // tip, and the method then returns true.
            object[] args = null;
            if (m_EventCfg == null) return false;
            bool isOpen = MU.Scence.Battle.ActivityMgr.GetInstance().V_Model.F_IsActivityOpen(this.m_EventCfg.q_activity_id);
            if (!isOpen)
            {
                CSystemmessage systemConfig = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(EM_SystemMessage.ID_151005);
                if (systemConfig != null)
                {
                    args = new object[] { systemConfig.q_system_message };
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, args, false, true);
                    return false;
                }
            }
            MU.Guild.GuildMgr guildMgr = MU.Guild.GuildMgr.GetInstance();
            if (guildMgr.v_model.V_GuildId == 0)
            {
                CSystemmessage systemConfig = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(EM_SystemMessage.ID_179009);
                if (systemConfig != null)
                {
                    args = new object[] { systemConfig.q_system_message };
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, args, false, true);
                }
            }
            return true;
        }
        /// <summary>
        /// Sends the enter request only after CommonCheck passes and F_Refresh has found a dungeon
        /// config.
        /// </summary>
        public void OnClickEnter()
        {
            if (this.CommonCheck())
            {
                if (m_DungeonCfg != null)
                {
                    Scence.Battle.DungeonMgr.GetInstance().V_NetLogic.F_ReqEnterDungeon(m_DungeonCfg.q_dungeonid,0);                    
                }
            }
        }
    }
}
