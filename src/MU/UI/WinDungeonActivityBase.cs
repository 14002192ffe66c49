/*
 * Fills a dungeon activity window with remaining attempts, opening times, required level,
 * description, type and reward icons. F_Refresh is the entry point. It looks up the dungeon config
 * by id, stores the event config it is given, fetches the player's record for the dungeon's group,
 * then fills each label from those values. The stored configs and record are protected, and the
 * protected CommonCheck reads them to decide whether entry is allowed, showing a system tip when
 * it is not. CommonCheck therefore relies on F_Refresh having run first.
 */
using UnityEngine;

using System.Collections.Generic;

using MU;
using MU.Data;

using Core;
using MU.Data.Net;

using MU.Define;
using MU.Manager;
using MU.UI.Base;

namespace MU.UI
{
    /// <summary>
    /// Class WinDungeonActivityBase.
    /// </summary>
	public class WinDungeonActivityBase : Core.Panel.BaseWindow
	{
		[SerializeField]
        private UILabel m_NumLabel;

		[SerializeField]
        private UILabel m_TimeLabel;

		[SerializeField]
        private UILabel m_LevelLabel;

		[SerializeField]
        private UILabel m_DescLabel;

		[SerializeField]
        private UILabel m_TypeLabel;

        [SerializeField]
        private UIGrid m_Grid;

        [SerializeField]
        private GameObject m_ItemPrefab;

        /// <summary>
        /// Set by F_Refresh from the dungeon id; when the lookup gives null, the rest of the
        /// refresh is skipped.
        /// </summary>
        protected Data.Config.CDungeonBase m_DungeonCfg;

        /// <summary>
        /// Event config passed to F_Refresh; CommonCheck returns false while it is null.
        /// </summary>
        protected Data.Config.CActiveEvent m_EventCfg;

        /// <summary>
        /// Player record for the dungeon's group; its count gives the attempts shown and the
        /// zero-attempt check in CommonCheck.
        /// </summary>
        protected RecordBean m_Data;

        /// <summary>
        /// Initializes a new instance of the <see cref="MU.UI.WinDungeonActivityBase"/> class.
        /// </summary>
		public WinDungeonActivityBase ()
		{

		}

		/// <summary>
		/// Fs the check can open.
		/// </summary>
		/// <returns><c>true</c>, if check can open was fed, <c>false</c> otherwise.</returns>
		public override bool F_CheckCanOpen ()
		{
			// No condition is checked here, so the window can always open.
			return true;
		}

		/// <summary>
		/// Fs the get type of the window.
		/// </summary>
		/// <returns>The get window type.</returns>
		public override Define.EM_WinType F_GetWinType ()
		{
			return EM_WinType.None;
		}

