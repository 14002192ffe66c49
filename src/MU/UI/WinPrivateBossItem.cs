/*
 * Window for entering a private boss dungeon. F_Refresh maps the boss to its dungeon and picks the
 * cost tier from the dungeon's q_need_item using the group's record count. It then shows owned
 * versus required items and the gold needed to make up any shortfall. It refreshes on ItemChanged
 * events, subscribed in Start and removed in OnDestroy. OnClickOk checks gold, then sends the
 * enter-dungeon request or opens the buy-gold panel.
 */
using UnityEngine;
using Core.Panel;
using MU.Bag;
using MU.Data.Config;
using MU.Data.Net;
using MU.Manager;
using MU.Property;
using MU.Scence.Battle;
using Core.Net.Sockets;

namespace MU.UI
{
    class WinPrivateBossItem : Core.Panel.BaseWindow
    {
        const int m_RandomBossId = 330049109;
        [SerializeField]
        private MU.UI.Base.ItemIconBase m_Icon;
        [SerializeField]
        private UILabel m_CostItemCount;

        [SerializeField]
        private UILabel m_CostTip;

        [SerializeField]
        private UILabel m_Desc;

        /// <summary>
        /// Starts with a default item id; F_Refresh overwrites it from the config's cost entries,
        /// and OnLookItem uses the current value.
        /// </summary>
        private int ITEMID = 201036;
        private int m_SelectID;
        /// <summary>
        /// The group record's wasCount, or 0 when there is no record yet.
        /// </summary>
        private int m_RemainCount;
        /// <summary>
        /// Set in F_Refresh as shortfall times unit price and checked against the player's gold in
        /// OnClickOk.
        /// </summary>
        private int m_CostGold;
        /// <summary>
        /// Stays from the previous call if the boss has no config, and stays 0 until a boss config
        /// is found.
        /// </summary>
        private int m_DungeonId;

        public int M_SelectID
        {
            get { return m_SelectID; }
            set { m_SelectID = value; }
        }

        protected override void Start()
        {
            base.Start();
            MU.Manager.EventMgr.GetInstance().AddEventHandler(MU.Define.EM_EventType.ItemChanged.ToString(), OnEventItemChanged);
            F_RefreshRemainCount();
        }

        private void F_RefreshRemainCount()
        {
        }
        public void F_Refresh(int id)
        {
            m_SelectID = id;
            CMonsterBoss bossInfo = DBMgr.GetInstance().V_MonsterBossConfigDB.F_GetMonsterBossInfo(m_SelectID);
            if (bossInfo != null)
            {
                m_DungeonId = bossInfo.q_dungeon_id;
            }

            CDungeonBase dConfig = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(m_DungeonId);
            // Without a dungeon config, an error is logged and every label keeps its previous
            // text.
            if (dConfig == null)
            {
                UnityEngine.Debug.LogError("dConfig == null");
                return;
            }

            RecordBean record = Scence.Battle.DungeonMgr.GetInstance().V_Model.F_GetDungeonRecordByGroupId(dConfig.q_group);
            m_RemainCount = record != null ? record.wasCount : 0;

            string needItem = dConfig.q_need_item;
            int needCount = 0;
            int hasCount = 0;
            if (!string.IsNullOrEmpty(needItem))
            {
                // Entries look like "a_b_c" separated by ';'. The code compares a with times
                // (record count + 1), takes b as the item id and c as the required quantity, and
                // stops at the first entry whose a is at least times. With wasCount 2, times is 3,
                // so for "2_X_1;5_X_2" the first entry is skipped and the second gives item X and
                // quantity 2. If no entry matches, the last one's values remain.
                string[] costItems = needItem.Split(';');
                int times = m_RemainCount + 1;
                for (int i = 0; i < costItems.Length; ++i)
                {
                    string[] item = costItems[i].Split('_');
                    needCount = int.Parse(item[0]);
                    ITEMID = int.Parse(item[1]);
                    hasCount = int.Parse(item[2]);
                    if (needCount >= times)
                    {
                        break;
                    }
                }   
            }
            else
            {
                // With no cost config the required quantity is 0, and the item id stays from the
                // previous refresh.
                needCount = hasCount = 0;
            }
            CItem item1 = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(ITEMID);
            m_Icon.F_Refresh(ITEMID);
            int hasCount1 = BagMgr.GetInstance().V_BagModel.F_GetItemCount(ITEMID);
            m_Desc.text = string.Format(Localization.Get("design_lost_tower_desc24"), item1.q_name);
            // Shortfall is required minus owned. Needing 2 with 0 owned gives "[ff0000]0[-]/2" in
            // red and shows the gold tip.
            int lackCount = hasCount - hasCount1;
            string prefix = lackCount > 0 ? "[ff0000]" : string.Empty;
            string suffix = lackCount > 0 ? "[-]" : string.Empty;
            m_CostItemCount.text = string.Format("{0}{1}{2}/{3}", prefix, hasCount1, suffix, hasCount);
            m_CostTip.gameObject.SetActive(lackCount > 0);

            // The unit price comes from shop entry 220001's q_gold, so a shortfall of 2 at 50 gold
            // costs 100.
            CShop shopConfig = DBMgr.GetInstance().V_ShopConfigDB.F_GetShopInfoById(220001);
            m_CostGold = lackCount * shopConfig.q_gold;
            m_CostTip.text = string.Format(Localization.Get("design_lost_tower_desc25"), m_CostGold);
        }

