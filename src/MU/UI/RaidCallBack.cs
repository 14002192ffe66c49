/*
 * Static helpers that decide whether the player may open a raid (mop-up) window for a dungeon, and
 * otherwise show a system tip explaining why not. OnRaidButtonClick reads the dungeon's config and
 * applies checks in order: an optional VIP shortcut, the player's level, a network-side raid gate,
 * and then the rule in q_raid_condition. It then either calls ShowRaidWindow or builds a message
 * from system-message templates. ShowMessgae and the inline grade branch fill the same [#s1],
 * [#s2] and [#s3] placeholders.
 */
using UnityEngine;
using System.Collections.Generic;
using MU.Scence.Battle;
using MU.Manager;
using Core.Timer;
using MU.Data.Net;
using MU.Data.Config;
using Core.Panel;
using MU.Common;
using MU.Define;

namespace MU.UI
{
    public class RaidCallBack {

        /// <summary>
        /// Only shows the localized design_raid_desc10 text as a system tip.
        /// </summary>
        public static void PreventRaid() {
            string str = Localization.Get("design_raid_desc10");
            Core.Panel.UIManager.GetInstance().F_ShowTips(MU.Define.EM_TipsType.SystemTips, new object[] { str }, false, true);
        }

        /// <summary>
        /// The fun callback is used only when isVip is true.
        /// </summary>
        public static void OnRaidButtonClick(MU.Define.EM_WinType winType, int curDungeonId, bool isVip = false, vipCallBack fun=null) {
            CDungeonBase info = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(curDungeonId);
            string message = string.Empty;
            if (isVip)
            {
                RecordBean record = DungeonMgr.GetInstance().V_Model.F_GetDungeonRecordByGroupId(info.q_group);
                // In VIP mode, a group record with a zero count hands control to the callback and
                // skips every later check.
                if (record != null && record.count == 0)
                {
                    fun();
                    return;
                }
            }
            if (BattleMgr.GetInstance().V_UserModel.V_Level >= info.q_raid_level) {
                // The network logic can veto the raid, in which case the method returns without
                // showing any tip here.
                if (!DungeonMgr.GetInstance().V_NetLogic.F_IsCanRaid(curDungeonId))
                {
                    return;
                }

                // q_raid_condition has the form "type" or "type_dungeonId"; int.Parse throws on a
                // non-numeric type.
                string[] dataConditions = info.q_raid_condition.Split('_');
                if (dataConditions.Length > 0) {
                    int conditionType = int.Parse(dataConditions[0]);

                    //-1表示不需要满足条件,0表示需要通过相应难度的副本,1-5表示评价大于等于某个值
                    if (conditionType == -1) {
                        // Dungeons of q_type 35 open the raid window without any group progress
                        // check.
                        if (info.q_type == 35) {
                            ShowRaidWindow(winType, curDungeonId);
                        }
                        else {
                            RecordBean record = DungeonMgr.GetInstance().V_Model.F_GetDungeonRecordByGroupId(info.q_group);
                            if (record != null) {
                                // Otherwise the group's record must be complete; if it is not, the
                                // tip names the first dungeon in the group.
                                if (record.isComplete) {
                                    ShowRaidWindow(winType, curDungeonId);
                                } else {
                                    string lvStr = string.Empty;
                                    List<CDungeonBase> dunList = DBMgr.GetInstance().V_DungeonConfigDB.F_GetAllGroupDungeonInfo(info.q_group);
                                    if (dunList.Count > 0) {
                                        ShowMessgae(lvStr, message, dunList[0]);
                                        return;
                                    }
                                }
                            }
                        }

                    }

                    // Rules that reference another dungeon need exactly two parts; a condition
                    // with more parts gets no handling beyond the -1 branch.
                    if (dataConditions.Length == 2) {
                        int conditionDID = int.Parse(dataConditions[1]);
                        if (conditionType == 0) {
                            // Type 0 requires the referenced dungeon to appear in the list of
                            // first completions.
                            if (DungeonMgr.GetInstance().V_Model.V_FirstCompletes.IndexOf(conditionDID) == -1) {
                                string lvStr = string.Empty;
                                CDungeonBase dInfo = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(conditionDID);
                                ShowMessgae(lvStr, message, dInfo);
                            }
                            else {
                                ShowRaidWindow(winType, curDungeonId);
                            }

                        }
                        else {

                            // Types 1 to 5 compare grades, where a lower appraise value is a
                            // better grade. For example, "3_1001" needs B or better on dungeon
                            // 1001, so appraise 2 (A) opens the window and appraise 4 (C) shows
                            // the tip.
                            List<RaidAppraiseBean> _list = DungeonMgr.GetInstance().V_Model.V_DungeonAppraiseList;

                            bool isCanRaid = false;
                            for (int i = 0; i < _list.Count; i++) {
                                if (_list[i].dungeonId == conditionDID && _list[i].appraise <= conditionType) {
                                    ShowRaidWindow(winType, curDungeonId);
                                    isCanRaid = true;
                                    break;
                                }
                            }

                            if (!isCanRaid) {
                                string appraciseStr = string.Empty;
                                CSystemmessage base_info = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(117075);

                                // Maps the rule type back to its grade letter for [#s1]; any other
                                // type leaves [#s1] empty.
                                switch (conditionType) {
                                    case 1:
                                        appraciseStr = "S";
                                        break;
                                    case 2:
                                        appraciseStr = "A";
                                        break;
                                    case 3:
                                        appraciseStr = "B";
                                        break;
                                    case 4:
                                        appraciseStr = "C";
                                        break;
                                    case 5:
                                        appraciseStr = "D";
                                        break;

                                }

                                CDungeonBase cDInfo = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(conditionDID);
                                string msg = base_info.q_system_message.Replace("[#s1]", appraciseStr);
                                message = msg;

                                if (cDInfo != null) {
                                    // [#s2] is the referenced dungeon's minimum level as formatted
                                    // by Util, and [#s3] is its name.
                                    message = message.Replace("[#s2]", Util.F_ChageToSoulLevelSt(cDInfo.q_level_min));
                                    message = message.Replace("[#s3]", cDInfo.q_name);
                                }

                                if (base_info != null) {
                                    UIManager.GetInstance().F_ShowTips(MU.Define.EM_TipsType.SystemTips, new object[] { message }, false, true);
                                }
                            }

                        }
                    }
                }





            }
            else {
                // When the player's level is too low, template 117074 shows the required raid
                // level in [#s1].
                CSystemmessage base_info = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(117074);
                message = base_info.q_system_message.Replace("[#s1]", Util.F_ChageToSoulLevelSt(info.q_raid_level));

                if (base_info != null) {
                    UIManager.GetInstance().F_ShowTips(MU.Define.EM_TipsType.SystemTips, new object[] { message }, false, true);
                }


            }


        }


