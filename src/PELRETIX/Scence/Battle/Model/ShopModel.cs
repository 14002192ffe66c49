/*
 * Holds the carry-shop item list; each assignment sorts it in place by ascending index and raises
 * RefreshCarryShop.
 */
using System;
using System.Collections.Generic;
using Core.MVC;
using MU.Define;
using MU.Manager;
using MU.Data.Net;
namespace MU.Scence.Battle.Model
{
    public class ShopModel : Core.MVC.Model
    {
        private List<ShopItemInfo> m_CarryShopItemList;

        public List<ShopItemInfo> V_CarryShopItemList
        {
            get
            {
                return m_CarryShopItemList;
            }

            set
            {
                m_CarryShopItemList = value;
                // The comparison returns 1, -1 or 0 for ascending index; List.Sort is unstable, so
                // items with equal index may swap.
                m_CarryShopItemList.Sort(delegate (ShopItemInfo a, ShopItemInfo b)
                {
                    return a.index > b.index ? 1 : (a.index < b.index ? -1 : 0);
                });

                Refresh(EM_ShopEventType.RefreshCarryShop);
            }
        }




    }
}
