/*
 * Client-side shop networking: constructing an instance registers handlers for shop responses, and
 * its public methods build and send buy, sell, list and top-up shop requests. A buy by sell id
 * looks up the shop config, fills a ShopItemInfo, and passes it to the overload that runs
 * CheckItemBuy before sending ReqBuyItemMessage. Item-list responses are routed by the shop type
 * of the first entry's config to the mall window, the NPC shop window, V_Model, the guild manager
 * or the activity model. Currency checks read balances from the battle user model each time they
 * run.
 */
using System;
using System.Collections.Generic;
using MU.Data.Net;
using MU.Data.Config;
using MU.Bag;
using Core.Panel;
using MU.UI;
using MU.UI.activity;
using MU.Scence.Battle.Model;
using MU.Entity;
using MU.Define;
using MU.Property;
using MU.Manager;


namespace MU.Scence.Battle.Logic
{
    public class ShopNetLogic
    {
        /// <summary>
        /// Resolved through BattleMgr on every access rather than cached, so CheckItemBuy always
        /// compares against the current user's balances.
        /// </summary>
        private User m_User { get { return BattleMgr.GetInstance().V_UserModel; } }

        /// <summary>
        /// Holds the carried-shop item list, written only by ResShopItemList when the shop type is
        /// 0.
        /// </summary>
        public ShopModel V_Model = new ShopModel();
        
        public ShopNetLogic()
        {
            InitEvent();
        }
        
        private void InitEvent()
        {
            // Each registration binds a numeric message id to its message type and handler;
            // handlers receive the base Message and cast it back to that type.
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(105106, typeof(ResBuyItemResultMessage), this.ResBuyItemResult);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(105101, typeof(ResNotSaleMessage), this.ResNotSale);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(105102, typeof(ResSaleSuccessMessage), this.ResSaleSuccess);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(105105, typeof(ResShopItemListMessage), this.ResShopItemList);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(700092, typeof(ResRmbShopPanelMessage), this.F_ResRmbShopPanelMessage);
        }



        //返回物品的结果
        private void ResBuyItemResult(Message info)
        {
            ResBuyItemResultMessage msg = info as ResBuyItemResultMessage;
            // The tip receives the item model id and the bought count taken from the server
            // result.
            UIManager.GetInstance().F_ShowTips(EM_TipsType.BuyItemResultTips, new object[] { msg.itemModelId, msg.num }, false, true);
        }

        //物品无法出售
        private void ResNotSale(Message info)
        {
            ResNotSaleMessage msg = info as ResNotSaleMessage;
        }

        //物品出售成功
        private void ResSaleSuccess(Message info)
        {
            ResSaleSuccessMessage msg = info as ResSaleSuccessMessage;
        }

