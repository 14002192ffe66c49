/*
 * Links the auction UI to the server in both directions. The constructor registers seven response
 * handlers with MessagePool. Each handler turns its message into client types such as
 * CSmallMarketInfo, CMarketTradeInfo or CDetailMarketInfo and hands them to AuctionMgr's model or
 * to UtilTip. The F_Req methods build request messages from their parameters or, for searching,
 * from filter fields held in that same model, and send them through SocketManager. The model is
 * the shared state: requests read its filters and write V_BugItemId and V_isAll, and handlers feed
 * results back into it.
 */
using System;
using System.Collections.Generic;
using MU.Define;
using Core.Net.Sockets;
using MU.Data.Net;
using MU.Base.DB;

namespace MU.Scence.Battle.Logic
{
    public class AuctionNetLogic
    {
        public AuctionNetLogic()
        {
            // Handlers are registered as soon as an instance is created, so no separate init call
            // is needed before responses can be handled.
            InitEvent();
        }

        private void InitEvent()
        {
            MessagePool.GetInstance().F_Register(740002, typeof(ResMarketingBuyFinishMessage), ResMarketingBuyFinishMessage);
            MessagePool.GetInstance().F_Register(740007, typeof(ResMarketingQueryDetailMessage), ResMarketingQueryDetailMessage);
            MessagePool.GetInstance().F_Register(740004, typeof(ResMarketingQueryMessage), ResMarketingQueryMessage);
            MessagePool.GetInstance().F_Register(740005, typeof(ResMarketingQuerySelfMessage), ResMarketingQuerySelfMessage);
            MessagePool.GetInstance().F_Register(740008, typeof(ResMarketingRecordMessage), ResMarketingRecordMessage);
            MessagePool.GetInstance().F_Register(740009, typeof(ResMarketingShowItemBeforePutupMessage), ResMarketingShowItemBeforePutupMessage);
            MessagePool.GetInstance().F_Register(740010, typeof(ResMarketingRefreshMessage), ResMarketingRefreshMessage);
        }

        /// <summary>
        /// 购买成功返回
        /// </summary>
        /// <param name="pInfo"></param>
        private void ResMarketingBuyFinishMessage(Message pInfo)
        {
            // The message contents are not read here, because F_BuySuccess takes no arguments; the
            // only item reference this class leaves for that step is V_BugItemId, which is set
            // when the buy request is sent.
            AuctionMgr.GetInstance().V_Model.F_BuySuccess();
        }

        /// <summary>
        /// 购买部分成功返回
        /// </summary>
        /// <param name="pInfo"></param>
        private void ResMarketingRefreshMessage(Message pInfo)
        {
            ResMarketingRefreshMessage msg = pInfo as ResMarketingRefreshMessage;
            AuctionMgr.GetInstance().V_Model.F_BuyPartSuccess(msg.bean);
        }


        /// <summary>
        /// 查询道具细节返回
        /// </summary>
        /// <param name="pInfo"></param>
        private void ResMarketingQueryDetailMessage(Message pInfo)
        {
            ResMarketingQueryDetailMessage msg = pInfo as ResMarketingQueryDetailMessage;
            CDetailMarketInfo detailInfo = new CDetailMarketInfo(msg.detail);
            // The tip type starts as None and stays None for any param other than 0, 1 or 2.
            EM_ItemTipType type = EM_ItemTipType.None;
            // For param 0, the choice depends on who owns the listing. If the detail's role id
            // equals the current user's id, the tip shows a trade record instead of offering a
            // buy; for example, V_RoleId 1001 with user id 1001 gives AuctionTradeRecord, and any
            // other id gives AuctionBuy.
            if (msg.param == 0)
            {
                if (detailInfo.V_RoleId == BattleMgr.GetInstance().V_UserModel.V_ID)
                {
                    type = EM_ItemTipType.AuctionTradeRecord;
                }
                else
                {
                    type = EM_ItemTipType.AuctionBuy;
                }
            }
            else if (msg.param == 1)
            {
                type = EM_ItemTipType.SoldOut;
            }
            else if (msg.param == 2)
            {
                type = EM_ItemTipType.AuctionTradeRecord;
            }
            // The item built from the detail goes to the tip together with the total price and the
            // unit price as separate values.
            UI.UtilTip.F_ShowTip(detailInfo.V_CItemBase, type, detailInfo.V_Price, detailInfo.V_UnitPrice);
        }

