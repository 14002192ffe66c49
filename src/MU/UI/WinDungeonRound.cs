/*
 * Drives the experience-dungeon panel. F_Refresh picks the dungeon tier that fits the player's
 * level, then fills the opening-time, level, description, type, remaining-count and reward labels.
 * The chosen tier, the event config and the group record are kept in fields that the enter, mop-up
 * and buy-count handlers read later, so F_Refresh must have run and found a record before
 * OnClickEnter acts. Entering checks free bag space first, and a remaining count of zero is sent
 * to OnAddCount, which opens a purchase window or a VIP tip, or shows a limit message. A
 * successful VIP opening re-reads the remaining count.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using Core.Net;
using Core.Panel;

using MU.Data;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using MU.UI;
using MU.UI.Base;
using UI;
using static Core.MVC.Notifier;

namespace MU.UI
{
    /// <summary>
    /// 经验副本
    /// </summary>

    public class WinDungeonRound : BaseWindow
    {
        [SerializeField]
        private UILabel m_TimeLabel;
        [SerializeField]
        private UILabel m_LastCount;
        [SerializeField]
        private UILabel m_TypeLabel;
        [SerializeField]
        private UILabel m_LevelLabel;
        [SerializeField]
        private UILabel m_DescLabel;
        [SerializeField]
        private UIGrid m_Grid;
        [SerializeField]
        private GameObject m_ItemPrefab;
        /// <summary>
        /// Tier chosen by F_Refresh: the lowest dungeon id in the event's group whose maximum level
        /// is at least the player's level. The other handlers dereference it without a null check.
        /// </summary>
        private CDungeonBase m_DungeonCfg;
        private CActiveEvent m_EventCfg;
        /// <summary>
        /// Record for the chosen tier's group, set by refreshRemainCount. CommonCheck refuses to
        /// enter while it is null.
        /// </summary>
        private MU.Data.Net.RecordBean m_Data;
        /// <summary>
        /// Set by the code that opens the window before Start runs. When true, the buy-count flow
        /// starts by itself shortly after opening.
        /// </summary>
        public bool m_IsBuyTime = false;
        [SerializeField]
        private UIButton m_BtnMopUpDungeon;

        public WinDungeonRound()
        {

        }

        protected override void Start()
        {
            base.Start();
            // Hands the VIP model to the base window before the model event below is bound.
            this.Init(BattleMgr.GetInstance().V_VipNetLogic.V_Model);
            // When VIP is opened, the daily total changes, so the remaining-count label is
            // rebuilt.
            BindModel(EM_VipEvent.OpenVIPSuccess, refreshRemainCount);
            EventDelegate.Add(m_BtnMopUpDungeon.onClick, OnClickBtnMopUpDungeon);
            if (m_IsBuyTime)
            {
                // Unity's string-based Invoke delays the call by half a second. OnAddCount cancels
                // any pending call itself, so calling it directly as well does not run it twice.
                Invoke("OnAddCount",0.5f);
            }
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

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinDungeonRound;
        }

        /// <summary>
        /// Builds the opening-time label from "day_time" entries separated by '|', with matching
        /// end times in endTxt. For example, with txt "3_10:00" and endTxt "3_12:00" on a Tuesday,
        /// the label shows "10:00-12:00" in the [e2be6e] NGUI colour.
        /// </summary>
        private void SetTimeText(string txt, string endTxt)
        {
            // The whole string "-1" means the dungeon is always open, so no parsing is done.
            if (txt == "-1")
            {
                m_TimeLabel.text = Localization.Get("design_Dungeon_TimeDetail_AllOpen");
                return;
            }
            string[] tArry = txt.Split('|');
            Dictionary<int, string> tTempDic = new Dictionary<int, string>();
            Dictionary<int, string> tTempEndDic = new Dictionary<int, string>();
            string[] tArry2 = string.IsNullOrEmpty(endTxt) ? new string[0] : endTxt.Split('|');
            List<int> tDayList = new List<int>();
            for (int i = 0; i < tArry.Length; i++)
            {
                string[] tTimeArry = tArry[i].Split('_');
                int tLen = tTimeArry.Length;
                if (tLen < 1)
                {
                    continue;
                }
                string tTimeTxt = string.Empty;
                if (tLen > 1)
                {
                    tTimeTxt = tTimeArry[1];
                }
                // The day key must be an integer, otherwise int.Parse throws. A repeated day keeps
                // the last time given, but appears in tDayList only once.
                int tDayKey = int.Parse(tTimeArry[0]);
                if (!tDayList.Contains(tDayKey))
                {
                    tDayList.Add(tDayKey);
                }
                tTempDic[tDayKey] = tTimeTxt;
            }

            for (int i = 0; i < tArry2.Length; i++)
            {
                string[] tTimeArry = tArry2[i].Split('_');
                int tLen = tTimeArry.Length;
                if (tLen < 1)
                {
                    continue;
                }
                string tTimeTxt = string.Empty;
                if (tLen > 1)
                {
                    tTimeTxt = tTimeArry[1];
                }
                int tDayKey = int.Parse(tTimeArry[0]);
                if (!tDayList.Contains(tDayKey))
                {
                    tDayList.Add(tDayKey);
                }
                tTempEndDic[tDayKey] = tTimeTxt;
            }
            // Day key -1 applies every day and takes precedence over any weekday entries.
            if (tTempDic.ContainsKey(-1))
            {
                if (tTempEndDic.ContainsKey(-1))
                {
                    m_TimeLabel.text = string.Format("[e2be6e]{0}-{1}", tTempDic[-1], tTempEndDic[-1]);
                }
                else
                {
                    m_TimeLabel.text = string.Format("[e2be6e]{0}", tTempDic[-1]);
                }
                return;
            }
            DateTime tDateTime = DateTime.MinValue;
            // Server time is seconds since 1970, measured from the local-time epoch. DayOfWeek + 1
            // maps Sunday to 1 and Saturday to 7, which is how the day keys are numbered.
            DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            tDateTime = startTime.AddSeconds(BattleMgr.V_ServerTime);
            int tDayValue = (int)tDateTime.DayOfWeek + 1;
            if (tTempDic.ContainsKey(tDayValue))
            {
                if (tTempEndDic.ContainsKey(tDayValue))
                {
                    txt = string.Format("[e2be6e]{0}-{1}", tTempDic[tDayValue], tTempEndDic[tDayValue]);
                }
                else
                {
                    txt = string.Format("[e2be6e]{0}", tTempDic[tDayValue]);
                }
            }
            else
            {
                // Today is not an open day, so every listed day is named instead, in first-seen
                // order: start entries first, then days that appear only in endTxt.
                List<string> tTxtList = new List<string>();
                for (int i = 0; i < tDayList.Count; i++)
                {
                    tTxtList.Add(Localization.Get(string.Format("Activity_Day_{0}", tDayList[i])));
                }
                txt = string.Format(Localization.Get("Activity_Tip_4"), string.Join(Localization.Get("script_WinDungeonRound_desc0"), tTxtList.ToArray()));
            }
            m_TimeLabel.text = txt;
        }

        /// <summary>
        /// The reward string is a list of item ids separated by ';'. Each id clones the prefab
        /// under the grid and refreshes its icon. An id that is not an integer makes int.Parse
        /// throw.
        /// </summary>
        private void InitDropItems(string txt)
        {
            if (!string.IsNullOrEmpty(txt))
            {
                string[] tArry = txt.Split(';');
                if (tArry.Length > 0)
                {
                    for (int i = 0; i < tArry.Length; i++)
                    {
                        var tId = int.Parse(tArry[i]);
                        GameObject tCloned = Instantiate(m_ItemPrefab);
                        if (null != tCloned)
                        {
                            tCloned.SetActive(true);
                            // The clone is parented to the grid and its scale and position are
                            // reset, so the grid's layout starts from a clean transform.
                            tCloned.transform.parent = this.m_Grid.transform;
                            tCloned.transform.localScale = Vector3.one;
                            tCloned.transform.localPosition = Vector3.zero;
                            ItemIconBase tItemIconBase = tCloned.GetComponent<ItemIconBase>();
                            if (null != tItemIconBase)
                            {
                                tItemIconBase.F_Refresh(tId);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A count of zero or less shows 0 in red, closed by NGUI's [-] tag. For example, (-1, 5)
        /// shows "[ff0000]0[-]/5", while (3, 5) shows "3/5".
        /// </summary>
        private void SetNumText(int num, int TotalNum)
        {
            if (num <= 0)
            {
                m_LastCount.text = string.Format("[ff0000]{0}[-]/{1}", 0, TotalNum);
            }
            else
            {
                m_LastCount.text = num.ToString() + "/" + TotalNum;
            }
        }

        /// <summary>
        /// Accepts params so it can serve as a model event handler; the arguments are ignored. It
        /// does nothing before F_Refresh has chosen a tier.
        /// </summary>
        public void refreshRemainCount(params object[] args)
        {
            m_Data = DungeonMgr.GetInstance().V_Model.F_GetDungeonRecordByGroupId(m_DungeonCfg.q_group);
            if (m_Data != null)
            {
                // The daily total is the tier's base count plus the VIP bonus. For example, a base
                // of 2 and a bonus of 1 with 1 left shows "1/3".
                SetNumText(m_Data.count, m_DungeonCfg.q_manual_num + BattleMgr.GetInstance().V_VipNetLogic.V_Model.m_VipInfo.darkEntrance);
            }
        }

        /// <summary>
        /// Call this after opening the window. It chooses the tier, then fills the labels and
        /// spawns the reward icons.
        /// </summary>
        public void F_Refresh(CActiveEvent cfg)
        {
            m_EventCfg = cfg;
            var list = DBMgr.GetInstance().V_DungeonConfigDB.F_GetAllGroupDungeonInfo(cfg.q_group);
            // The list is sorted by ascending dungeon id so that the first tier passing the level
            // test is the lowest one. For example, with tiers 101 (max level 50) and 102 (max
            // level 100), a level-60 player gets 102.
            list.Sort((CDungeonBase o1, CDungeonBase o2) => { return o1.q_dungeonid - o2.q_dungeonid; });
            int roleLevle = BattleMgr.GetInstance().V_UserModel.V_Level;//我的等级
            for (int i = 0; i < list.Count; i++)
            {
                CDungeonBase config = list[i];
                if (roleLevle <= config.q_level_max)
                {
                    m_DungeonCfg = config;
                    break;
                }
            }
            // If no tier's maximum level reaches the player's level, the method stops here and no
            // labels are filled.
            if (m_DungeonCfg == null) return;
            refreshRemainCount();

            if (cfg != null)
            {
                SetTimeText(cfg.q_open_time, cfg.q_end_time);
                int myLevel = BattleMgr.GetInstance().V_UserModel.V_Level;
                // The required level is shown in red when the player is below it.
                m_LevelLabel.text = myLevel < cfg.q_level ? "[ff0000]" + cfg.q_level : cfg.q_level.ToString();
                m_DescLabel.text = cfg.q_desc;
                m_TypeLabel.text = Localization.Get(string.Format("Activity_Type_{0}", cfg.q_type));
            }

            this.InitDropItems(cfg.q_reward_show);
        }

        /// <summary>
        /// Both fields are filled only by F_Refresh through refreshRemainCount, so entering is
        /// refused until that has succeeded.
        /// </summary>
        private bool CommonCheck()
        {
            if (m_EventCfg == null)
            {
                return false;
            }
            if (m_Data == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks bag space before sending the enter request. In both branches, a remaining count
        /// of zero goes to the buy-count flow instead of entering.
        /// </summary>
        public void OnClickEnter()
        {
            if (this.CommonCheck())
            {
                if (m_DungeonCfg != null)
                {
                    var checkLevel = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(727).q_int_value;
                    var check = SoulGatherMgr.F_GetInstance().v_model.GetLeftBagNum();
                    // When free bag slots are below the global configured threshold, a two-button
                    // alert asks the player first.
                    if (check < checkLevel)
                    {
                        UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert, null, (view) =>
                        {
                            var twoAlert = view as SystemTwoAlert;
                            if (twoAlert != null)
                            {
                                CSystemmessage tConfig = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(184009);//经验副本进入
                                twoAlert.F_Refresh(tConfig.q_system_message, string.Empty, Localization.Get("design_hazm_desc24"), string.Empty, 0);
                            }
                        }, (alertType, objs) =>
                        {
                            if (objs != null && objs.Length > 0)
                            {
                                // The first result reports the player's choice. True opens the
                                // resolve view through a fast jump to another panel; false still
                                // tries to enter.
                                bool tDeal = (bool)objs[0];
                                if (tDeal)
                                {
                                    SoulGatherMgr.F_GetInstance().v_model.V_NeedOpenResolve = true;
                                    MU.Common.Util.F_FastToOtherPanel(9, 14, -1);
                                }
                                else if (!this.VipTip())
                                {
                                    DungeonMgr.GetInstance().V_NetLogic.F_ReqEnterDungeon(m_DungeonCfg.q_dungeonid, 0);
                                }
                            }
                        }, false, false);
                        // The return stops the direct enter below, so the request is sent at most
                        // once, from the alert callback.
                        return;
                    }
                    if (!this.VipTip())
                    {
                        DungeonMgr.GetInstance().V_NetLogic.F_ReqEnterDungeon(m_DungeonCfg.q_dungeonid, 0);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the purchase flow when any experience-round purchases remain today, and otherwise
        /// shows the limit message.
        /// </summary>
        public void OnAddCount()
        {
            // Cancels the delayed call scheduled in Start, so a direct call is not followed by a
            // second one.
            CancelInvoke("OnAddCount");
            if (BattleMgr.GetInstance().V_VipNetLogic.V_Model.F_GetExpRoundCount() > 0)
            {
                VipModel VipMd = BattleMgr.GetInstance().V_VipNetLogic.V_Model;
                bool pEnoughCount = VipMd.F_IsEnoughBuyCount3(m_DungeonCfg.q_manual_num);
                bool pVipIsOverdue = VipMd.F_IsVipOverdue();
                bool pCanBuyVip = VipMd.F_IsOpenVip();

                // A purchase window is offered when VIP can be opened and is not overdue, or when
                // more counts can be bought. Otherwise only the VIP tip window appears.
                if ((pCanBuyVip && !pVipIsOverdue) || pEnoughCount)//如果可以开贵族或者可以买次数，弹出dialog界面
                {
                    UIManager.GetInstance().F_ShowWin(EM_WinType.WinVipBuy, true, (view) =>
                    {
                        WinVipBuy tWinVipBuy = view as WinVipBuy;
                        if (tWinVipBuy != null)
                        {
                            tWinVipBuy.m_DungeonId = m_DungeonCfg.q_dungeonid;
                            tWinVipBuy.m_HavedCount = m_DungeonCfg.q_manual_num;
                            tWinVipBuy.F_ShowDungeonRound(EM_WinType.WinDungeonRound);
                        }
                    }
                     , true, false, false);

                }
                else
                {
                    UIManager.GetInstance().F_ShowWin(EM_WinType.WinVipTip, true, (view) =>
                    {
                        WinVipTip tWinVipTip = view as WinVipTip;
                        if (tWinVipTip != null)
                        {
                            tWinVipTip.m_HavedCount = m_DungeonCfg.q_manual_num;
                            tWinVipTip.m_WinType = EM_WinType.WinDungeonRound;
                        }
                    }, true, false, false);
                }
            }
            else
            {
                CSystemmessage tConfig = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(151007);//已购买达上限，每日00：00再购买！
                if (tConfig != null)
                {
                    object[] tInfos = new object[1] { tConfig.q_system_message };
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, tInfos, false, true);
                }
            }
        }

        /// <summary>
        /// Raids are blocked while the current dungeon type is DungeonRound. Otherwise the mop-up
        /// window opens for the chosen tier, with OnAddCount passed as its callback.
        /// </summary>
        private void OnClickBtnMopUpDungeon()
        {
            var type = DungeonMgr.GetInstance().V_Model.V_CurDungeonType;
            if (type == MU.Define.EM_DungeonType.DungeonRound)
            {
                RaidCallBack.PreventRaid();
            }
            else
            {
                RaidCallBack.OnRaidButtonClick(EM_WinType.WinMopUpRound, m_DungeonCfg.q_dungeonid, true, this.OnAddCount);
            }
        }
        /// <summary>
        /// Returns true only after starting the buy-count flow, which happens when the group record
        /// shows exactly zero runs left. Callers then skip the enter request.
        /// </summary>
        private bool VipTip()
        {
            var model = DungeonMgr.GetInstance().V_Model;
            MU.Data.Net.RecordBean record = model.F_GetDungeonRecordByGroupId(m_DungeonCfg.q_group);
            if (record != null && record.count == 0)
            {
                OnAddCount();
                return true;
            }
            return false;
        }
    }
}
