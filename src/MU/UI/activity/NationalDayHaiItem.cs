/*
 * Shows one row of the National Day Hai point list. F_SetData takes a point record and uses its
 * awards field to show a go-to button, a claim button or a finished mask. It fills the title and
 * the job-filtered reward icons from two configs keyed by the record's id. The claim button checks
 * the NationalDayHai function and bag space, then sends the award request. The go-to button runs a
 * chain of gates (function open, activity open, player level), then routes through
 * q_open_ui_welfarehall or q_open_ui and stops at the first route taken.
 */
using System.Collections.Generic;
using static Core.MVC.Notifier;
using Core.MVC;
using UnityEngine;
using MU.Data.Net;
using Core.Panel;
using MU.Define;
using MU.Manager;
using MU.Bag;
using MU.UI.Base;
using MU.Common;
using MU.Scence.Battle;
using MU.Data.Config;
using MU.Task;
namespace MU.UI.activity
{
    public class NationalDayHaiItem : View
    {
        [SerializeField]
        private UILabel m_activityNameL;
        [SerializeField]
        private List<ItemIconBase> rewardList = new List<ItemIconBase>();
        [SerializeField]
        private UIButton m_getRewardBtn;
        [SerializeField]
        private UIButton m_gotoBtn;
        [SerializeField]
        private GameObject m_hasFinishMask;
        /// <summary>
        /// Record from the last F_SetData call; both button handlers read it and do nothing while
        /// it is null.
        /// </summary>
        private NationalHaiPointInfo m_haiPointInfo;
        private int m_rewardCount;
        /// <summary>
        /// Fixed activity event ids used by the 224 and 270 routes in place of the config's
        /// q_function.
        /// </summary>
        private const int nagulID = 12;
        private const int heiAnID = 13;

        protected void Start()
        {
            // Listeners are added once here, so repeated F_SetData calls for new records do not
            // stack handlers.
            EventDelegate.Add(m_getRewardBtn.onClick, F_GetRewardBtnHandler);
            EventDelegate.Add(m_gotoBtn.onClick, F_GotoBtnHandler);
        }

