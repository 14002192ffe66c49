using System.Collections.Generic;
using Core.Net.Sockets;
using MU.Bag;
using MU.Common;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;

namespace MU.Scence.Bagpack.Logic
{
    /// <summary>
    /// 背包网络命令: the server's bag pushes (104xxx), the worn-equipment pushes (106101/106102),
    /// the second-level lock state (1232xx), and the bag requests the windows send.
    /// Handlers are registered by F_InitEvent (BagMgr calls it once).
    /// </summary>
    public class BagpackNetLogic
    {
        public BagpackNetLogic()
        {
        }

        #region 接收协议
        public void F_InitEvent()
        {
            MessagePool.GetInstance().F_Register(104101, typeof(ResItemInfosMessage), ResItemInfos);
            MessagePool.GetInstance().F_Register(104102, typeof(ResItemAddMessage), ResItemAdd);
            MessagePool.GetInstance().F_Register(104103, typeof(ResItemChangeMessage), ResItemChange);
            MessagePool.GetInstance().F_Register(104104, typeof(ResItemRemoveMessage), ResItemRemove);
            MessagePool.GetInstance().F_Register(104105, typeof(ResMoneyChangeMessage), ResMoneyChange);
            MessagePool.GetInstance().F_Register(104106, typeof(ResGoldChangeMessage), ResGoldChange);
            MessagePool.GetInstance().F_Register(104107, typeof(ResUseItemSuccessMessage), ResUseItemSuccess);
            MessagePool.GetInstance().F_Register(104110, typeof(ResOpenCellResultMessage), ResOpenCellResult);
            MessagePool.GetInstance().F_Register(104111, typeof(ResBindGoldChangeMessage), ResBindGoldChange);
            MessagePool.GetInstance().F_Register(104120, typeof(ResAttributeDrugPanelMessage), ResAttrItemUseInfo);
            MessagePool.GetInstance().F_Register(106101, typeof(WearEquipItemMessage), ResWearEquip);
            MessagePool.GetInstance().F_Register(106102, typeof(UnwearEquipItemMessage), ResUnwearEquip);
            MessagePool.GetInstance().F_Register(123201, typeof(ResLockStateChangeMessage), ResLockStateChange);
        }

        /// <summary>
        /// Equipment models become CEquipItem and all other items CPackItem (as in the store).
        /// </summary>
        private CItemBase CreatePackItem(ItemInfo pInfo)
        {
            if (UtilItem.GetItemIsEquip(pInfo.itemModelId))
            {
                return new CEquipItem(pInfo);
            }
            return new CPackItem(pInfo);
        }

        /// <summary>
        /// The views read the changed item's id (a long) first and its model id third. With no item
        /// (an id the bag or the slot doesn't hold) the id comes alone.
        /// </summary>
        private void RaiseItemChanged(CItemBase item, long id = 0)
        {
            EventMgr.GetInstance().RaiseEvent(EM_EventType.ItemChanged.ToString(), item == null ? new object[] { id } : new object[] { item.V_ID, item.V_Num, item.V_ModelID });
        }

        private void ResItemInfos(Message pInfo)
        {
            ResItemInfosMessage msg = pInfo as ResItemInfosMessage;
            Dictionary<int, CItemBase> items = new Dictionary<int, CItemBase>();
            for (int i = 0; i < msg.items.Count; ++i)
            {
                ItemInfo info = msg.items[i];
                // A later item on the same cell wins, as in the store list.
                items[info.gridId] = CreatePackItem(info);
            }
            // Each item the list drops or brings is a change of its own, so the views counting an item see it.
            List<CItemBase> changed = new List<CItemBase>(BagMgr.GetInstance().V_BagModel.F_GetAllPackInfo().Values);
            changed.AddRange(items.Values);
            BagMgr.GetInstance().V_BagModel.F_InitAllPackInfo(msg.cellNum, items);
            changed.ForEach(item => RaiseItemChanged(item));
        }

        private void ResItemAdd(Message pInfo)
        {
            ResItemAddMessage msg = pInfo as ResItemAddMessage;
            CItemBase item = CreatePackItem(msg.item);
            BagMgr.GetInstance().V_BagModel.F_AddItem(msg.item.gridId, item);
            RaiseItemChanged(item);
        }