        /// <summary>
        /// Shows the opening time.
        /// </summary>
        /// <param name="txt">Start times.</param>
        /// <param name="endTxt">End times.</param>
        void SetTimeText(string txt,string endTxt)
        {
            // A whole start string of "-1" means open all day; the end string is then ignored.
            if (txt == "-1")
            {
                m_TimeLabel.text = Localization.Get("Activity_Tip_AllDay");
                return ;
            }
            // Entries are split by '|', each as day_time, where day is -1 or a weekday number. For
            // example, "2_10:00|4_10:00" maps keys 2 and 4 to "10:00". An entry without '_' stores
            // an empty time, and a non-numeric day makes int.Parse throw.
            string[] txtArr = txt.Split('|');
            Dictionary<int, string> sToTDic = new Dictionary<int, string>();
            Dictionary<int, string> sToEndTDic = new Dictionary<int, string>();
            // A null or empty end string yields no end entries.
            string[] endTxtArr = string.IsNullOrEmpty(endTxt) ? new string[0] : endTxt.Split('|');
            List<int> allDayList = new List<int>();
            for (int i=0; i<txtArr.Length ; i++)
            {
                string[] dayStrArr = txtArr[i].Split('_');
                int dayStrLen = dayStrArr.Length;
                if (dayStrLen < 1) continue;
                string valStr = string.Empty;
                if (dayStrLen > 1) valStr = dayStrArr[1];
                int mapKey = int.Parse(dayStrArr[0]);
                // allDayList keeps the days in first-seen order, without duplicates, for the
                // fallback listing below.
                if (!allDayList.Contains(mapKey)) allDayList.Add(mapKey);
                // A later entry for the same day overwrites the earlier one.
                sToTDic[mapKey] = valStr;
            }

            for (int i = 0; i < endTxtArr.Length; i++)
            {
                string[] dayStrArr = endTxtArr[i].Split('_');
                int dayStrLen = dayStrArr.Length;
                if (dayStrLen < 1) continue;
                string valStr = string.Empty;
                if (dayStrLen > 1) valStr = dayStrArr[1];
                int mapKey = int.Parse(dayStrArr[0]);
                // Days that appear only in the end list are also added to the listing.
                if (!allDayList.Contains(mapKey)) allDayList.Add(mapKey);
                sToEndTDic[mapKey] = valStr;
            }

            // Key -1 means the same time every day and takes priority over any weekday entries.
            if (sToTDic.ContainsKey(-1))
            {
                if (sToEndTDic.ContainsKey(-1))
                {
                    m_TimeLabel.text = string.Format("[e2be6e]{0}-{1}",sToTDic[-1],sToEndTDic[-1]);
                }
                else
                {


                    m_TimeLabel.text = string.Format("[e2be6e]{0}",sToTDic[-1]);
                }
                return ;
            }

            System.DateTime nowTime = System.DateTime.MinValue;
            // Server time is treated as seconds since the Unix epoch and is added to the epoch
            // converted to local time.
            System.DateTime startTime = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            nowTime = startTime.AddSeconds(MU.Scence.Battle.BattleMgr.V_ServerTime);
            // DayOfWeek counts Sunday as 0, so weekInt runs from 1 (Sunday) to 7 (Saturday); a
            // Wednesday gives 4.
            int weekInt = (int)nowTime.DayOfWeek + 1;
            if (sToTDic.ContainsKey(weekInt))
            {
                if (sToEndTDic.ContainsKey(weekInt))
                {
                    txt = string.Format("[e2be6e]{0}-{1}",sToTDic[weekInt],sToEndTDic[weekInt]);
                }
                else
                {
                    txt = string.Format("[e2be6e]{0}",sToTDic[weekInt]);
                }
            }
            else
            {
                // The activity is not open today, so the localized names of all configured days
                // are joined with a localized separator and placed into the Activity_Tip_4 format.
                List<string> dayList = new List<string>();
                for (int i=0; i<allDayList.Count; i++)
                {
                    dayList.Add(Localization.Get(string.Format("Activity_Day_{0}",allDayList[i])));
                }
                txt = string.Format(Localization.Get("Activity_Tip_4"),string.Join(Localization.Get("script_WinDungeonActivityBase_desc0"),dayList.ToArray()));
            }
            m_TimeLabel.text = txt;
        }

        void SetNumText(int num, int maxNum)
        {
            if (num <= 0)
            {
                // Zero or negative remaining attempts are shown in red, so 0 and 3 give
                // "[ff0000]0[-]/3".
                m_NumLabel.text = string.Format ("[ff0000]{0}[-]/{1}",num,maxNum);
            }
            else
            {
                m_NumLabel.text = string.Format ("{0}/{1}",num,maxNum);
            }
        }

