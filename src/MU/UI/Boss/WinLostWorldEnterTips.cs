/*
 * Shows a confirmation window for the oblivion dungeon that either enters it and walks to a chosen
 * boss (op type 0) or buys more time (any other op type). The price is a bag item plus gold for
 * any shortfall. Callers set the op type with F_SetOpType and the boss with V_SelectID. Start then
 * registers for item-changed events and runs F_Refresh, which fills the labels and stores the
 * remaining count and the gold cost. OnClickOk uses those stored values to choose between a
 * message, the enter or add-time request, and the gold purchase panel.
 */
namespace MU.UI.Boss
{
    using System;
    using MU.Bag;
    using MU.Data.Config;
    using MU.Data.Net;
    using MU.Define;
    using MU.Entity;
    using MU.Manager;
    using MU.Property;
    using MU.Scence.Battle;
    using static Core.MVC.Notifier;
    using Core.Net.Sockets;
    using Core.Panel;
    using Core.Timer;
    using UnityEngine;

    public class WinLostWorldEnterTips : BaseWindow
    {
        [SerializeField]
        private MU.UI.Base.ItemIconBase m_Icon;
        [SerializeField]
        private UILabel m_CostItemCount;
        [SerializeField]
        private UILabel m_CostTip;
        [SerializeField]
        private UILabel m_Desc;
        private int m_SelectID;
        private int ITEMID = 201037;
        /// <summary>
        /// Read once when the component is created; OnClickOk reads the current dungeon id from
        /// DungeonMgr instead of using this field.
        /// </summary>
        private int m_LostWorldDungeonId = DungeonMgr.GetInstance().V_Model.V_CurOblivionDungeonId;
        private int m_RemainCount;
        private int m_CostGold;
        private int m_OpType;

        private void F_Refresh()
        {
            CDungeonBase base2 = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(this.m_LostWorldDungeonId);
            if (base2 != null)
            {
                int num = BattleMgr.GetInstance().V_VipNetLogic.V_Model.F_GetOblivionEnterCount();
                RecordBean bean = DungeonMgr.GetInstance().V_Model.F_GetDungeonRecordByGroupId(base2.q_group);
                if (bean != null)
                {
                    this.m_RemainCount = bean.count;
                    string q_need_item = base2.q_need_item;
                    char[] separator = new char[] { ';' };
                    string[] strArray = q_need_item.Split(separator);
                    int num2 = 0;
                    int num3 = 0;
                    // The tier is enterCount - remaining + 1, and each ';'-separated
                    // 'tier_itemId_count' entry in q_need_item with that tier sets ITEMID and the
                    // needed count. Example: enter count 2 with 2 remaining gives tier 1. With no
                    // match, ITEMID keeps its previous value and the need is 0; if several entries
                    // match, the last one wins.
                    int num4 = (num - this.m_RemainCount) + 1;
                    int index = 0;
                    int length = strArray.Length;
                    while (index < length)
                    {
                        string[] strArray2 = strArray[index].Split(new char[] { '_' });
                        num2 = int.Parse(strArray2[0]);
                        if (num2 == num4)
                        {
                            this.ITEMID = int.Parse(strArray2[1]);
                            num3 = int.Parse(strArray2[2]);
                        }
                        index++;
                    }
                    CItem itemConfig = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(this.ITEMID, 0);
                    this.m_Icon.F_Refresh(this.ITEMID);
                    int hasCount = BagMgr.GetInstance().V_BagModel.F_GetItemCount(this.ITEMID);
                    // The op type is read here during the refresh that Start runs, so F_SetOpType
                    // must be called before Start for the description to match. A later call only
                    // takes effect at the next item-changed refresh.
                    if (this.m_OpType == 0)
                    {
                        this.m_Desc.text = string.Format(Localization.Get("design_oblivion_desc15"), itemConfig.q_name);
                    }
                    else
                    {
                        COblivion oblivionData = DBMgr.GetInstance().V_DungeonConfigDB.F_GetOblivionData(4);
                        if (oblivionData != null)
                        {
                            this.m_Desc.text = string.Format(Localization.Get("design_oblivion_desc18"), oblivionData.q_int_value, itemConfig.q_name);
                        }
                    }
                    // Shortfall: needing 2 and holding 0 gives 2, so the count shows in red as
                    // '[ff0000]0[-]/2' and the gold tip is shown. With enough items the tags are
                    // empty and the tip is hidden.
                    int num6 = num3 - hasCount;
                    string str3 = (num6 > 0) ? "[ff0000]" : string.Empty;
                    string str2 = (num6 > 0) ? "[-]" : string.Empty;
                    this.m_CostItemCount.text = string.Format("{0}{1}{2}/{3}", new object[] { str3, hasCount, str2, num3 });
                    ((Component) this.m_CostTip).gameObject.SetActive(num6 > 0);
                    CShop shopInfoById = DBMgr.GetInstance().V_ShopConfigDB.F_GetShopInfoById(220002);
                    // Gold cost is the shortfall times the price of shop entry 220002; OnClickOk
                    // checks the player's gold against this stored value.
                    this.m_CostGold = num6 * shopInfoById.q_gold;
                    this.m_CostTip.text = string.Format(Localization.Get("design_oblivion_desc16"), this.m_CostGold);
                }
            }
        }

        /// <summary>
        /// Defaults to 0, the enter path; any other value selects the add-time path in both
        /// F_Refresh and OnClickOk.
        /// </summary>
        public void F_SetOpType(int opType = 0)
        {
            this.m_OpType = opType;
        }

