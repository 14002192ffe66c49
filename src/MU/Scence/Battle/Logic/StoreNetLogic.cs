/*
 * Sends and receives store messages and keeps the store model held by BagMgr up to date. Unlike
 * the soul classes, the constructor registers nothing, so F_InitEvent must be called before any
 * store response can reach these handlers. CreateStoreItem turns each incoming item payload into a
 * CPackItem or a CEquipItem, and the model stores it by its grid id. Every request sends npcid as
 * 0. Only F_ReqStoreInfos sets the flag exposed by V_HasReqServer, so callers can tell whether the
 * full store list has been asked for.
 */
using System.Collections.Generic;
using MU.Common;
using Core.Net.Sockets;
using MU.Data.Net;
using MU.Property;
using MU.Bag;
using MU.Scence.Battle.Model;

namespace MU.Scence.Battle.Logic
{
    /// <summary>
    /// 仓库网络命令
    /// </summary>
    public class StoreNetLogic
    {
        //是否请求过服务器
        private bool m_HasReqSever;

        public StoreNetLogic()
        {
        }

        #region 接收协议
        /// <summary>
        /// Ids 112100, 112101, 112103 and 112106 are the full list, a single add, a removal and the
        /// result of opening a cell.
        /// </summary>
        public void F_InitEvent()
        {
            MessagePool.GetInstance().F_Register(112100, typeof(ResStoreItemInfosMessage), ResStoreInfos);
            MessagePool.GetInstance().F_Register(112101, typeof(ResStoreItemAddMessage), ResAddStoreItem);
            MessagePool.GetInstance().F_Register(112103, typeof(ResStoreItemRemoveMessage), ResRemoveStoreItem);
            MessagePool.GetInstance().F_Register(112106, typeof(ResStoreOpenCellResultMessage), ResOpenGridResult);
        }

        private CItemBase CreateStoreItem(ItemInfo pInfo)
        {
            // Non-equipment models become CPackItem and equipment becomes CEquipItem; both are
            // returned as CItemBase, so the model holds a single base type.
            if (UtilItem.GetItemIsEquip(pInfo.itemModelId) == false)
            {
                CPackItem store = new CPackItem(pInfo);
                return store;
            }
            else
            {
                CEquipItem equip = new CEquipItem(pInfo);
                return equip;
            }
        }

        private void ResStoreInfos(Message pInfo)
        {
            ResStoreItemInfosMessage castMsg = pInfo as ResStoreItemInfosMessage;
            StoreModel tmpModel = BagMgr.GetInstance().V_StoreModel;

            // The cell count is set before the items are handed over.
            tmpModel.V_CellNum = castMsg.cellnum;

            Dictionary<int, CItemBase> tmpAllInfos = new Dictionary<int, CItemBase>();

            for (int i = 0; i < castMsg.items.Count; ++i)
            {
                ItemInfo info = castMsg.items[i];
                CItemBase cell = CreateStoreItem(info);

                // Indexer assignment means two items with the same gridId, say 3 and 3, leave only
                // the later one in the map instead of throwing.
                tmpAllInfos[info.gridId] = cell;
            }

            tmpModel.F_InitAllStoreInfos(tmpAllInfos);
        }

        private void ResAddStoreItem(Message pInfo)
        {
            ResStoreItemAddMessage castMsg = pInfo as ResStoreItemAddMessage;
            ItemInfo info = castMsg.item;

            CItemBase store = CreateStoreItem(info);

            // The gridId in the payload decides the slot the item goes into.
            BagMgr.GetInstance().V_StoreModel.F_AddItem(info.gridId, store);
        }

        private void ResRemoveStoreItem(Message pInfo)
        {
            ResStoreItemRemoveMessage castInfo = pInfo as ResStoreItemRemoveMessage;

            // Removal is keyed by the item id, not by the grid cell.
            BagMgr.GetInstance().V_StoreModel.F_RemoveItem(castInfo.itemId);
        }

        private void ResOpenGridResult(Message pInfo)
        {
            ResStoreOpenCellResultMessage castMsg = pInfo as ResStoreOpenCellResultMessage;

            // Only an isSuccess of 1 changes the model; any other value is ignored without any
            // notice.
            if (castMsg.isSuccess == 1)
            {
                BagMgr.GetInstance().V_StoreModel.F_ChangeOpenGridCnt(castMsg.cellId);
            }

        }
        #endregion

        #region 请求协议
        //请求仓库信息
        public void F_ReqStoreInfos()
        {
            ReqStoreGetItemsMessage req = new ReqStoreGetItemsMessage();
            req.npcid = 0;

            SocketManager.GetInstance().F_SendMsg(req);

            // The flag is set when the request is sent, not when the reply arrives, and nothing in
            // this class clears it.
            m_HasReqSever = true;
        }

        //开启仓库格子
        public void F_ReqOpenStoreGrid(int gid)
        {
            ReqStoreOpenCellMessage req = new ReqStoreOpenCellMessage();
            req.npcid = 0;
            // gid is sent as the store cell to open.
            req.cellId = gid;

            SocketManager.GetInstance().F_SendMsg(req);
        }

        //请求将包裹中的东西放到仓库中
        public void F_ReqPutToStore(int gid)
        {
            ReqBagToStoreMessage req = new ReqBagToStoreMessage();
            req.npcid = 0;
            // Here gid is a bag cell, not a store cell.
            req.bagCellId = gid;

            SocketManager.GetInstance().F_SendMsg(req);
        }

        //请求将仓库中的东西放到包裹中
        public void F_ReqTakeOutFromStore(int gid)
        {
            ReqStoreToBagMessage req = new ReqStoreToBagMessage();
            req.npcid = 0;
            // Here gid is a store cell, the reverse of F_ReqPutToStore.
            req.storeCellId = gid;

            SocketManager.GetInstance().F_SendMsg(req);
        }

        //清理仓库
        public void F_ReqClearUpStore()
        {
            ReqStoreClearUpMessage req = new ReqStoreClearUpMessage();
            req.npcid = 0;

            SocketManager.GetInstance().F_SendMsg(req);
        }
        #endregion

        //获得是否请求过服务器
        public bool V_HasReqServer{get{return m_HasReqSever;}}
    }
}