        /// <summary>
        /// 查询拍卖物品返回
        /// </summary>
        /// <param name="pInfo"></param>
        private void ResMarketingQueryMessage(Message pInfo)
        {
            ResMarketingQueryMessage msg = pInfo as ResMarketingQueryMessage;
            List<CSmallMarketInfo> list = new List<CSmallMarketInfo>();
            for (int i = 0; i < msg.list.Count; i++)
            {
                CSmallMarketInfo info = new CSmallMarketInfo(msg.list[i]);
                list.Add(info);
            }
            // The converted entries go to the model together with msg.count and msg.start;
            // msg.count is not checked against the list length.
            int totalCounts = msg.count;
            AuctionMgr.GetInstance().V_Model.F_RecvAuctionListInfo(list, totalCounts, msg.start);
        }

        /// <summary>
        /// 查询上架物品返回
        /// </summary>
        /// <param name="pInfo"></param>
        private void ResMarketingQuerySelfMessage(Message pInfo)
        {
            ResMarketingQuerySelfMessage msg = pInfo as ResMarketingQuerySelfMessage;
            List<CSmallMarketInfo> list = new List<CSmallMarketInfo>();
            for (int i = 0; i < msg.list.Count; i++)
            {
                // Keeps at most nine entries, because the loop breaks once i reaches 9; a list of
                // 12 yields indices 0 to 8 only.
                if (i > 8)
                {
                    break;
                }
                CSmallMarketInfo info = new CSmallMarketInfo(msg.list[i]);
                list.Add(info);
            }
            AuctionMgr.GetInstance().V_Model.F_RecvAuctionPutAwayListInfo(list);
        }

        /// <summary>
        /// 交易记录
        /// </summary>
        /// <param name="pInfo"></param>
        private void ResMarketingRecordMessage(Message pInfo)
        {
            ResMarketingRecordMessage msg = pInfo as ResMarketingRecordMessage;
            List<CMarketTradeInfo> list = new List<CMarketTradeInfo>();
            for (int i = 0; i < msg.list.Count; i++)
            {
                CMarketTradeInfo info = new CMarketTradeInfo(msg.list[i]);
                list.Add(info);
            }
            AuctionMgr.GetInstance().V_Model.F_RecvAuctionRecordListInfo(list);
        }

        /// <summary>
        /// 上架前推荐
        /// </summary>
        /// <param name="pInfo"></param>
        private void ResMarketingShowItemBeforePutupMessage(Message pInfo)
        {
            ResMarketingShowItemBeforePutupMessage msg = pInfo as ResMarketingShowItemBeforePutupMessage;
            // This handler is the only one here that checks the as-cast result, so a message that
            // does not convert is ignored.
            if (msg != null)
            {
                AuctionMgr.GetInstance().V_Model.F_RefreshMarketingShow(msg.lastDealPrice, msg.list);
            }
        }

        /// <summary>
        /// 请求购买拍卖物品
        /// </summary>
        /// <param name="pId"></param>
        public void F_ReqMarketingBuyMessage(long pId, int number, string password)
        {
            ReqMarketingBuyMessage req = new ReqMarketingBuyMessage();
            // The item id is stored in the model before the request goes out, so it is already set
            // when the buy-finish response calls F_BuySuccess.
            AuctionMgr.GetInstance().V_Model.V_BugItemId = pId;
            req.goodsid = pId;
            req.tip = 1;
            req.num = number;
            req.password = password;
            SocketManager.GetInstance().F_SendMsg(req);
        }

        /// <summary>
        /// 请求上架物品
        /// </summary>
        /// <param name="pId"></param>
        public void F_ReqMarketingPutUpMessage(Int64 pId, int pNum, int pCost, string password)
        {
            ReqMarketingPutUpMessage req = new ReqMarketingPutUpMessage();
            // pCost goes out as price and pNum as num, and the password is forwarded unchanged.
            req.goodsid = pId;
            req.price = pCost;
            req.num = pNum;
            req.tip = 1;
            req.password = password;
            SocketManager.GetInstance().F_SendMsg(req);
        }

        /// <summary>
        /// 查询道具详细信息
        /// </summary>
        /// <param name="pItemId"></param>
        public void F_ReqMarketingQueryDetailMessage(Int64 pItemId, int pTipType)
        {
            ReqMarketingQueryDetailMessage req = new ReqMarketingQueryDetailMessage();
            req.itemId = pItemId;
            // pTipType is sent as param; the detail response carries its own param field, which
            // chooses the tip type in ResMarketingQueryDetailMessage.
            req.param = pTipType;
            SocketManager.GetInstance().F_SendMsg(req);
        }