        private void F_RefreshRemainCount()
        {
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinLostWorldEnterTips;
        }

        private void OnEventItemChanged(params object[] arg1)
        {
            // The first argument must be a boxed long, or the unboxing cast throws; only positive
            // values refresh the window.
            long num = (long) arg1[0];
            if (num > 0L)
            {
                this.F_Refresh();
            }
        }

        public override void F_OnCloseToDo()
        {
            base.F_OnCloseToDo();
        }

        public void OnLookItem()
        {
            UtilTip.F_ShowTip(new CPackItem(this.ITEMID), new object[] { EM_ItemTipType.WaysForAchieving });
        }

        public void OnClickOk()
        {
            // Uses the remaining count stored by F_Refresh; at zero or below, a configured system
            // message is shown and nothing is sent.
            if (this.m_RemainCount <= 0)
            {
                CSystemmessage systemMessageConfig = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(178002);
                if (systemMessageConfig != null)
                {
                    object[] args = new object[] { systemMessageConfig.q_system_message };
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, args, false, true);
                }
            }
            else
            {
                int num = (int) BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.BINDGOLD);
                int num2 = (int) BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.GOLD);
                // Passes when bound gold, gold or their sum covers the cost; otherwise the
                // buy-gold panel opens with a callback that does nothing.
                if (((num >= this.m_CostGold) || (num2 >= this.m_CostGold)) || ((num + num2) >= this.m_CostGold))
                {
                    if (this.m_OpType == 0)
                    {
                        // A dead player does not set off toward the boss; system message 134005 is
                        // shown instead and the window stays open.
                        if (BattleMgr.GetInstance().V_AllViewMgr.V_UserView.F_IsDead())
                        {
                            CSystemmessage message2 = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(134005);
                            if (message2 != null)
                            {
                                object[] objArray2 = new object[] { message2.q_system_message };
                                UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, objArray2, false, true);
                            }
                        }
                        else
                        {
                            // Auto-fight is switched off for the walk, and OnReachBossPlace turns
                            // it back on when the trace arrives.
                            if (BattleMgr.GetInstance().V_UserModel.V_AutoFightState)
                            {
                                BattleMgr.GetInstance().V_UserModel.V_AutoFightState = false;
                            }
                            int curDungeonId = DungeonMgr.GetInstance().V_Model.V_CurOblivionDungeonId;
                            // When already in cross-server state but outside the oblivion map, the
                            // play type is changed; otherwise an enter application is sent. Both
                            // calls pass 7 and the current dungeon id.
                            if (LightSocket.F_GetInstance().V_CrossServerState && !DungeonMgr.GetInstance().V_Model.F_IsInOblivionMap())
                            {
                                CrossServerMgr.GetInstance().V_NetLogic.F_ChangePlayType(7, curDungeonId);
                            }
                            else
                            {
                                CrossServerMgr.GetInstance().V_NetLogic.F_ReqEnterApplyMessage(0, 7, curDungeonId);
                            }
                            // V_SelectID must be set before this point. The boss's grid centre is
                            // converted to a world position and used as the trace target in the
                            // boss's map, with OnReachBossPlace as the arrival callback.
                            CMonsterBoss bossInfo = DBMgr.GetInstance().V_MonsterBossConfigDB.F_GetMonsterBossInfo(this.V_SelectID);
                            Vector3 p = EntityPos.F_Grid2World(new Vector2((float) bossInfo.q_center_x, (float) bossInfo.q_center_y));
                            BattleMgr.GetInstance().V_AllViewMgr.V_UserView.F_TraceDungeonBoss(curDungeonId, bossInfo.q_monster_map, p, 3, new Action(this.OnReachBossPlace));
                            UIManager.GetInstance().F_CloseWin(EM_WinType.WinLostWorldEnterTips);
                            UIManager.GetInstance().F_CloseWin(EM_WinType.WinServermap);
                        }
                    }
                    else
                    {
                        // Non-zero op types only send the add-time request and close this window,
                        // without the death check or the boss trace.
                        DungeonMgr.GetInstance().V_NetLogic.F_ReqAddTime();
                        UIManager.GetInstance().F_CloseWin(EM_WinType.WinLostWorldEnterTips);
                    }
                }
                else
                {
                    UIManager.GetInstance().F_ShowBuyGoldPanel(delegate (EM_AlertType Type, object[] arg2) {
                    }, false);
                }
            }
        }

        protected override void OnDestroy()
        {
            // A new delegate for the same method and instance compares equal to the one added in
            // Start, so this removes that registration.
            EventMgr.GetInstance().RemoveEventHandler(EM_EventType.ItemChanged.ToString(), new StandardDelegate(this.OnEventItemChanged));
            base.OnDestroy();
        }

        private void OnReachBossPlace()
        {
            BattleMgr.GetInstance().V_UserModel.V_AutoFightState = true;
        }

        protected override void Start()
        {
            base.Start();
            EventMgr.GetInstance().AddEventHandler(EM_EventType.ItemChanged.ToString(), new StandardDelegate(this.OnEventItemChanged));
            this.F_RefreshRemainCount();
            this.F_Refresh();
        }

        /// <summary>
        /// Boss config id read by OnClickOk on the enter path to find the trace target; it has no
        /// effect on what F_Refresh displays.
        /// </summary>
        public int V_SelectID
        {
            get
            {
                return this.m_SelectID;
            }
            set
            {
                this.m_SelectID = value;
            }
        }
    }
}
