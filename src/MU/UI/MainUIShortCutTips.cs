/*
 * Shows one dismissable shortcut tip on the main UI, in one of several modes: activity opened, out
 * of HP/MP medicine, guard item expired, auto-swallow report, boss home, or earning recovery. A
 * creator passes a callback through F_InitTipsInfo, which calls one of the Refresh/Show methods to
 * fill the labels and icon and record m_Type. When the main button is pressed, OnOkBtnClick uses
 * m_Type to decide which window to open or which request to send. Expired guard ids wait in a
 * queue. OnClickCloseBtn shows the next queued guard before it destroys the tip. A static depth
 * counter stacks each new tip above the earlier ones.
 */
namespace MU.UI
{
    using static Core.MVC.Notifier;
    using Core.Panel;
    using Data.Config;
    using Data.Net;
    using Manager;
    using MU.Bag;
    using MU.Common;
    using MU.Data.Config;
    using MU.Define;
    using MU.Entity;
    using MU.Property;
    using MU.Scence;
    using MU.Scence.Battle;
    using MU.Scence.GameResDownLoad.Model;
    using MU.Tool;
    using MU.UI.Boss;
    using MU.UI.Guild;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class MainUIShortCutTips : BaseTips
    {
        /// <summary>
        /// Every auto-swallow message received while this tip lives is kept here, and the whole
        /// list is handed to WinAutoSwallowInfo when the button is pressed.
        /// </summary>
        private List<ResAutoSwallowInfoMessage> m_listAutoSwallowInfo = new List<ResAutoSwallowInfoMessage>();
        /// <summary>
        /// Boss config id set by ShowBossHome and read again by OnClickBossHome and its jump
        /// callback.
        /// </summary>
        private int m_monsterid;
        [SerializeField]
        private UIButton m_BtnBossHome;
        [SerializeField]
        private UIButton m_BtnClose;
        [SerializeField]
        private UIButton m_BtnShotCutFunction;
        [SerializeField]
        private UISprite m_EffectBgSpr;
        [SerializeField]
        private UILabel m_LblShotCutFunction;
        [SerializeField]
        private UILabel m_LblTitle;
        /// <summary>
        /// Item id set by F_RefreshNoMedic only when its item config exists; OnOkBtnClick looks it
        /// up again to build the purchase.
        /// </summary>
        private int m_MedicId;
        [SerializeField]
        private UISprite m_SpIcon;
        /// <summary>
        /// Activity shown in ActityOpen mode; OnOkBtnClick and the quit-guild handler read it, so
        /// it stays null in the other modes.
        /// </summary>
        private CActivities m_CurActivityInfo;
        /// <summary>
        /// Created on the first expired guard; holds ids that wait behind the one currently shown.
        /// </summary>
        private Queue<long> m_GuardIDQueue;
        /// <summary>
        /// Zero means no guard has been shown yet. Once set, it stays nonzero, so later ids only
        /// queue until close advances them.
        /// </summary>
        private long m_CurShowGuradId;
        /// <summary>
        /// Chosen by the last Refresh/Show call; Start and OnOkBtnClick both branch on it.
        /// </summary>
        private EM_MainUIShotCutTipsType m_Type;
        /// <summary>
        /// Shared by all instances; m_MaxTipDepth hands out its value and then increments it, so
        /// later tips get higher panel depths.
        /// </summary>
        private static int m_Depth = 1;

        protected override void OnCloseToDo()
        {
        }

        public override void F_InitTipsInfo(object[] pParam)
        {
            // A null or empty parameter array leaves the tip unconfigured, with m_Type at its
            // default value.
            if (pParam == null || pParam.Length < 1)
            {
                return;
            }
            // Element 0 must be an Action<MainUIShortCutTips>; any other non-null type makes the
            // cast throw.
            Action<MainUIShortCutTips> callback = (Action<MainUIShortCutTips>)pParam[0];
            if (callback != null)
            {
                // The callback receives this instance so the caller can pick a mode, for example
                // by calling F_RefreshActivityOpen or ShowBossHome.
                callback(this);
            }
        }

        public override EM_TipsType F_GetTipsType()
        {
            return EM_TipsType.MainUIShortCutTips;
        }

        public override EM_NewTipsShowType F_GetShowTipsType()
        {
            return EM_NewTipsShowType.ShowNew;
        }

        /// <summary>
        /// Fills the tip from the activity config: its name becomes the title and q_icon is loaded
        /// as a bag-item icon. The button text depends on whether ActivityMgr counts the activity
        /// as a YuanHua one.
        /// </summary>
        public void F_RefreshActivityOpen(CActivities pActivityInfo)
        {
            m_Type = EM_MainUIShotCutTipsType.ActityOpen;
            m_CurActivityInfo = pActivityInfo;
            m_LblTitle.text = pActivityInfo.q_name;
            string iconPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.BagItemIcon, pActivityInfo.q_icon);
            AtlasHelper.GetInstance().F_ChangeImageAtlas(m_SpIcon, iconPath, true, string.Empty, null);
            if (ActivityMgr.GetInstance().V_Model.F_IsYuanHuaCtivity(pActivityInfo.q_id))
            {
                m_LblShotCutFunction.text = Localization.Get("design_yuandan_fireworks_1");
            }
            else
            {
                m_LblShotCutFunction.text = Localization.Get("design_MainUI_FunctionTip_QuickJoin");
            }
            MainUIView mainView = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MainUIView;
            if (mainView != null)
            {
                // Hides the tip while the main view is inactive or still fading (panel alpha below
                // 1), so the prompt does not show over another screen.
                if (!mainView.gameObject.activeSelf || mainView.GetComponent<UIPanel>().alpha < 1f)
                {
                    gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// The title and icon are set only when the medicine's item config exists; the button label
        /// and NoMedic mode are set even when it is missing.
        /// </summary>
        public void F_RefreshNoMedic(int pMedicId, bool pIsHP)
        {
            CItem itemCfg = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(pMedicId, 0);
            if (itemCfg != null)
            {
                m_MedicId = pMedicId;
                m_LblTitle.text = pIsHP ? Localization.Get("design_AutoFight_NoHPMedic") : Localization.Get("design_AutoFight_NoMPMedic");
                string iconPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.BagItemIcon, itemCfg.q_item_icon);
                AtlasHelper.GetInstance().F_ChangeImageAtlas(m_SpIcon, iconPath, true, string.Empty, null);
            }
            m_LblShotCutFunction.text = Localization.Get("design_MainUI_FunctionTip_BuyMedic");
            m_Type = EM_MainUIShotCutTipsType.NoMedic;
        }

        /// <summary>
        /// Each call appends another message and resets the same fixed title, labels and sprites,
        /// so repeated reports build up in the list without changing the display.
        /// </summary>
        public void F_ShowAutoSwallowInfo(ResAutoSwallowInfoMessage msg)
        {
            m_listAutoSwallowInfo.Add(msg);
            m_LblTitle.text = Localization.Get("script_MainUIShortCutTips_desc1");
            m_LblShotCutFunction.text = Localization.Get("script_MainUIShortCutTips_desc2");
            m_SpIcon.spriteName = "activity icon_s_0039";
            // The icon's parent sprite is the icon frame; MakePixelPerfect resizes it to the new
            // sprite's native size.
            m_SpIcon.transform.parent.GetComponent<UISprite>().spriteName = "tongyong_0210";
            m_SpIcon.transform.parent.GetComponent<UISprite>().MakePixelPerfect();
            m_Type = EM_MainUIShotCutTipsType.AutoSwallow;
        }

        /// <summary>
        /// Queues the expired guard. The guard is shown at once only if none has been shown before;
        /// otherwise it waits for OnClickCloseBtn.
        /// </summary>
        public void F_RefreshGuardOverDue(long guradId)
        {
            if (m_GuardIDQueue == null)
            {
                m_GuardIDQueue = new Queue<long>();
            }
            m_GuardIDQueue.Enqueue(guradId);
            if (m_CurShowGuradId == 0L)
            {
                m_CurShowGuradId = m_GuardIDQueue.Dequeue();
                ShowGuard(m_CurShowGuradId);
            }
        }

        /// <summary>
        /// Shows the equipment's icon when the bag still holds the item, and switches on the
        /// quality background only for real quality above 1. For quality 3, for example, the sprite
        /// named by F_GetItemQualitySprName(3) is shown. For quality 1 or below the background
        /// keeps its previous state.
        /// </summary>
        private void ShowGuard(long guardId)
        {
            m_LblShotCutFunction.text = Localization.Get("ItemTip_Static_Equip");
            m_LblTitle.text = Localization.Get("design_MainUI_FunctionTip_GuardOverTitle");
            CEquipItem equipItem = BagMgr.GetInstance().F_GetEquipItem(guardId);
            if (equipItem != null)
            {
                string iconPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.BagItemIcon, equipItem.V_Cfg.q_item_icon);
                AtlasHelper.GetInstance().F_ChangeImageAtlas(m_SpIcon, iconPath, true, string.Empty, null);
                int quality = UtilItem.F_GetItemRealQuality(equipItem.V_Cfg);
                if (quality > 1)
                {
                    m_EffectBgSpr.spriteName = UtilItem.F_GetItemQualitySprName(quality);
                    m_EffectBgSpr.gameObject.SetActive(true);
                }
            }
            m_Type = EM_MainUIShotCutTipsType.GuardOverDue;
        }

        /// <summary>
        /// Handles the QuitGuildMessage event registered in Start. It closes the tip only when the
        /// quit succeeded (success == 1) and the activity shown has id 10050.
        /// </summary>
        private void OnHandleQuitGuildMessage(params object[] arg1)
        {
            if (arg1.Length > 0 && arg1[0] != null && arg1[0] is ResQuitGuildMessage)
            {
                ResQuitGuildMessage quitMsg = arg1[0] as ResQuitGuildMessage;
                if (quitMsg.success == 1 && m_CurActivityInfo != null && m_CurActivityInfo.q_id == 10050)
                {
                    OnClickCloseBtn();
                }
            }
        }

        protected override void OnDestroy()
        {
            // Removes the handler that Start added, so the event manager no longer holds a
            // delegate to this destroyed component.
            EventMgr.GetInstance().RemoveEventHandler(EM_EventType.QuitGuildMessage.ToString(), new StandardDelegate(OnHandleQuitGuildMessage));
            base.OnDestroy();
        }

        /// <summary>
        /// Runs after the creator's callback has set m_Type, so the depth and visibility chosen
        /// here depend on that mode.
        /// </summary>
        private void Start()
        {
            EventDelegate.Add(m_BtnClose.onClick, new EventDelegate.Callback(OnClickCloseBtn));
            EventDelegate.Add(m_BtnShotCutFunction.onClick, new EventDelegate.Callback(OnOkBtnClick));
            EventDelegate.Add(m_BtnBossHome.onClick, new EventDelegate.Callback(OnClickBossHome));
            UIPanel panel = GetComponent<UIPanel>();
            if (panel != null)
            {
                // EarningReplecy tips use a fixed depth of 6. Every other mode takes the next
                // value from the shared counter, so newer tips draw above older ones.
                if (m_Type == EM_MainUIShotCutTipsType.EarningReplecy)
                {
                    panel.depth = 6;
                }
                else
                {
                    panel.depth = m_MaxTipDepth;
                }
            }
            // Activity tips stay visible only on a map whose q_map_zones is 0. With no current map
            // info they are hidden.
            if (m_Type == EM_MainUIShotCutTipsType.ActityOpen)
            {
                CMap mapInfo = SceneMgr.GetInstance().V_CurrentMapInfo;
                gameObject.SetActive(mapInfo != null && mapInfo.q_map_zones == 0);
            }
            // Paired with the removal in OnDestroy.
            EventMgr.GetInstance().AddEventHandler(EM_EventType.QuitGuildMessage.ToString(), new StandardDelegate(OnHandleQuitGuildMessage));
        }

        /// <summary>
        /// Switches the tip to boss-home mode: the boss-home button replaces the normal shortcut
        /// button, and the monster id is kept for the click.
        /// </summary>
        public void ShowBossHome(int _id)
        {
            m_monsterid = _id;
            m_BtnBossHome.gameObject.SetActive(true);
            m_BtnShotCutFunction.gameObject.SetActive(false);
            m_LblTitle.text = Localization.Get("script_MainUIShortCutTips_desc0");
            m_SpIcon.spriteName = "activity icon_s_0075";
            m_SpIcon.transform.parent.GetComponent<UISprite>().spriteName = "tongyong_0210";
            m_SpIcon.transform.parent.GetComponent<UISprite>().MakePixelPerfect();
            m_Type = EM_MainUIShotCutTipsType.BossHome;
        }

        public void ShowEarningReplevy()
        {
            m_LblTitle.text = Localization.Get("Earning_Tab_Name");
            m_LblShotCutFunction.text = Localization.Get("Earning_Now_Go_Btn_Name");
            string iconPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.BagItemIcon, "i10218");
            AtlasHelper.GetInstance().F_ChangeImageAtlas(m_SpIcon, iconPath, true, string.Empty, null);
            m_SpIcon.transform.parent.GetComponent<UISprite>().spriteName = "tongyong_0010";
            m_SpIcon.transform.parent.GetComponent<UISprite>().MakePixelPerfect();
            m_Type = EM_MainUIShotCutTipsType.EarningReplecy;
        }

