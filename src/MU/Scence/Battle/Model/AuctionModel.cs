/*
 * Holds the client's auction market state: search filters and paging cursor, the page cache of
 * listed items, the player's own put-away listings, trade records and a price preview shown before
 * listing. Each F_Recv method stores data that arrives from the network and then calls Refresh
 * with the EM_AuctionEventType for what changed. The getters return the held list objects
 * themselves, not copies. Purchases are matched against V_BugItemId, so it must be set before
 * F_BuySuccess or F_BuyPartSuccess runs.
 */
using System.Collections.Generic;
using MU.Define;
using Core.MVC;
using MU.Data.Net;
using MU.Base.DB;

namespace MU.Scence.Battle.Model
{
    public class AuctionModel : Core.MVC.Model
    {
        public CSmallMarketInfo V_BuyItemInfo = null;
        public long V_BugItemId;
        public  byte V_NeedPassword;
        public int V_searchType = -1;
        public int V_searchKind = 0;
        public int V_searchJobLimit = 0;
        public int V_searchStageLv = 0;
        public int V_SmallType = -1;
        public int V_searchOutStanding =-1;
        public int V_searchCost = -1;
        public string V_goodsName = string.Empty;
        public const int V_pageCount=10;
        public short V_startIndex = 0;

        /// <summary>
        /// Starts at one page (10) until a received total replaces it; F_ClearAuctionCheckData
        /// resets it to the same value.
        /// </summary>
        public int V_totalIndex = V_pageCount;
        public int V_ModelId;

        public int V_LastPrice;

        public int V_LastNum;

        public List<MarketingPreviewBeforePutupBean> V_MarketPreviewList;

        public byte V_Quality;

        public bool V_isAll;

        List<CSmallMarketInfo> smallMarketList = new List<CSmallMarketInfo>();
        List<CSmallMarketInfo> myPutawayList = new List<CSmallMarketInfo>();

        /// <summary>
        /// With pStart 0 the page replaces everything, and smallMarketList then refers to pList
        /// itself. Later pages are merged by V_ItemId: a match is replaced at its old position and
        /// a new id is appended. For example, held [A,B,C] and incoming [B',D] give [A,B',C,D], so
        /// V_startIndex becomes 4.
        /// </summary>
        public void F_RecvAuctionListInfo(List<CSmallMarketInfo> pList, int pTotalCount, short pStart)
        {
            if (pStart == 0)
            {
                smallMarketList.Clear();
                smallMarketList = pList;
            }
            else
            {
                for (int i = 0; i < pList.Count; i++)
                {
                    bool isExisted = false;
                    int index = 0;
                    // index is declared outside the loop so it still holds the matched position
                    // when the replacement is inserted.
                    for (; index < smallMarketList.Count; index++)
                    {
                        if (smallMarketList[index].V_ItemId == pList[i].V_ItemId)
                        {
                            isExisted = true;
                            smallMarketList.RemoveAt(index);
                            break;
                        }
                    }
                    if (isExisted)
                    {
                        smallMarketList.Insert(index, pList[i]);
                    }
                    else
                    {
                        smallMarketList.Add(pList[i]);
                    }
                }
            }


            // The cursor is the number of entries held after the merge, narrowed to short.
            V_startIndex = (short)smallMarketList.Count;
            V_totalIndex = pTotalCount;

            Refresh(EM_AuctionEventType.AuctionListInfo);
        }

        public void F_RecvAuctionPutAwayListInfo(List<CSmallMarketInfo> pList) {
            myPutawayList.Clear();
            for (int i = 0; i < pList.Count;i++) {
                myPutawayList.Add(pList[i]);
            }
            Refresh(EM_AuctionEventType.MyPutawayListInfo);
        }