        /// <summary>
        /// Reward ids are separated by ';', and one icon is instantiated per id under the grid; a
        /// non-numeric id makes int.Parse throw.
        /// </summary>
        void InitDropItems(string txt)
        {
            if (string.IsNullOrEmpty(txt))
            {
                return;
            }
            string[] arr = txt.Split(';');
            if (arr.Length > 0)
            {
                for (int i=0; i< arr.Length; i++)
                {
                    int id = int.Parse(arr[i]);
                    GameObject obj = Instantiate(m_ItemPrefab);
                    if (null != obj)
                    {
                        obj.SetActive(true);
                        // The clone is parented to the grid with scale and position reset so it
                        // appears at the grid's scale.
                        obj.transform.parent = m_Grid.transform;
                        obj.transform.localScale = Vector3.one;
                        obj.transform.localPosition = Vector3.zero;
                        ItemIconBase item = obj.GetComponent<ItemIconBase>();
                        if (null != item)
                        {
                            item.F_Refresh(id);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks run in order: the event config exists, the linked activity is open, a record
        /// exists, and attempts remain or helping is allowed.
        /// </summary>
        protected bool CommonCheck()
        {
            object[] objArr = null;
            if (m_EventCfg == null)
            {
                return false;
            }

            // An activity id of 0 or less skips the open check. If the activity is closed but
            // message 151005 is not configured, no tip is shown and the later checks still run.
            if (m_EventCfg.q_activity_id > 0 && !Scence.Battle.ActivityMgr.GetInstance().V_Model.F_IsActivityOpen(m_EventCfg.q_activity_id))
            {
                Data.Config.CSystemmessage csConfig = Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(151005);
                if (csConfig != null)
                {
                    objArr = new object[1] { csConfig.q_system_message };
                    Core.Panel.UIManager.GetInstance().F_ShowTips(Define.EM_TipsType.SystemTips, objArr, false, true);
                    return false;
                }
            }

            if (m_Data == null)
            {
                return false;
            }

            //如果次数为0，不可协助
            if (m_Data.count == 0 && !Data.Config.ActivityConfigDB.IsCanHelp(m_EventCfg.q_can_help))
            {
                // The record has zero attempts and the event does not allow helping; the tip is
                // shown only if message 151007 exists, but false is returned either way.
                Data.Config.CSystemmessage csConfig = Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(151007);
                if (csConfig != null)
                {
                    objArr = new object[1] { csConfig.q_system_message };
                    Core.Panel.UIManager.GetInstance().F_ShowTips(Define.EM_TipsType.SystemTips, objArr, false, true);
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// Ws the dungeon base F_ refresh.
        /// </summary>
        /// <param name="pDunId">P dun identifier.</param>
        /// <param name="cfg">Config.</param>
        public virtual void F_Refresh(int pDunId, Data.Config.CActiveEvent cfg)
        {
            // The dungeon config is looked up again on each call, so F_Refresh can be reused for
            // different dungeons.
            m_DungeonCfg = MU.Manager.DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(pDunId);
            m_EventCfg = cfg;

            if (m_DungeonCfg == null)
            {
                return;
            }

            // The record is fetched by the dungeon's group rather than by its own id.
            m_Data = MU.Scence.Battle.DungeonMgr.GetInstance().V_Model.F_GetDungeonRecordByGroupId (m_DungeonCfg.q_group);
            
            if (m_Data != null)
            {
                // Attempts are shown as count over q_manual_num; with no record, the label keeps
                // its previous text.
                SetNumText (m_Data.count,m_DungeonCfg.q_manual_num);
            }

            if (cfg != null)
            {
                SetTimeText(cfg.q_open_time,cfg.q_end_time);
                int level = MU.Scence.Battle.BattleMgr.GetInstance ().V_UserModel.V_Level;
                // The required level is shown in red when the player's current level is below it.
                m_LevelLabel.text = level < cfg.q_level ? "[ff0000]" + cfg.q_level : cfg.q_level.ToString();
                m_DescLabel.text = string.Format(Localization.Get("Activity_Tip_Desc"),cfg.q_desc);
                m_TypeLabel.text = Localization.Get(string.Format("Activity_Type_{0}",cfg.q_type));
                InitDropItems(cfg.q_reward_show);
            }
        }
	}
}