        /// <summary>
        /// Only WinMopUp and WinMopUpRound are opened, each initialized with the dungeon id; any
        /// other window type does nothing.
        /// </summary>
        private static void ShowRaidWindow(EM_WinType winType, int curDungeonId) {
            switch (winType) {
                case EM_WinType.WinMopUp:
                    Core.Panel.UIManager.GetInstance().F_ShowWin(EM_WinType.WinMopUp, true, (view) => {
                        WinMopUp win = view as WinMopUp;
                        if (win != null) {
                            win.F_Init(curDungeonId);
                        }
                    }, true, false, false);
                    break;
                case EM_WinType.WinMopUpRound:
                    Core.Panel.UIManager.GetInstance().F_ShowWin(EM_WinType.WinMopUpRound, true, (view) => {
                        WinMopUpRound win = view as WinMopUpRound;
                        if (win != null) {
                            win.F_Init(curDungeonId);
                        }
                    }, true, false, false);
                    break;
            }
        }

        /// <summary>
        /// Fills template 117075 with str as [#s1] and info's level and name; the incoming message
        /// value is discarded. Both callers pass an empty str, so the grade placeholder ends up
        /// blank.
        /// </summary>
        private static void ShowMessgae(string str, string message, CDungeonBase info) {
            CSystemmessage base_info = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(117075);
            message = base_info.q_system_message.Replace("[#s1]", str);

            if (info != null) {
                message = message.Replace("[#s2]", Util.F_ChageToSoulLevelSt(info.q_level_min));
                message = message.Replace("[#s3]", info.q_name);
            }

            if (base_info != null) {
                UIManager.GetInstance().F_ShowTips(MU.Define.EM_TipsType.SystemTips, new object[] { message }, false, true);
            }
        }


        /// <summary>
        /// Signature of the callback run by the VIP shortcut in OnRaidButtonClick.
        /// </summary>
        public delegate void vipCallBack();
    }
}