        public void F_RefreshMarketingShow(int pPrice, List<MarketingPreviewBeforePutupBean> pList)
        {
            // pPrice packs two values: shifting left 8 and back keeps the low 24 bits as the
            // price, and >> 24 takes the top byte as the count. For example, (3 << 24) | 500 =
            // 50332148 gives V_LastPrice 500 and V_LastNum 3.
            V_LastPrice = pPrice << 8 >> 8;
            V_LastNum = pPrice >> 24;
            V_MarketPreviewList = pList;
            Refresh(EM_AuctionEventType.Preview);
        }
        /// <summary>
        /// Resets the preview values without raising any Refresh event.
        /// </summary>
        public void F_ClearPutAway()
        {
            V_LastPrice = 0;
            V_LastNum = 0;

            if (V_MarketPreviewList != null)
            {
                V_MarketPreviewList.Clear();
            }
        }

        List<CMarketTradeInfo> m_MyAuctionRecoardList = new List<CMarketTradeInfo>();
        public void F_RecvAuctionRecordListInfo(List<CMarketTradeInfo> pList)
        {
            // Keeps the caller's list reference instead of copying it.
            m_MyAuctionRecoardList = pList;
            Refresh(EM_AuctionEventType.TradeRecord);
        }

        public List<CSmallMarketInfo> F_GetSmallMarketList() { 
            return smallMarketList;
        }

        public List<CSmallMarketInfo> F_GetPutawayList()
        {
            return myPutawayList;
        }

        public List<CMarketTradeInfo> F_GetMyAuctionRecoardList()
        {
            return m_MyAuctionRecoardList;
        }

        /// <summary>
        /// Removes the bought entry from the page cache and keeps it in V_BuyItemInfo for
        /// listeners. If no entry has V_BugItemId, V_BuyItemInfo stays null and no event is raised.
        /// </summary>
        public void F_BuySuccess()
        {
            V_BuyItemInfo = null;
            for (int i = 0; i < smallMarketList.Count; i++)
            {
                if (smallMarketList[i].V_ItemId == V_BugItemId)
                {
                    V_BuyItemInfo = smallMarketList[i];
                    smallMarketList.Remove(V_BuyItemInfo);
                    break;
                }
            }
            if (V_BuyItemInfo != null)
            {
                Refresh(EM_AuctionEventType.BuyItem);
            }
        }

        /// <summary>
        /// On a partial purchase the entry is not dropped. It is replaced at the same index by a
        /// new CSmallMarketInfo built from bean, and the whole list is refreshed with
        /// AuctionListInfo rather than BuyItem.
        /// </summary>
        public void F_BuyPartSuccess(MarketingSmallBean bean)
        {
            V_BuyItemInfo = null;
            for (int i = 0; i < smallMarketList.Count; i++)
            {
                if (smallMarketList[i].V_ItemId == V_BugItemId)
                {
                    V_BuyItemInfo = smallMarketList[i];
                    smallMarketList.Remove(V_BuyItemInfo);
                    CSmallMarketInfo data = new CSmallMarketInfo(bean);
                    smallMarketList.Insert(i, data);
                    break;
                }
            }
            if (V_BuyItemInfo != null)
            {
                Refresh(EM_AuctionEventType.AuctionListInfo);
            }
        }

        /// <summary>
        /// Restores the filter and paging fields to their initial values. V_isAll, V_BugItemId and
        /// V_ModelId are left unchanged.
        /// </summary>
        public void F_ClearAuctionCheckData()
        {
            V_goodsName = string.Empty;
            V_searchType = -1;
            V_searchKind = 0;
            V_searchJobLimit = 0;
            V_SmallType = -1;
            V_searchOutStanding = -1;
            V_Quality = 0;
            V_searchStageLv = 0;
            V_searchCost = -1;
            V_startIndex = 0;
            V_totalIndex = V_pageCount;
            V_NeedPassword = 0;
        }

        /// <summary>
        /// Scans the whole list without stopping at a match. It returns true if any entry with pId
        /// has V_HasPassword above 0, and false for an empty list or an unknown id.
        /// </summary>
        public bool F_IsItemHavePassword(long pId)
        {
            bool isHave = false;
            CSmallMarketInfo info = null;
            for (int i = 0; i < smallMarketList.Count; i++)
            {
                info = smallMarketList[i];
                if (pId == info.V_ItemId && info.V_HasPassword > 0)
                {
                    isHave = true;
                }
            }
            return isHave;
        }

    }
}