        //响应物品列表
        void ResShopItemList(Message info)
        {
            ResShopItemListMessage msg = (ResShopItemListMessage)info;
            // An empty list is ignored, because the shop type can only be found from an entry; the
            // first entry's sellId decides the routing for the whole list.
            if (msg.shopItemList.Count > 0)
            {
                // A sellId with no shop config drops the list without any UI update.
                CShop config = DBMgr.GetInstance().V_ShopConfigDB.F_GetShopInfoById(msg.shopItemList[0].sellId);
                if (config != null)
                {
                    switch (config.q_shop_type)
                    {
                        case 2:
                            // If the mall window is already open it is refreshed in place;
                            // otherwise it is opened and filled in the callback once the view
                            // exists, with msg captured by the lambda.
                            WinMall win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinMall) as WinMall;
                            if (win != null)
                            {
                                win.F_ShowItems(msg.shopModelId, msg.shopItemList);
                            }
                            else
                            {
                                UIManager.GetInstance().F_ShowWin(EM_WinType.WinMall, true, (view) =>
                                {
                                    win = view as WinMall;
                                    if (win != null) { win.F_ShowItems(msg.shopModelId, msg.shopItemList); }
                                });
                            }
                            break;
                        case 0:
                            // Type 0 only stores the list in V_Model and opens no window.
                            V_Model.V_CarryShopItemList = msg.shopItemList;
                            break;
                        case 1:
                            WinNpcShop npcShopWin = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinNpcShop) as WinNpcShop;
                            if (npcShopWin != null)
                            {
                                npcShopWin.F_ShowItems(msg.shopModelId, msg.shopItemList);
                            }
                            else
                            {
                                UIManager.GetInstance().F_ShowWin(EM_WinType.WinNpcShop, true, (view) =>
                                {
                                    npcShopWin = view as WinNpcShop;
                                    if (npcShopWin != null) { npcShopWin.F_ShowItems(msg.shopModelId, msg.shopItemList); }
                                });
                            }
                            break;
                        // Type 5 and any type without a case leave the response unhandled.
                        case 5:
                            break;
                        case 6:
                            // Guild-shop lists are handed to the guild manager's net logic along
                            // with the shop model id.
                            MU.Guild.GuildMgr.GetInstance().v_net.F_InitShop(msg.shopModelId, msg.shopItemList);
                            break;
                        case 7:
                            ActivityMgr.GetInstance().V_Model.F_InitShopInfo(msg.shopItemList);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true at once when the bag holds at least pNum of the item. Otherwise it shows a
        /// two-button quick-buy alert and returns false without waiting for the user; a
        /// confirmation later opens the private-shop buy tip. For example, with pNum left at 1 and
        /// none of the item in the bag, the alert opens and the caller gets false.
        /// </summary>
        public bool F_IsItemEnoughAutoBuy(int pItemId, int pNum = 1)
        {
            if (MU.Bag.BagMgr.GetInstance().V_BagModel.F_GetItemCount(pItemId) >= pNum)
            {
                //在背包里面有足够的
                return true;
            }
            else
            {
                //背包里面数量不够
                UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert, null, view =>
                {
                    SystemTwoAlert alert = view as SystemTwoAlert;
                    if (alert != null)
                    {
                        // If the item has no config, the alert is still shown but its text is
                        // never filled in.
                        CItem itemConfig = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(pItemId, 0);
                       
                        if (itemConfig != null)
                        {
                            string content = string.Format(Localization.Get("design_mall_QuickBuy"), itemConfig.q_name, pNum);
                            alert.F_Refresh(content, string.Empty, string.Empty, string.Empty, 0);
                        }
                    }
                }, (type, args) =>
                {
                    if (args != null && args.Length > 0)
                    {
                        // The alert callback's first argument is cast to bool; only true leads to
                        // the buy tip, and a missing argument does nothing.
                        bool used = (bool)args[0];
                        if (used)
                        {
                            F_ShowPrivateShopBuyTips(pItemId);
                        }
                    }
                }, true);
                return false;
            }
        }

        /// <summary>
        /// 显示物品绑钻商城购入tips
        /// </summary>
        public void F_ShowPrivateShopBuyTips(int pItemId)
        {
           
            // The private-shop entry is found by item id; when none exists, no tip is shown.
            CShop item = Manager.DBMgr.GetInstance().V_ShopConfigDB.F_GetPrivateShopInfoByItemId(pItemId);
            if (item != null)
            {
                
                ShopItemInfo shopInfo = new ShopItemInfo();
                shopInfo.sellId = item.q_id;
                shopInfo.moneyType = item.q_money_type + "";
                shopInfo.modelId = item.q_sell;
                shopInfo.coin = item.q_coin;
                shopInfo.gold = item.q_gold;
                shopInfo.bindgold = item.q_bindgold;
                // The original prices are filled with -1 exactly as in F_ReqBuyItem(int, int), so
                // both paths produce the same ShopItemInfo layout.
                shopInfo.originalCoin = -1;
                shopInfo.originalGold = -1;
                shopInfo.originalBindGold = -1;
                // The tip is built from a new CPackItem for the item id, with the Shop tip type
                // and the prepared shop info passed as extra arguments.
                CPackItem packItem = new CPackItem(pItemId);
                UtilTip.F_ShowTip(packItem, new object[] { EM_ItemTipType.Shop, shopInfo });
                
            }
        }
        

        /// <summary>
        /// 绑钻商城购买逻辑
        /// </summary>
        /// <param name="itemid"></param>
        /// <param name="num"></param>
        public void F_BuyPriveteShopItem(int itemid,int num)
        {
            // Maps the item id to its private-shop entry and buys through that entry's q_id, which
            // F_ReqBuyItem(int, int) looks up again by id.
            CShop shopInfo = MU.Manager.DBMgr.GetInstance().V_ShopConfigDB.F_GetPrivateShopInfoByItemId(itemid);
            if (shopInfo != null)
            {
                F_ReqBuyItem(shopInfo.q_id, num);
            }
        }

        /// <summary>
        /// 请求购买道具
        /// </summary>
        /// <param name="pSellId">商品id</param>
        /// <param name="pNum">道具数量</param>
        public void F_ReqBuyItem(int pSellId, int pNum)
        {
            // An unknown sellId sends nothing and shows nothing.
            CShop shopInfo = DBMgr.GetInstance().V_ShopConfigDB.F_GetShopInfoById(pSellId);
            if (shopInfo != null)
            {
                ShopItemInfo info = new ShopItemInfo();
                info.sellId = pSellId;
                info.moneyType = shopInfo.q_money_type + "";
                info.modelId = shopInfo.q_sell;
                info.coin = shopInfo.q_coin;
                info.gold = shopInfo.q_gold;
                info.bindgold = shopInfo.q_bindgold;
                info.originalCoin = -1;
                info.originalGold = -1;
                info.originalBindGold = -1;
                F_ReqBuyItem(info, pNum);
            }
        }

        /// <summary>
        /// Prices are taken from pShopInfo as given; the request goes out only if CheckItemBuy
        /// passes, and CheckItemBuy shows its own feedback on failure.
        /// </summary>
        public void F_ReqBuyItem(ShopItemInfo pShopInfo, int pNum)
        {
            if(!CheckItemBuy(pShopInfo, pNum)){
                return;
            }

            ReqBuyItemMessage msg = new ReqBuyItemMessage();
            msg.npcId = 0;
            msg.sellId = pShopInfo.sellId;
            msg.num = pNum;
            // moneyType is held as a string and parsed back to an int here; a non-numeric value
            // makes int.Parse throw.
            msg.costType = int.Parse(pShopInfo.moneyType);
            msg.modelId = pShopInfo.modelId;
            msg.coin = pShopInfo.coin;
            msg.gold = pShopInfo.gold;
            msg.bindgold = pShopInfo.bindgold;
            msg.points = pShopInfo.points;
            msg.originalCoin = pShopInfo.originalCoin;
            msg.originalGold = pShopInfo.originalGold;
            msg.originalBindGold = pShopInfo.originalBindGold;
            msg.contribute = pShopInfo.contribution;
            msg.originalPoints = pShopInfo.originalPoints;
            // npcId and both soul-diamond fields are always sent as 0 from this method.
            msg.souldiamond = 0;
            msg.originasouldiamond = 0;

            Core.Net.Sockets.SocketManager.GetInstance().F_SendMsg(msg);
        }

        /// <summary>
        /// 购买前检测背包空间和货币
        /// </summary>
        /// <returns></returns>
        private bool CheckItemBuy(ShopItemInfo pShopInfo, int pNum)
        {
            // Without an item config, neither space nor currency is checked, and the method falls
            // through to the message lookup and returns false.
            CItem itemConfig = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(pShopInfo.modelId, 0);
            int note = 0;
            if (itemConfig != null)
            {
                // Slots needed are pNum divided by the stack size, rounded up, with a stack size
                // of at least 1. For example, q_max 20 and pNum 45 give 45/20 = 2 with remainder
                // 5, so 3 slots; a q_max of 0 treats each item as its own slot.
                int max = itemConfig.q_max <= 0 ? 1 : itemConfig.q_max;
                int count = pNum / max + ((pNum % max) > 0 ? 1:0);
                if(BagMgr.GetInstance().V_BagModel.F_GetPackSpace() >= count){
                    // Each check compares unit price times pNum with the matching user property:
                    // MONEY for coin, GOLD, BINDGOLD, and TEAMSCORE for points.
                    bool coinEnough = pShopInfo.coin * pNum <= m_User.F_GetProperty(EM_Property.MONEY);
                    bool goldEnough = pShopInfo.gold * pNum <= m_User.F_GetProperty(EM_Property.GOLD);
                    bool bindGoldEnough = pShopInfo.bindgold * pNum <= m_User.F_GetProperty(EM_Property.BINDGOLD);
                    bool pointsEnough = pShopInfo.points * pNum <= m_User.F_GetProperty(EM_Property.TEAMSCORE);

                    int contributionNum = 0;
                    // Contribution is read only when guild user info exists; otherwise it stays 0,
                    // so any positive contribution price fails.
                    if (MU.Guild.GuildMgr.GetInstance().v_model.V_UserInfo != null)
                    {
                        contributionNum = MU.Guild.GuildMgr.GetInstance().v_model.V_UserContribution;
                    }
                    bool contributionEnough = pShopInfo.contribution * pNum <= contributionNum;
                    // The money type picks which balances count. Types 6 and 7 pass if any single
                    // listed currency covers the full total, since the balances are never added
                    // together. Types without a case leave note at 0 and end in a false result.
                    switch (int.Parse(pShopInfo.moneyType))
                    {
                        case 1:
                            if (coinEnough) { return true; }
                            note = 110001;
                            break;
                        case 2:
                            if (goldEnough) { return true; }
                            note = 110002;
                            // A gold shortfall opens the buy-gold panel with an empty callback and
                            // returns immediately, so the system-message tip below is not shown.
                            UIManager.GetInstance().F_ShowBuyGoldPanel((Type, args) => {}, false);
                            return false;
                        case 4:
                            if (bindGoldEnough) { return true; }
                            note = 110003;
                            break;
                        case 5:
                            if (contributionEnough) { return true; }
                            note = 101030;
                            break;
                        case 6:
                            if (bindGoldEnough || goldEnough)
                            {
                                 return true;
                            }
                            note = 110002;
                            // Type 6 handles a shortfall the same way as type 2, opening the
                            // buy-gold panel and returning before the tip.
                            UIManager.GetInstance().F_ShowBuyGoldPanel((Type, args) => { }, false);
                            return false;
                        case 7:
                            if (bindGoldEnough || goldEnough || coinEnough)
                            {
                                return true;
                            }
                            note = 110002;
                            break;
                        case 8:
                            if (pointsEnough)
                            {
                                return true;
                            }
                            note = 110017;
                            break;
                    }
                }else
                {
                    // Not enough free bag slots for the computed stack count.
                    note = 106006;
                }
            }
            // The chosen note is looked up as a system message; the tip appears only when a config
            // exists for it, and false is returned either way.
            CSystemmessage systemMessage = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(note);
            if (systemMessage != null)
            {
                UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { systemMessage.q_system_message }, false, true);
            }
            return false;
        }

