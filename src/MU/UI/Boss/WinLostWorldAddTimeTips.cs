/*
 * Shows a confirmation window for buying more time in the current oblivion dungeon. The price is
 * an item taken from the bag, plus gold for any shortfall. Start registers for item-changed events
 * and runs F_Refresh, which fills the icon, count label, description and gold tip. F_Refresh also
 * stores the remaining count and the gold cost. OnClickOk uses those two stored values to show a
 * message, send the add-time request or open the gold purchase panel, and OnDestroy unregisters
 * the handler.
 */
namespace MU.UI.Boss
{
    using MU.Bag;
    using MU.Data.Config;
    using MU.Data.Net;
    using MU.Define;
    using MU.Manager;
    using MU.Property;
    using MU.Scence.Battle;
    using static Core.MVC.Notifier;
    using Core.Net.Sockets;
    using Core.Panel;
    using Core.Timer;
    using UnityEngine;

    public class WinLostWorldAddTimeTips : BaseWindow
    {
        [SerializeField]
        private MU.UI.Base.ItemIconBase m_Icon;
        [SerializeField]
        private UILabel m_CostItemCount;
        [SerializeField]
        private UILabel m_CostTip;
        [SerializeField]
        private UILabel m_Desc;
        private int m_RemainCount;
        /// <summary>
        /// Item used when no entry of q_need_item matches the current tier; F_Refresh overwrites it
        /// on a match, and OnLookItem shows whatever value it holds.
        /// </summary>
        private int ITEMID = 201037;
        /// <summary>
        /// Field initializer: the dungeon id is read once when the component is created, so this
        /// window does not see a later change of the current oblivion dungeon.
        /// </summary>
        private int m_LostWorldDungeonId = DungeonMgr.GetInstance().V_Model.V_CurOblivionDungeonId;
        private int m_CostGold;
        private int m_OpType;

        public override bool F_CheckCanOpen()
        {
            return true;
        }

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
                    // q_need_item is a ';'-separated list of 'tier_itemId_count' entries, and num4
                    // picks the tier as enterCount - remaining + 1. Example: enter count 5 with 3
                    // remaining gives tier 3, so in '1_500_1;3_500_4' the second entry sets ITEMID
                    // 500 and a need of 4. With no match the need stays 0; with several matches
                    // the last one wins.
                    string q_need_item = base2.q_need_item;
                    char[] separator = new char[] { ';' };
                    string[] strArray = q_need_item.Split(separator);
                    int num2 = 0;
                    int num3 = 0;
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
                    COblivion oblivionData = DBMgr.GetInstance().V_DungeonConfigDB.F_GetOblivionData(4);
                    if (oblivionData != null)
                    {
                        this.m_Desc.text = string.Format(Localization.Get("design_oblivion_desc18"), oblivionData.q_int_value, itemConfig.q_name);
                    }
                    // num6 is the shortfall. Needing 4 and holding 1 gives 3, so the label reads
                    // '[ff0000]1[-]/4' in red NGUI markup and the gold tip is shown. When the bag
                    // covers the need, the colour tags are empty and the tip is hidden.
                    int num6 = num3 - hasCount;
                    string colorStart = (num6 > 0) ? "[ff0000]" : string.Empty;
                    string colorEnd = (num6 > 0) ? "[-]" : string.Empty;
                    this.m_CostItemCount.text = string.Format("{0}{1}{2}/{3}", new object[] { colorStart, hasCount, colorEnd, num3 });
                    this.m_CostTip.gameObject.SetActive(num6 > 0);
                    CShop shopInfoById = DBMgr.GetInstance().V_ShopConfigDB.F_GetShopInfoById(220002);
                    // Gold cost is the shortfall times the price of shop entry 220002, for example
                    // 3 × q_gold; OnClickOk checks the player's gold against this stored value.
                    this.m_CostGold = num6 * shopInfoById.q_gold;
                    this.m_CostTip.text = string.Format(Localization.Get("design_oblivion_desc16"), this.m_CostGold);
                }
            }
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinLostWorldAddTimeTips;
        }

        private void OnEventItemChanged(params object[] arg1)
        {
            // The first argument must be a boxed long, or the unboxing cast throws; only positive
            // values trigger a refresh.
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
            // message is shown and no request is sent.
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
                    DungeonMgr.GetInstance().V_NetLogic.F_ReqAddTime();
                    UIManager.GetInstance().F_CloseWin(this.F_GetWinType());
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

        protected override void Start()
        {
            base.Start();
            EventMgr.GetInstance().AddEventHandler(EM_EventType.ItemChanged.ToString(), new StandardDelegate(this.OnEventItemChanged));
            this.F_Refresh();
        }
    }
}
