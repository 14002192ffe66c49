/*
 * Decides whether activities are available and whether the AR view can open, reading configuration
 * from DBMgr and player state from other managers. F_IsActivityOPen checks guild membership, level
 * and function unlock for one activity config. F_IsInOpenTime matches the server-time weekday
 * against a day list in a start-time string, and F_IsActiviytInOpenTime passes it a config looked
 * up by id. F_ToOpenAR runs a chain of device and map checks, showing a system tip and stopping at
 * the first failure. The single instance is created lazily and calls its network logic's
 * F_InitEvent at construction.
 */
using UnityEngine;
using System.Collections.Generic;
using MU;
using System;
using MU.Define;
using Core.Panel;
using MU.Data.Config;
using MU.Property;
using MU.Manager;
using MU.Scence.Battle.Model;
using MU.Tool;
using MU.Scence.Battle.Logic;

namespace MU.Scence.Battle
{
    public class ActivityMgr
    {
        public ActivityNetLogic V_NetLogic;
        public ActivityModel V_Model;

        public bool V_NotifyWhenFromLoginScene;

        private static ActivityMgr m_sInstance = null;

        private ActivityMgr()
        {
            V_Model = new ActivityModel();
            V_NetLogic = new ActivityNetLogic();
            V_NetLogic.F_InitEvent();
            V_NotifyWhenFromLoginScene = false;
        }


        /// <summary>
        /// Checks run in a fixed order: AR support, dungeon map, listed maps, camera present,
        /// camera enabled. Only when all of them pass is the WinArApp window shown. If a message
        /// config is missing, the tip is skipped but the method still returns.
        /// </summary>
        public void F_ToOpenAR()
        {
            if(!PhoneHelper.GetInstance().F_ISHaveAR())
            {
                CSystemmessage systemMsgConfigNotHaveAR = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(202006);
                if(systemMsgConfigNotHaveAR != null)
                {
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { systemMsgConfigNotHaveAR.q_system_message }, false);
                }
                return;
            }
            else if(SceneMgr.GetInstance().V_IsDungeonMap)
            {
                CSystemmessage systemMsgConfigMapNotSupport = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(202004);
                if(systemMsgConfigMapNotSupport != null)
                {
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { systemMsgConfigMapNotSupport.q_system_message }, false);
                }
                return ;
            }
            else
            {
                CGlobal nogameglobal =  DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(894);
                if(nogameglobal != null)
                {
                    // Blocks the AR view when the text of the current map id appears in the global
                    // config's string value.
                    if(nogameglobal.q_string_value.Contains(SceneMgr.GetInstance().V_CurrentMapId.ToString()))
                    {
                        CSystemmessage systemMsgConfigMapNotSupport = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(202004);
                        if(systemMsgConfigMapNotSupport != null)
                        {
                            UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { systemMsgConfigMapNotSupport.q_system_message }, false);
                        }
                        return ;
                    }
                }


                if(!PhoneHelper.GetInstance().F_GetHasCamera())
                {
                    CSystemmessage systemMsgConfigCameraNotSupport = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(202001);
                    if(systemMsgConfigCameraNotSupport != null)
                    {
                        UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { systemMsgConfigCameraNotSupport.q_system_message }, false);
                    }
                    return ;
                }
                else if(!PhoneHelper.GetInstance().F_GetOpenCamera())
                {
                    CSystemmessage systemMsgNotOpenCamera = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(202002);
                    if(systemMsgNotOpenCamera != null)
                    {
                        UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { systemMsgNotOpenCamera.q_system_message }, false);
                    }
                    return ;
                }
                else
                {
                    UIManager.GetInstance().F_ShowWin(EM_WinType.WinArApp, false);
                    return ;
                }
            }

        }
        public static ActivityMgr GetInstance()
        {
            if(m_sInstance == null)
            {
                m_sInstance = new ActivityMgr();
            }

            return m_sInstance;
        }

        /// <summary>
        /// 活动是否开启
        /// </summary>
        public bool F_IsActivityOPen(CActiveEvent cfg)
        {
            // Guild activities are closed while the player's guild id is 0.
            if(cfg.q_type == (int)EM_ActivityType.GUILD_ACTIVITY &&  Guild.GuildMgr.GetInstance().v_model.V_GuildId == 0)
            {
                return false;
            }

            // Example: q_level 30 with player level 25 gives false.
            if (cfg.q_level > BattleMgr.GetInstance().V_UserModel.V_Level)
            {
                return false;
            }

            // Once the guild and level checks pass, a positive function id alone decides the
            // result; 0 or a negative value opens the activity.
            if (cfg.q_function_id > 0)
            {
                return FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen((EM_QFunction)cfg.q_function_id);
            }

            return true;
            

        }

        /// <summary>
        /// 当前时间是否在开启时间内
        /// </summary>
        public bool F_IsInOpenTime(String startTime, string endTime)
        {
            // An empty start time or "-1" means there is no day restriction.
            if (string.IsNullOrEmpty(startTime) || startTime == "-1")
            {
                return true;
            }

            // Entries are separated by '|'. Each entry is a day number, optionally followed by '_'
            // and more text, which is stored as that day's value. int.Parse throws on a
            // non-numeric day.
            string[] par = startTime.Split('|');
            Dictionary<int, string> startTimeDic = new Dictionary<int, string>();
            List<int> days = new List<int>();
            for (int i=0; i<par.Length; ++i)
            {
                if (string.IsNullOrEmpty(par[i]))
                {
                    continue;
                }
                string[] dayEnd = par[i].Split('_');
                int n = dayEnd.Length;
                if (n < 1)
                {
                    continue;
                }

                string splitEnd = string.Empty;
                if (n > 1)
                {
                    splitEnd = dayEnd[1];
                }

                int key = int.Parse(dayEnd[0]);
                if (!days.Contains(key))
                {
                    days.Add(key);
                }
                // A repeated day keeps the value of its last entry.
                startTimeDic[key] = splitEnd;

            }

            DateTime dt = DateTime.MinValue;
            // Server time is seconds since 1970, added to the epoch converted to local time, so
            // the weekday is the local one.
            DateTime originTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            dt = originTime.AddSeconds(BattleMgr.V_ServerTime);

            // Shifts DayOfWeek to 1 for Sunday through 7 for Saturday. For example, startTime
            // "2|4" on a Wednesday (DayOfWeek 3) gives day 4 and returns true; on a Thursday it
            // gives 5 and returns false.
            int day = (int)dt.DayOfWeek + 1;
            // A -1 entry anywhere in the list matches every day.
            if (startTimeDic.ContainsKey(-1))
            {
                day = -1;
            }
           
            if (startTimeDic.ContainsKey(day))
            {
                return true;
            }



            return false;

        }
        /// <summary>
        /// 当前活动是否在开启时间内
        /// </summary>
        public bool F_IsActiviytInOpenTime(int iQid)
        {
            // An unknown activity id returns false.
            CActiveEvent cevcfg = DBMgr.GetInstance().V_ActivityConfigDB.F_GetActivityEventInfo(iQid);
            if (cevcfg != null)
            {
                return F_IsInOpenTime(cevcfg.q_open_time, cevcfg.q_end_time);
            }

            return false;

        }
   
    }
}