        /// <summary>
        /// 出售多个物品
        /// </summary>
        /// <param name="pItems">物品唯一标识</param>
        public void F_ReqSellItems(List<long> pItems)
        {
            ReqSellItemsMessage msg = new ReqSellItemsMessage();
            // The list of unique item ids is assigned to the message as is, and it is sent even
            // when empty.
            msg.itemId = pItems;
            Core.Net.Sockets.SocketManager.GetInstance().F_SendMsg(msg);
        }

        //出售某个道具
        public void F_ReqSellItem(long pItemId)
        {
            ReqSellItemMessage msg = new ReqSellItemMessage();
            msg.itemId = pItemId;
            Core.Net.Sockets.SocketManager.GetInstance().F_SendMsg(msg);
        }

        //请求不出售某个物品
        public void F_ReqNotSale(int pSellId)
        {
            ReqNotSaleMessage msg = new ReqNotSaleMessage();
            msg.sellId = pSellId;
            Core.Net.Sockets.SocketManager.GetInstance().F_SendMsg(msg);
        }

        //列表
        public void F_ReqShopList(int pShopModelId, byte pPage = 0, byte pGradeLimit = 0)
        {
            // page and gradeLimit default to 0 when the caller omits them.
            ReqShopListMessage msg = new ReqShopListMessage();
            msg.page = pPage;
            msg.gradeLimit = pGradeLimit;
            msg.shopModelId = pShopModelId;
            Core.Net.Sockets.SocketManager.GetInstance().F_SendMsg(msg);
        }

        //充值商店请求
        public void F_ReqRmbShopPanelMessage()
        {
            ReqRmbShopPanelMessage msg = new ReqRmbShopPanelMessage();
            Core.Net.Sockets.SocketManager.GetInstance().F_SendMsg(msg);
        }

         //充值商店响应
        public void F_ResRmbShopPanelMessage(Message inf)
        {
            ResRmbShopPanelMessage msg = (ResRmbShopPanelMessage)inf;
            // The response is applied only when the limited-time activity window is open;
            // otherwise it is discarded.
            WinLimitTimeActivity win = UIManager.GetInstance().F_GetWindowByType(MU.Define.EM_WinType.WinLimitTimeActivity) as WinLimitTimeActivity;
            if (win != null)
            {
                win.F_RefreshRemainTime(msg);
            }
        }
    }
}