        /// <summary>
        /// 上架前推荐
        /// </summary>
        public void F_ReqAuctionPutAway(int pModelId)
        {
            ReqMarketingShowItemBeforePutupMessage req = new ReqMarketingShowItemBeforePutupMessage();
            req.modelId = pModelId;
            SocketManager.GetInstance().F_SendMsg(req);
        }

        /// <summary>
        /// 请求搜索物品
        /// </summary>
        public void F_ReqMarketingQuery()
        {
            ReqMarketingQueryMessage req = new ReqMarketingQueryMessage();
            // Every search filter is read from the AuctionMgr model, so callers must set the
            // filters and V_startIndex there before calling.
            req.goodsname = AuctionMgr.GetInstance().V_Model.V_goodsName;
            req.q_type = AuctionMgr.GetInstance().V_Model.V_searchType;
            req.q_kind = AuctionMgr.GetInstance().V_Model.V_searchKind;
            req.q_job_limit = AuctionMgr.GetInstance().V_Model.V_searchJobLimit;
            // The cast to byte keeps only the low 8 bits of V_searchOutStanding.
            req.zhuoyue = (byte)AuctionMgr.GetInstance().V_Model.V_searchOutStanding;
            req.steplv = AuctionMgr.GetInstance().V_Model.V_searchStageLv;
            req.quality = AuctionMgr.GetInstance().V_Model.V_Quality;
            req.sort = AuctionMgr.GetInstance().V_Model.V_searchCost;
            req.mondelId = AuctionMgr.GetInstance().V_Model.V_ModelId;
            req.q_type_II = AuctionMgr.GetInstance().V_Model.V_SmallType;
            req.needPassword = AuctionMgr.GetInstance().V_Model.V_NeedPassword;
			req.start = AuctionMgr.GetInstance().V_Model.V_startIndex;
			// _tmp is the number of entries left from V_startIndex on; for example, a total of 25
			// with start 20 leaves 5.
			int _tmp = AuctionMgr.GetInstance().V_Model.V_totalIndex - AuctionMgr.GetInstance().V_Model.V_startIndex;				
            // end is the last index requested, inclusive, for a page of up to ten. Start 0 with 25
            // left gives 0 + 10 - 1 = 9; start 20 with 5 left gives 20 + 5 - 1 = 24.
            req.end = (short)(req.start + (_tmp >= 10 ? 10 : _tmp) - 1);
            // Any end below 10 becomes 9, so a request from start 0 always asks for indices 0 to
            // 9. For example, a total of 3 first gives 2 and then 9.
            if (req.end < 10)
            {
                req.end = 9;
            }
            // V_isAll is written before sending and is true only when q_type is 1 and q_kind is 0.
            if (req.q_type == 1 && req.q_kind == 0)
            {
                AuctionMgr.GetInstance().V_Model.V_isAll = true;
            }
            else
            {
                AuctionMgr.GetInstance().V_Model.V_isAll = false;
            }
            SocketManager.GetInstance().F_SendMsg(req);
        }

        /// <summary>
        /// 请求搜索上架物品
        /// </summary>
        public void F_ReqMarketingQuerySelfMessage()
        {
            ReqMarketingQuerySelfMessage req = new ReqMarketingQuerySelfMessage();
            SocketManager.GetInstance().F_SendMsg(req);
        }

        /// <summary>
        /// 下架
        /// </summary>
        /// <param name="pId"></param>
        public void F_ReqMarketingRemoveFromShelfMessage(Int64 pId)
        {
            ReqMarketingRemoveFromShelfMessage req = new ReqMarketingRemoveFromShelfMessage();
            req.goodsid = pId;
            SocketManager.GetInstance().F_SendMsg(req);
        }

        /// <summary>
        /// 放到橱窗
        /// </summary>
        /// <param name="pId"></param>
        public void F_ReqMarketingShowItemMessage(Int64 pId)
        {
            ReqMarketingShowItemMessage req = new ReqMarketingShowItemMessage();
            req.goodsid = pId;
            SocketManager.GetInstance().F_SendMsg(req);
        }

        /// <summary>
        /// 请求交易记录
        /// </summary>
        public void F_ReqMarketingRecordMessage()
        {
            ReqMarketingRecordMessage req = new ReqMarketingRecordMessage();
            SocketManager.GetInstance().F_SendMsg(req);
        }
    }
}
