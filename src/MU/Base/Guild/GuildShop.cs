/*
 * Holds a guild shop's items in index order, pairing each server item record with its shop config
 * entry found by sell id.
 */
using System;
using System.Collections.Generic;
using MU.Data.Net;
using MU.Data.Config;
using MU.Manager;

namespace MU.Base.Guild
{
    /// <summary>
    /// 帮派商店道具对象
    /// </summary>
    public class GuildShopNode
    {
        public MU.Data.Config.CShop v_ShopConfig;
        public MU.Data.Net.ShopItemInfo v_ShopInfo;
        /// <summary>
        /// 初始化对象数据
        /// </summary>
        /// <param name="Info"></param>
        public void F_Init(MU.Data.Net.ShopItemInfo Info)
        {
            v_ShopInfo = Info;
            v_ShopConfig = MU.Manager.DBMgr.GetInstance().V_ShopConfigDB.F_GetShopInfoById(Info.sellId);
        }
    }

    /// <summary>
    /// 帮派商店类
    /// </summary>
    public class GuildShop
    {
        /// <summary>
        /// 帮派商店信息列表
        /// </summary>
        public List<GuildShopNode> v_ShopList = new List<GuildShopNode>();

        /// <summary>
        /// 初始化帮派商店信息
        /// </summary>
        /// <param name="pShopModelId"></param>
        /// <param name="pListItems"></param>
         public void F_Init(int pShopModelId, List<MU.Data.Net.ShopItemInfo> pListItems)
         {
             // Clears first so a repeated call replaces the list rather than appending to it.
             v_ShopList.Clear();
             // Sorts the caller's list in place by ascending index before building nodes, so the
             // caller also sees the reordered list.
             pListItems.Sort((MU.Data.Net.ShopItemInfo a, MU.Data.Net.ShopItemInfo b) => { return a.index > b.index ? 1 : -1; });
             for (int i = 0; i < pListItems.Count; i++)
             {
                 GuildShopNode Node = new GuildShopNode();
                 Node.F_Init(pListItems[i]);
                 v_ShopList.Add(Node);
             }
         }
    }
}