        public void F_SetData(NationalHaiPointInfo haiPointInfo)
        {
            m_haiPointInfo = haiPointInfo;
            // A null record leaves the previous buttons, title and icons as they were.
            if (m_haiPointInfo != null)
            {
                // awards works as a three-way state. 0 shows only the go-to button and 1 shows
                // only the claim button. Any other value, such as 2, shows the finished mask with
                // neither button.
                if (m_haiPointInfo.awards == 0)
                {
                    m_hasFinishMask.SetActive(false);
                    NGUITools.SetActive(m_gotoBtn.gameObject, true);
                    NGUITools.SetActive(m_getRewardBtn.gameObject, false);
                }
                else if (m_haiPointInfo.awards == 1)
                {
                    m_hasFinishMask.SetActive(false);
                    NGUITools.SetActive(m_gotoBtn.gameObject, false);
                    NGUITools.SetActive(m_getRewardBtn.gameObject, true);
                }
                else
                {
                    m_hasFinishMask.SetActive(true);
                    NGUITools.SetActive(m_gotoBtn.gameObject, false);
                    NGUITools.SetActive(m_getRewardBtn.gameObject, false);
                }
                // Two lookups by the same id: cfg from the activity model supplies the reward
                // items, and nationalDayCofigItem from the Hai DB supplies the title text. Without
                // cfg, the title and icons keep their previous content.
                NationalHaiPointConfig cfg = ActivityMgr.GetInstance().V_Model.F_GetNationalHaiPointConfigById(m_haiPointInfo.id);
                CNationalday nationalDayCofigItem = DBMgr.GetInstance().V_HaiDB.F_GetNationalHaiConfigInfo(m_haiPointInfo.id);
                if (cfg != null)
                {
                    // All slots are hidden first, so slots filled by an earlier record with more
                    // matching rewards do not stay visible.
                    for (int i = 0; i < rewardList.Count; i++)
                    {
                        rewardList[i].gameObject.SetActive(false);
                    }
                    // The title is the text followed by times/point. For example, text T with
                    // times 2 and point 5 gives T(2/5).
                    m_activityNameL.text = string.Format("{0}({1}/{2})", nationalDayCofigItem.q_txt, haiPointInfo.times, haiPointInfo.point);
                    var role_type = BattleMgr.GetInstance().V_UserModel.V_Job;
                    ItemIconBase itemBase = null;
                    // j walks every reward item, while i advances only on items whose job matches
                    // the player. Matching rewards therefore pack into the first slots in config
                    // order. Example: four rewards where only the second and fourth match fill
                    // slots 0 and 1. The loop ends when either list runs out, so matching rewards
                    // beyond rewardList.Count are not shown.
                    for (int i = 0, j = 0; j < cfg.rewardItems.Count && i < rewardList.Count; j++)
                    {
                        if (UtilJob.F_JudgeCurJobProfession(cfg.rewardItems[j].job.ToString(), role_type))
                        {
                            itemBase = rewardList[i++];
                            itemBase.gameObject.SetActive(true);
                            itemBase.F_Refresh(cfg.rewardItems[j].ItemId);
                            // Any bind value above zero marks the icon as bound; zero or below
                            // shows it unbound.
                            itemBase.F_SetBind(cfg.rewardItems[j].bind > 0);
                            itemBase.F_SetNum(cfg.rewardItems[j].num);
                        }
                    }
                }
            }
        }
        protected override void OnDestroy()
        {
        }
        private void F_GetRewardBtnHandler()
        {
            // Claiming is refused while NationalDayHai is closed. The 999036 message is shown only
            // if that config exists, and the handler returns either way.
            if (!FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.NationalDayHai))
            {
                var msg = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(999036);
                if (msg != null)
                {
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { msg.q_system_message });
                }
                return;
            }
            if (m_haiPointInfo != null)
            {
                if (BagMgr.GetInstance().V_BagModel.F_GetPackSpace() >= m_rewardCount)
                {
                    // The point row sends true with the record id. NationalDayRewardItem uses the
                    // same request with false and its tier id.
                    ActivityMgr.GetInstance().V_NetLogic.F_ReqActivityNationalHaiPointAwardMessage(true, m_haiPointInfo.id);
                }
                else
                {
                    // When bag space is short, the 278001 message is shown and no request is sent.
                    var msg = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(278001);
                    if (msg != null)
                    {
                        UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { msg.q_system_message });
                    }
                }
            }
        }
        private void F_GotoBtnHandler()
        {
            // Same function gate as the claim path, but with message 192007.
            if (!FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.NationalDayHai))
            {
                var msg = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(192007);
                if (msg != null)
                {
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { msg.q_system_message });
                }
                return;
            }

            if (m_haiPointInfo != null)
            {
                CNationalday haiConfig = DBMgr.GetInstance().V_HaiDB.F_GetNationalHaiConfigInfo(m_haiPointInfo.id);
                if (haiConfig != null)
                {
                    // q_hai_type 1 treats q_function as a function id that must be open. Any other
                    // type treats q_function as an activity event id, which is checked for
                    // activity open and then for the required level.
                    if (haiConfig.q_hai_type == 1)
                    {
                        if (!FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen((EM_QFunction)haiConfig.q_function))
                        {
                            var msg = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(999030);
                            if (msg != null)
                            {
                                object[] tmpParam = { msg.q_system_message };
                                UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, tmpParam);
                            }
                            return;
                        }
                    }
                    else
                    {
                        var activeEvent = DBMgr.GetInstance().V_ActivityConfigDB.F_GetActivityEventInfo(haiConfig.q_function);
                        // If no event config exists for q_function, no gate applies here and
                        // routing continues below.
                        if (activeEvent != null)
                        {
                            CSystemmessage cs = null;
                            // A closed activity selects message 192005. Otherwise, a player level
                            // below q_need_level selects 192006. A missing open-level config skips
                            // the level check.
                            if (!ActivityMgr.GetInstance().V_Model.F_IsActivityOpen(activeEvent.q_activity_id))
                            {
                                cs = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(192005);
                            }
                            else
                            {
                                var activeOpenLevel = DBMgr.GetInstance().V_ActivityOpenConfigDB.F_GetActivityOpenInfo(activeEvent.q_activity_id);
                                var playLevel = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.LEVEL);
                                if (activeOpenLevel != null && activeOpenLevel.q_need_level > playLevel)
                                {
                                    cs = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(192006);
                                }
                            }

                            // Navigation stops only when a message config was found. If none was
                            // selected or found, cs stays null and routing continues.
                            if (cs != null)
                            {
                                object[] tmpParam = { cs.q_system_message };
                                UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, tmpParam);
                                return;
                            }
                        }
                    }
                    //已经处理了功能未开启跟活动未开启了

                    //先判断那个页签有没有开出来
                    if (!string.IsNullOrEmpty(haiConfig.q_open_ui_welfarehall))
                    {
                        // The string is read as tabId_functionType. For example, "5_30" gives tab
                        // 5 and function type 30. The welfare hall opens only when that function
                        // type is open and tab 5 is open in the hall; otherwise routing falls
                        // through to q_open_ui. A string with one part skips this check, and
                        // int.Parse throws on non-numeric parts.
                        string[] tabIdList = haiConfig.q_open_ui_welfarehall.Trim().Split('_');
                        if (tabIdList.Length > 1)
                        {
                            int tabId = int.Parse(tabIdList[0]);
                            int welfarehallType = int.Parse(tabIdList[1]);
                            if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionOpen((EM_FunctionType)welfarehallType) && WelfareHallMgr.GetInstance().V_Model.F_IsActivityOpenInWelfareHall(tabId))
                            {
                                UIManager.GetInstance().F_ShowWin(EM_WinType.WinWelfareHall, true);
                                return;
                            }
                        }
                    }

                    // The first '_' part of q_open_ui selects the route. int.Parse is run again in
                    // each branch, so a non-numeric first part throws before any route runs.
                    string[] data = haiConfig.q_open_ui.Split('_');
                    if (int.Parse(data[0]) == 257)//打开天才活动界面
                    {
                        // Switches the tab only on a WinGeniusActivity that already exists, using
                        // data[1] as the tab index. When no such window exists, nothing happens
                        // and nothing is opened.
                        BaseWindow baseWin = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinGeniusActivity);
                        if (baseWin != null)
                        {
                            WinGeniusActivity winHordor = (WinGeniusActivity)baseWin;
                            winHordor.F_ShowIndexTab(int.Parse(data[1]));
                        }
                    }
                    else if (int.Parse(data[0]) == 224)//纳亚古尔
                    {
                        // The event is looked up by the fixed nagulID. If it is missing, the
                        // window is not opened at all.
                        var activeEvent = DBMgr.GetInstance().V_ActivityConfigDB.F_GetActivityEventInfo(nagulID);
                        if (activeEvent != null)
                        {
                            UIManager.GetInstance().F_ShowWin(EM_WinType.WinNargul, true, delegate (BaseWindow v)
                            {
                                WinNargul win = v as WinNargul;
                                win.F_Refresh(activeEvent.q_dungeon_id, activeEvent);
                            });
                        }
                    }
                    else if (int.Parse(data[0]) == 134)//魔多
                    {
                        // Unlike the 224 route, the window opens first and the event for
                        // q_function is fetched inside the callback. If the event is missing, the
                        // window stays open without a refresh.
                        UIManager.GetInstance().F_ShowWin(EM_WinType.WinMordor, true, delegate (BaseWindow v)
                        {
                            WinMordor win = v as WinMordor;
                            var activeEvent = DBMgr.GetInstance().V_ActivityConfigDB.F_GetActivityEventInfo(haiConfig.q_function);
                            if (activeEvent != null)
                            {
                                win.F_Refresh(activeEvent.q_dungeon_id, activeEvent);
                            }
                        });
                    }
                    else if (int.Parse(data[0]) == 127)//奥马尔
                    {
                        // The callback asks the server for the panel data before initialising the
                        // window with the event's dungeon id and its own id.
                        UIManager.GetInstance().F_ShowWin(EM_WinType.WinAngmar, true, (BaseWindow baseWin) =>
                        {
                            DungeonMgr.GetInstance().V_NetLogic.F_ReqAugmarPanelData();

                            WinAngmar tmpInstance = baseWin as WinAngmar;
                            var activeEvent = DBMgr.GetInstance().V_ActivityConfigDB.F_GetActivityEventInfo(haiConfig.q_function);
                            if (tmpInstance != null)
                            {
                                tmpInstance.F_Init(activeEvent.q_dungeon_id, activeEvent.q_id);
                            }
                        });
                    }
                    else if (int.Parse(data[0]) == 270)//黑暗料理
                    {
                        // The event is looked up by the fixed heiAnID. If it is missing, nothing
                        // opens.
                        var activeEvent = DBMgr.GetInstance().V_ActivityConfigDB.F_GetActivityEventInfo(heiAnID);
                        if (activeEvent != null)
                        {
                            UIManager.GetInstance().F_ShowWin(EM_WinType.WinDungeonRound, true, v =>
                            {
                                WinDungeonRound win = v as WinDungeonRound;
                                win.F_Refresh(activeEvent);
                            });
                        }
                    }
                    else if (int.Parse(data[0]) == 8) //抢每日红包
                    {
                        // Daily task state 0 runs the active daily task and closes WinNationalDay
                        // if it is open. States 1 and 2 use the generic jump with the full
                        // q_open_ui string. Any other value does nothing.
                        int index = TaskMgr.GetInstance().v_model.F_GetDailyTaskState();
                        if (index == 0)
                        {
                            TaskMgr.GetInstance().v_model.F_RunActiveDailyTask();

                            BaseWindow window = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinNationalDay);
                            if (window != null)
                            {
                                UIManager.GetInstance().F_CloseWin(EM_WinType.WinNationalDay);
                            }
                        }
                        else if (index == 1 || index == 2)//目前可接或进行中：直接查找任务跳转
                        {
                            Util.F_FastToOtherPanel(haiConfig.q_open_ui);
                        }
                    }
                    else
                    {
                        // Every other first part hands the whole q_open_ui string to the generic
                        // panel jump.
                        Util.F_FastToOtherPanel(haiConfig.q_open_ui);
                    }
                }
            }
        }
    }
}