        /// <summary>
        /// A known item is updated in place (so views holding it see the new values); an unknown
        /// id is created.
        /// </summary>
        private void ResItemChange(Message pInfo)
        {
            ResItemChangeMessage msg = pInfo as ResItemChangeMessage;
            BagModel model = BagMgr.GetInstance().V_BagModel;
            CItemBase item = model.F_GetPackItem(msg.item.itemId);
            if (item == null)
            {
                item = CreatePackItem(msg.item);
            }
            else
            {
                item.UpdateAllAttrs(msg.item);
            }
            model.F_ChangeItem(msg.item.gridId, item);
            RaiseItemChanged(item);
        }

        private void ResItemRemove(Message pInfo)
        {
            ResItemRemoveMessage msg = pInfo as ResItemRemoveMessage;
            CItemBase item = BagMgr.GetInstance().V_BagModel.F_GetPackItem(msg.itemId);
            BagMgr.GetInstance().V_BagModel.F_RemoveItem(msg.itemId);
            RaiseItemChanged(item, msg.itemId);
        }

        private void ResMoneyChange(Message pInfo)
        {
            ResMoneyChangeMessage msg = pInfo as ResMoneyChangeMessage;
            BattleMgr.GetInstance().V_UserModel.F_SetPropertyAndNotify(EM_Property.MONEY, msg.money);
        }

        private void ResGoldChange(Message pInfo)
        {
            ResGoldChangeMessage msg = pInfo as ResGoldChangeMessage;
            BattleMgr.GetInstance().V_UserModel.F_SetPropertyAndNotify(EM_Property.GOLD, msg.gold);
        }

        /// <summary>
        /// 使用物品成功 (itemId: the used item's model). A class-change card (its q_role_convert row)
        /// opens the change window on the card's map (the first id of q_map; none: any map): at once
        /// when the user is there, else JobChangeMgr opens it once that map has loaded.
        /// </summary>
        private void ResUseItemSuccess(Message pInfo)
        {
            ResUseItemSuccessMessage msg = pInfo as ResUseItemSuccessMessage;
            MU.Data.Config.CRoleConvert convert = DBMgr.GetInstance().V_JobConvertDB.F_GetRoleCovertByItem(msg.itemId);
            CItemBase item = BagMgr.GetInstance().V_BagModel.F_GetPackItemByModelId(msg.itemId);
            if (convert == null || item == null)
            {
                return;
            }
            string[] map = (convert.q_map ?? string.Empty).Split(';', ',', '|', '_');
            int mapId;
            if (!int.TryParse(map[0], out mapId) || mapId == SceneMgr.GetInstance().V_CurrentMapId)
            {
                JobChangeMgr.GetInstance().F_ShowJobChangeWin(item);
                return;
            }
            JobChangeMgr.GetInstance().V_OpenWinItemID = item.V_ID;
            JobChangeMgr.GetInstance().V_TargetMapId = mapId;
        }

        private void ResBindGoldChange(Message pInfo)
        {
            ResBindGoldChangeMessage msg = pInfo as ResBindGoldChangeMessage;
            BattleMgr.GetInstance().V_UserModel.F_SetPropertyAndNotify(EM_Property.BINDGOLD, msg.bindGold);
        }

        /// <summary>
        /// Only isSuccess 1 opens cells; cellId is the highest opened cell, i.e. the new count.
        /// </summary>
        private void ResOpenCellResult(Message pInfo)
        {
            ResOpenCellResultMessage msg = pInfo as ResOpenCellResultMessage;
            if (msg.isSuccess == 1)
            {
                BagMgr.GetInstance().V_BagModel.F_OpenCellResult(msg.cellId);
            }
        }

        private void ResAttrItemUseInfo(Message pInfo)
        {
            ResAttributeDrugPanelMessage msg = pInfo as ResAttributeDrugPanelMessage;
            BagMgr.GetInstance().V_BagModel.F_RefreshAttrItemUseInfo(msg.usedIds, msg.usedNums);
        }

        /// <summary>
        /// The server put equipment on slot posite (EM_EquWearType); the item leaves the bag by its
        /// own 104104 push.
        /// </summary>
        private void ResWearEquip(Message pInfo)
        {
            WearEquipItemMessage msg = pInfo as WearEquipItemMessage;
            CEquipItem equip = new CEquipItem(msg.equip);
            // The player's slot changes and its views (EM_PlayerEvent.EquInfoChange) refresh.
            BattleMgr.GetInstance().V_UserModel.F_ChangeWeapon(msg.posite, true, equip);
            BagMgr.GetInstance().V_BagModel.F_EquipChanged(equip);
            RaiseItemChanged(equip);
        }