        /// <summary>
        /// Order of checks: a dead player gets system message 134005 and nothing else; otherwise
        /// auto-fight is switched off before any travel. After that the jump runs at once on the
        /// boss's own map, waits behind a VIP alert, or runs directly.
        /// </summary>
        public void OnClickBossHome()
        {
            if (BattleMgr.GetInstance().V_AllViewMgr.V_UserView.F_IsDead())
            {
                CSystemmessage sysMsg = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(134005);
                if (sysMsg != null)
                {
                    object[] tipParams = new object[] { sysMsg.q_system_message };
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, tipParams, false, true);
                }
                return;
            }
            if (BattleMgr.GetInstance().V_UserModel.V_AutoFightState)
            {
                BattleMgr.GetInstance().V_UserModel.V_AutoFightState = false;
            }
            // Deferred jump: looks the boss up again when invoked, moves to its map at the world
            // position converted from its grid centre, then closes the boss window. Invoked
            // directly here, or later by WinHomeBossAlert.ShowDungeonEnter.
            Action cb = () =>
            {
                CMonsterBoss bossCfg = DBMgr.GetInstance().V_MonsterBossConfigDB.F_GetMonsterBossInfo(m_monsterid);
                if (bossCfg != null)
                {
                    TransportMgr.GetInstance().BossHomeJump(bossCfg.q_monster_map, EntityPos.F_Grid2World(bossCfg.q_center_x, bossCfg.q_center_y));
                }
                UIManager.GetInstance().F_CloseWin(EM_WinType.WinMonsterBoss);
            };
            CMonsterBoss cfg2 = DBMgr.GetInstance().V_MonsterBossConfigDB.F_GetMonsterBossInfo(m_monsterid);
            // Already on the boss's map: jump without any VIP checks.
            if (cfg2 != null && SceneMgr.GetInstance().V_CurrentMapId == cfg2.q_monster_map)
            {
                cb();
                return;
            }
            // Shows the VIP alert and stops when VIP level is 0 or less, or when F_IsVipOverdue
            // returns false; the jump only continues when both tests pass.
            if (BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.VIPLevel) <= 0L || !BattleMgr.GetInstance().V_VipNetLogic.V_Model.F_IsVipOverdue())
            {
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinHomeBossAlert, false, (BaseWindow win) =>
                {
                    WinHomeBossAlert alert = (WinHomeBossAlert)win;
                    if (alert != null)
                    {
                        alert.ShowVip();
                    }
                }, true, false, false);
                return;
            }
            // For these listed maps the map config gives a required VIP level and a cost. Maps not
            // listed, or a missing boss config, fall through to the direct jump at the end.
            if (cfg2 != null && (cfg2.q_monster_map == 200029 || cfg2.q_monster_map == 200030 || cfg2.q_monster_map == 200040 || cfg2.q_monster_map == 200042 || cfg2.q_monster_map == 200048))
            {
                CMap info = DBMgr.GetInstance().V_MapConfigDB.F_GetMapInfo(cfg2.q_monster_map);
                if (info != null)
                {
                    // Level below q_vip, or F_IsVipOverdue returning false, opens an enter dialog
                    // instead of jumping; the dialog receives cb and controls whether the jump
                    // happens.
                    if (BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.VIPLevel) < info.q_vip || !BattleMgr.GetInstance().V_VipNetLogic.V_Model.F_IsVipOverdue())
                    {
                        UIManager.GetInstance().F_ShowWin(EM_WinType.WinHomeBossAlert, false, (BaseWindow win) =>
                        {
                            // design_bosshome_vip2 is the default text; the other listed maps each
                            // pick their own localized format.
                            string format = Localization.Get("design_bosshome_vip2");
                            if (cfg2.q_monster_map == 200030)
                            {
                                format = Localization.Get("design_bosshome_vip3");
                            }
                            else if (cfg2.q_monster_map == 200040)
                            {
                                format = Localization.Get("design_bosshome_vip7");
                            }
                            else if (cfg2.q_monster_map == 200042)
                            {
                                format = Localization.Get("design_bosshome_vip8");
                            }
                            else if (cfg2.q_monster_map == 200048)
                            {
                                format = Localization.Get("design_bosshome_vip9");
                            }
                            WinHomeBossAlert alert = (WinHomeBossAlert)win;
                            if (alert != null)
                            {
                                // q_cost_gold is split on '_' and its first two pieces fill {0}
                                // and {1}. For example "a_b" gives "a" and "b". The value needs at
                                // least one underscore.
                                alert.ShowDungeonEnter(string.Format(format, info.q_cost_gold.Split(new char[] { '_' })[0], info.q_cost_gold.Split(new char[] { '_' })[1]), cfg2.q_monster_map, cb);
                            }
                        }, true, false, false);
                        return;
                    }
                }
            }
            cb();
        }

        /// <summary>
        /// Dispatches on m_Type. Every branch except case 189 ends by calling OnClickCloseBtn,
        /// which may show the next queued guard instead of destroying the tip.
        /// </summary>
        public void OnOkBtnClick()
        {
            if (m_Type == EM_MainUIShotCutTipsType.NoMedic)
            {
                CItem itemCfg = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(m_MedicId, 0);
                if (itemCfg != null)
                {
                    // Buying works only when the medicine is sold in the private shop. The
                    // original prices are set to -1 on the request item.
                    CShop shopCfg = DBMgr.GetInstance().V_ShopConfigDB.F_GetPrivateShopInfoByItemId(m_MedicId);
                    if (shopCfg != null)
                    {
                        ShopItemInfo shopItem = new ShopItemInfo();
                        shopItem.sellId = shopCfg.q_id;
                        shopItem.moneyType = shopCfg.q_money_type.ToString();
                        shopItem.modelId = shopCfg.q_sell;
                        shopItem.coin = shopCfg.q_coin;
                        shopItem.gold = shopCfg.q_gold;
                        shopItem.bindgold = shopCfg.q_bindgold;
                        shopItem.originalCoin = -1;
                        shopItem.originalGold = -1;
                        shopItem.originalBindGold = -1;
                        long money = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.MONEY);
                        // Number to buy is the coins affordable at q_coin each, capped at the
                        // item's q_max. For example, money 1000, q_coin 30, q_max 20: 1000/30 = 33
                        // is more than 20, so 20 are bought. With money 20 the count is 0, and
                        // message 110001 is shown instead.
                        int buyCount = money / shopCfg.q_coin > itemCfg.q_max ? itemCfg.q_max : (int)(money / shopCfg.q_coin);
                        if (buyCount > 0)
                        {
                            BattleMgr.GetInstance().V_ShopNetLogic.F_ReqBuyItem(shopItem, buyCount);
                        }
                        else
                        {
                            CSystemmessage sysMsg = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(110001);
                            if (sysMsg != null)
                            {
                                UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { sysMsg.q_system_message }, false, true);
                            }
                        }
                    }
                }
                // Closes even when the item or shop config is missing, so a missing config simply
                // dismisses the tip.
                OnClickCloseBtn();
            }
            else if (m_Type == EM_MainUIShotCutTipsType.ActityOpen)
            {
                if (m_CurActivityInfo != null)
                {
                    // Activities whose event id GameResDownLoadModel marks as forbidden are
                    // dismissed without opening anything.
                    if (GameResDownLoadModel.F_IsForbiddenEventId(m_CurActivityInfo.q_event_id))
                    {
                        OnClickCloseBtn();
                        return;
                    }
                    // q_open_tips picks the target: some values send a network request, others
                    // open a specific window and set it up from the activity event config in the
                    // show callback.
                    switch (m_CurActivityInfo.q_open_tips)
                    {
                        case 124:
                            BattleMgr.GetInstance().V_ArenaNetLogic.F_ReqArenaPanelMessage();
                            break;
                        case 136:
                            BattleMgr.GetInstance().V_HawkeyeNetLogic.F_ReqFindYourSisterPanel();
                            break;
                        case 500:
                            UIManager.GetInstance().F_ShowWin(EM_WinType.WinCrossServerAnswerActivity, true, (BaseWindow v) => { }, true, false, false);
                            break;
                        case 189:
                            BattleMgr.GetInstance().V_SincereWordsNetLogic.F_ReqTruthAdventureEnterMessage();
                            // Returns instead of breaking, so the close below is skipped and the
                            // tip stays open after the enter request.
                            return;
                        case 134:
                            UIManager.GetInstance().F_ShowWin(EM_WinType.WinMordor, true, (BaseWindow v) =>
                            {
                                WinMordor mordor = v as WinMordor;
                                CActiveEvent eventInfo = DBMgr.GetInstance().V_ActivityConfigDB.F_GetActivityEventInfo(m_CurActivityInfo.q_event_id);
                                if (eventInfo != null)
                                {
                                    mordor.F_Refresh(eventInfo.q_dungeon_id, eventInfo);
                                }
                            }, true, false, false);
                            break;
                        case 127:
                            UIManager.GetInstance().F_ShowWin(EM_WinType.WinAngmar, true, (BaseWindow baseWin) =>
                            {
                                DungeonMgr.GetInstance().V_NetLogic.F_ReqAugmarPanelData();
                                WinAngmar angmar = baseWin as WinAngmar;
                                CActiveEvent eventInfo = DBMgr.GetInstance().V_ActivityConfigDB.F_GetActivityEventInfo(m_CurActivityInfo.q_event_id);
                                if (angmar != null)
                                {
                                    // Here eventInfo is used without a null check, unlike the
                                    // Mordor and guild-party cases.
                                    angmar.F_Init(eventInfo.q_dungeon_id, eventInfo.q_id);
                                }
                            }, true, false, false);
                            break;
                        case 253:
                            UIManager.GetInstance().F_ShowWin(EM_WinType.WinGuildParty, true, (BaseWindow v) =>
                            {
                                WinGuildParty guildParty = v as WinGuildParty;
                                CActiveEvent eventInfo = DBMgr.GetInstance().V_ActivityConfigDB.F_GetActivityEventInfo(m_CurActivityInfo.q_event_id);
                                if (eventInfo != null)
                                {
                                    guildParty.F_Refresh(eventInfo.q_dungeon_id, eventInfo);
                                }
                            }, true, false, false);
                            break;
                        case 240:
                            UIManager.GetInstance().F_ShowWin(EM_WinType.Guild, true, (BaseWindow w) =>
                            {
                                WinGuildView guildView = w as WinGuildView;
                                if (guildView != null)
                                {
                                    // Both the guild window and the server map window are opened
                                    // on tab index 14.
                                    guildView.F_ShowIndexTab(14);
                                }
                            }, true, false, false);
                            break;
                        case 298:
                            UIManager.GetInstance().F_ShowWin(EM_WinType.WinDungeonSacredCity, true, (BaseWindow v) =>
                            {
                                WinDungeonSacredCity sacredCity = v as WinDungeonSacredCity;
                                if (sacredCity != null)
                                {
                                    sacredCity.SetActivityEventId(m_CurActivityInfo.q_event_id);
                                }
                            }, true, false, false);
                            break;
                        case 345:
                            UIManager.GetInstance().F_ShowWin(EM_WinType.WinServermap, true, (BaseWindow v) =>
                            {
                                WinServermap serverMap = v as WinServermap;
                                if (serverMap != null)
                                {
                                    serverMap.F_ShowIndexTab(14);
                                }
                            }, true, false, false);
                            break;
                        case 415:
                            UIManager.GetInstance().F_ShowWin(EM_WinType.WinKingWorship, true, (BaseWindow v) =>
                            {
                                WinKingWorship kingWorship = v as WinKingWorship;
                                CActiveEvent eventInfo = DBMgr.GetInstance().V_ActivityConfigDB.F_GetActivityEventInfo(m_CurActivityInfo.q_event_id);
                                if (kingWorship != null)
                                {
                                    kingWorship.F_Refresh(eventInfo);
                                }
                            }, true, false, false);
                            break;
                        // Values not listed above go to the YuanHua flow, or else are cast
                        // directly to EM_WinType, so the config value doubles as a window type.
                        default:
                            if (ActivityMgr.GetInstance().V_Model.F_IsYuanHuaCtivity(m_CurActivityInfo.q_id))
                            {
                                ActivityMgr.GetInstance().V_Model.F_GotoYuanHua(m_CurActivityInfo);
                            }
                            else
                            {
                                UIManager.GetInstance().F_ShowWin((EM_WinType)m_CurActivityInfo.q_open_tips, true, null, true, false, false);
                            }
                            break;
                    }
                }
                OnClickCloseBtn();
            }
            else if (m_Type == EM_MainUIShotCutTipsType.GuardOverDue)
            {
                // Opens the expired-guard window for the id currently shown. The close that
                // follows then moves on to the next queued id, if there is one.
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinGuardOver, false, (BaseWindow win) =>
                {
                    WinGuardOver guardOver = (WinGuardOver)win;
                    guardOver.F_Show(m_CurShowGuradId);
                }, true, false, false);
                OnClickCloseBtn();
            }
            else if (m_Type == EM_MainUIShotCutTipsType.AutoSwallow)
            {
                // Unlike the other branches, this one closes only inside the show callback, after
                // the window has received the list.
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinAutoSwallowInfo, false, (BaseWindow basewin) =>
                {
                    WinAutoSwallowInfo swallowInfo = basewin as WinAutoSwallowInfo;
                    if (swallowInfo != null)
                    {
                        swallowInfo.F_RefreshShow(m_listAutoSwallowInfo);
                    }
                    OnClickCloseBtn();
                }, true, false, false);
            }
            else if (m_Type == EM_MainUIShotCutTipsType.EarningReplecy)
            {
                // Jumps straight to panel 105, tab 14, then dismisses the tip.
                Util.F_FastToOtherPanel(105, 14, -1);
                OnClickCloseBtn();
            }
        }

        /// <summary>
        /// Used by the close button and after each shortcut action. While guard ids are still
        /// queued, it shows the next one and keeps the tip alive; the tip is destroyed only once
        /// the queue is empty or was never created.
        /// </summary>
        private void OnClickCloseBtn()
        {
            if (m_GuardIDQueue != null && m_GuardIDQueue.Count > 0)
            {
                m_CurShowGuradId = m_GuardIDQueue.Dequeue();
                ShowGuard(m_CurShowGuradId);
                return;
            }
            Destroy(gameObject);
        }

        /// <summary>
        /// Each read takes the shared depth and then increments it. For example, the first tip gets
        /// 1 and the counter becomes 2, so the next tip gets 2.
        /// </summary>
        private int m_MaxTipDepth
        {
            get
            {
                // A counter of 0 is first seeded from MainUIView's panel depth when that window
                // and its panel exist.
                if (m_Depth == 0)
                {
                    BaseWindow mainView = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView);
                    if (mainView != null && mainView.GetComponent<UIPanel>() != null)
                    {
                        m_Depth = mainView.GetComponent<UIPanel>().depth;
                    }
                }
                return m_Depth++;
            }
        }
    }
}
