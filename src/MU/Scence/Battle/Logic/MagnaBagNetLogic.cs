/*
 * Mirrors the server's omnipotent backpack in BagMgr.V_MagnaBagModel. The full-list reply rebuilds
 * the model, the add reply appends one item, and the gain and overdue replies remove items by id.
 * Each incoming item info becomes a CEquipItem when UtilItem.GetItemIsEquip returns true and a
 * CPackItem otherwise. F_ReqGainFromMagnaBag only sends the request, and the items leave the model
 * when reply 700310 arrives.
 */
using System.Collections.Generic;
using Core.Net.Sockets;
using MU.Data.Net;
using MU.Scence.Battle.Model;
using MU.Property;
using MU.Bag;
using MU.Common;

namespace MU.Scence.Battle.Logic
{
    public class MagnaBagNetLogic
    {
        public MagnaBagNetLogic() { }

        public void F_InitEvent()
        {
            MessagePool.GetInstance().F_Register(700310, typeof(ResGetOmnipotentBackpackMessage), F_GainFromMagnaBag);//从万能包中领取物品
            MessagePool.GetInstance().F_Register(700311, typeof(ResOmnipotentBackpackMessage), F_GetMagnaBagMsg);//物品列表
            MessagePool.GetInstance().F_Register(700312, typeof(ResOmnipotentAddItemMessage), F_AddToMagnaBag);//添加物品入万能包
            MessagePool.GetInstance().F_Register(700313, typeof(ResOmnipotentOverdueItemMessage), F_GetOutOfDateMagnaBag);//删除过期物品
        }

        private void F_GainFromMagnaBag(Message pInfo)
        {
            ResGetOmnipotentBackpackMessage msg = pInfo as ResGetOmnipotentBackpackMessage;
            // Removes every id in the reply's itemIds from the model, so only the ids the server
            // confirms are taken out.
            BagMgr.GetInstance().V_MagnaBagModel.F_RemoveIds(msg.itemIds);
        }

        private void F_GetMagnaBagMsg(Message pInfo)
        {
            ResOmnipotentBackpackMessage msg = pInfo as ResOmnipotentBackpackMessage;
            List<CItemBase> bagItems = new List<CItemBase>();
            // With an empty itemInfos list the loop adds nothing, and the model ends up cleared
            // below.
            for (int i = 0; i < msg.itemInfos.Count; i++)
            {
                if (UtilItem.GetItemIsEquip(msg.itemInfos[i].itemModelId))
                {
                    CEquipItem item = new CEquipItem(msg.itemInfos[i]);
                    bagItems.Add(item);
                }
                else
                {
                    CPackItem item = new CPackItem(msg.itemInfos[i]);
                    bagItems.Add(item);
                }
            }
            // F_Release runs before F_AddBagItems so the full list replaces the model's contents
            // instead of being appended to them.
            BagMgr.GetInstance().V_MagnaBagModel.F_Release();
            BagMgr.GetInstance().V_MagnaBagModel.F_AddBagItems(bagItems);
        }

        private void F_AddToMagnaBag(Message pInfo)
        {
            ResOmnipotentAddItemMessage msg = pInfo as ResOmnipotentAddItemMessage;
            List<CItemBase> bagItem = new List<CItemBase>();
            // Uses the same equip-or-pack split as the full-list handler, for the single item in
            // the reply.
            if (UtilItem.GetItemIsEquip(msg.itemInfo.itemModelId))
            {
                CEquipItem item = new CEquipItem(msg.itemInfo);
                bagItem.Add(item);
            }
            else
            {
                CPackItem item = new CPackItem(msg.itemInfo);
                bagItem.Add(item);
            }
            BagMgr.GetInstance().V_MagnaBagModel.F_AddBagItems(bagItem);
        }

        private void F_GetOutOfDateMagnaBag(Message pInfo)
        {
            ResOmnipotentOverdueItemMessage msg = pInfo as ResOmnipotentOverdueItemMessage;
            MagnaBagModel magnaBagModel = BagMgr.GetInstance().V_MagnaBagModel;
            List<long> itemIds = new List<long>();
            // The overdue reply carries one id, which is wrapped in a list because F_RemoveIds
            // takes a list.
            itemIds.Add(msg.itemId);
            magnaBagModel.F_RemoveIds(itemIds);       
        }
        
        //领取物品
        public void F_ReqGainFromMagnaBag(List<long> items)
        {
            ReqGetOmnipotentBackpackMessage msg = new ReqGetOmnipotentBackpackMessage();
            msg.itemIds = items;
            SocketManager.GetInstance().F_SendMsg(msg);
        }
    }
}