        private void ResUnwearEquip(Message pInfo)
        {
            UnwearEquipItemMessage msg = pInfo as UnwearEquipItemMessage;
            Dictionary<EM_EquWearType, CEquipItem> equips = BattleMgr.GetInstance().V_UserModel.GetAllEquips();
            CEquipItem equip = null;
            EM_EquWearType pos = (EM_EquWearType)msg.pos;
            if (equips.TryGetValue(pos, out equip) && equip.V_ID == msg.itemId)
            {
                BattleMgr.GetInstance().V_UserModel.F_ChangeWeapon(msg.pos, false);
            }
            BagMgr.GetInstance().V_BagModel.F_EquipChanged(equip);
            RaiseItemChanged(equip, msg.itemId);
        }

        private void ResLockStateChange(Message pInfo)
        {
            ResLockStateChangeMessage msg = pInfo as ResLockStateChangeMessage;
            BagMgr.GetInstance().V_BagModel.F_RefreshLockState(msg.enable, msg.question);
        }
        #endregion

        #region 请求协议
        /// <summary>
        /// 批量使用物品; a count below 1 is not sent.
        /// </summary>
        public void F_RequestUseBatches(long itemId, int num)
        {
            if (num < 1)
            {
                return;
            }
            ReqUseItemMessage req = new ReqUseItemMessage();
            req.itemId = itemId;
            req.num = num;
            SocketManager.GetInstance().F_SendMsg(req);
        }

        /// <summary>
        /// 拆分物品: num goes to a new stack; the split must leave at least one in the old stack.
        /// </summary>
        public void F_RequestSplitItem(long itemId, int num)
        {
            CItemBase item = BagMgr.GetInstance().V_BagModel.F_GetPackItem(itemId);
            if (item == null || num < 1 || num >= item.V_Num)
            {
                return;
            }
            ReqSplitGoodsMessage req = new ReqSplitGoodsMessage();
            req.itemId = itemId;
            req.num = num;
            SocketManager.GetInstance().F_SendMsg(req);
        }

        /// <summary>
        /// 脱下装备: the server answers with 106102 and puts the item back into the bag (104102).
        /// </summary>
        public void F_ReqUnwearEquip(long itemId)
        {
            UnwearEquipMessage req = new UnwearEquipMessage();
            req.itemId = itemId;
            SocketManager.GetInstance().F_SendMsg(req);
        }

        //整理背包
        public void F_RequestClearUpGoods()
        {
            SocketManager.GetInstance().F_SendMsg(new ReqClearUpGoodsMessage());
        }

        /// <summary>
        /// 属性丹使用情况 (type 0 = all).
        /// </summary>
        public void F_ReqAttrItemUseInfo(int type)
        {
            ReqAttributeDrugPanelMessage req = new ReqAttributeDrugPanelMessage();
            req.type = (byte)type;
            SocketManager.GetInstance().F_SendMsg(req);
        }

        //设置二级密码
        public void F_ReqSetLockMessage(string password, int question, string answer)
        {
            ReqSetLockMessage req = new ReqSetLockMessage();
            req.password = password;
            req.question = question;
            req.answer = answer;
            SocketManager.GetInstance().F_SendMsg(req);
        }

        //修改二级密码
        public void F_ReqUpdateLockMessage(string password, string answer)
        {
            ReqUpdateLockMessage req = new ReqUpdateLockMessage();
            req.password = password;
            req.answer = answer;
            SocketManager.GetInstance().F_SendMsg(req);
        }

        //清除二级密码
        public void F_ReqClearLockMessage(string answer)
        {
            ReqClearLockMessage req = new ReqClearLockMessage();
            req.answer = answer;
            SocketManager.GetInstance().F_SendMsg(req);
        }

        //解锁
        public void F_ReqUnLockMessage(string password)
        {
            ReqUnLockMessage req = new ReqUnLockMessage();
            req.password = password;
            SocketManager.GetInstance().F_SendMsg(req);
        }

        //上锁
        public void F_ReqLockMessage()
        {
            SocketManager.GetInstance().F_SendMsg(new ReqLockMessage());
        }
        #endregion
    }
}