        void OnEventItemChanged(params object[] arg1)
        {
            // Expects the first event argument to be a boxed long item id.
            long changeItemId = (long)arg1[0];
            // Refreshes only once a dungeon has been resolved, reusing the last selected boss id.
            if (changeItemId > 0 && m_DungeonId > 0)
            {
                F_Refresh(m_SelectID);
            }
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }
        protected override void OnDestroy()
        {
            MU.Manager.EventMgr.GetInstance().RemoveEventHandler(MU.Define.EM_EventType.ItemChanged.ToString(), OnEventItemChanged);
            base.OnDestroy();
        }

        public override void F_OnCloseToDo()
        {
            base.F_OnCloseToDo();
        }
        public void OnLookItem()
        {
            // Opens the item tip for the current cost item in the ways-of-achieving mode.
            UtilTip.F_ShowTip(new CPackItem(ITEMID), new object[] { Define.EM_ItemTipType.WaysForAchieving });
        }
        public void OnClickOk()
        {
            int hasBindGold = (int)BattleMgr.GetInstance().V_UserModel.F_GetProperty(Define.EM_Property.BINDGOLD);
            int hasGold = (int)BattleMgr.GetInstance().V_UserModel.F_GetProperty(Define.EM_Property.GOLD);
            // Passes when bound gold, normal gold or their sum covers the cost; the sum check
            // alone covers the first two cases.
            if (hasBindGold >= m_CostGold || hasGold >= m_CostGold || hasBindGold + hasGold >= m_CostGold)
            {
                System.Action act = () =>
                    {
                        // A dead player gets system message 134005 and nothing is sent.
                        if (Scence.Battle.BattleMgr.GetInstance().V_AllViewMgr.V_UserView.F_IsDead())
                        {
                            CSystemmessage messageConfig = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(134005);
                            if (messageConfig != null)
                            {
                                object[] mesgParam = new object[]
                                {
                                    messageConfig.q_system_message
                                };
                                UIManager.GetInstance().F_ShowTips(Define.EM_TipsType.SystemTips, mesgParam, false);
                            }
                            return;
                        }
                        // Automatic fighting is switched off before entering.
                        if (BattleMgr.GetInstance().V_UserModel.V_AutoFightState)
                        {
                            BattleMgr.GetInstance().V_UserModel.V_AutoFightState = false;
                        }
                        // When this check returns true for the dungeon, the request is not sent
                        // and the window stays open.
                        if (Scence.GameResDownLoad.Model.GameResDownLoadModel.F_EnterDungeonIsDownRes(m_DungeonId))
                        {
                            return;
                        }
                        ReqEnterDungeonMessage msg = new ReqEnterDungeonMessage();
                        msg.dungeonId = m_DungeonId;
                        msg.type = 0;
                        SocketManager.GetInstance().F_SendMsg(msg);
                        // The window closes right after the enter request is sent.
                        UIManager.GetInstance().F_CloseWin(this.F_GetWinType());
                    };
                act();
            }
            else
            {
                // Not enough gold opens the buy-gold panel with a callback that does nothing.
                UIManager.GetInstance().F_ShowBuyGoldPanel(
                    (Define.EM_AlertType Type, object[] param) =>
                    {
                    }, false);
            }
        }

        /// <summary>
        /// Turns automatic fighting on, the reverse of the step taken in OnClickOk before entering.
        /// </summary>
        void OnReachBossPlace()
        {
            BattleMgr.GetInstance().V_UserModel.V_AutoFightState = true;
        }
        /// <summary>
        /// 获取类型
        /// </summary>
        public override Define.EM_WinType F_GetWinType()
        {
            return Define.EM_WinType.WinPrivateBossItem;
        }
    }
}
