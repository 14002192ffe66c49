/*
 * Holds the storage items keyed by gid and the number of open cells. Each change calls Refresh
 * with a bag event so listeners can redraw.
 */
using System.Collections.Generic;
using MU.Define;
using MU.Property;


namespace MU.Scence.Battle.Model
{
    public class StoreModel:Core.MVC.Model
    {
        /// <summary>
        /// 已拥有物品 key为gid
        /// </summary>
        private Dictionary<int, CItemBase> m_StoreItems;

        /// <summary>
        /// 仓库的格子数
        /// </summary>
        public int V_CellNum = 0;

        public StoreModel()
        {
            m_StoreItems = new Dictionary<int, CItemBase>();
        }

        public void F_InitAllStoreInfos(Dictionary<int, CItemBase> pDict)
        {
            // The old dictionary is emptied before the reference is swapped, so the model
            // afterwards shares and mutates the caller's dictionary.
            m_StoreItems.Clear();
            m_StoreItems = pDict;
            Refresh(EM_BagEventType.StoreItemsInfo);
        }

        public void F_AddItem(int gid, CItemBase item)
        {
            // An existing gid is overwritten, not rejected.
            m_StoreItems[gid] = item;
            Refresh(EM_BagEventType.AddStoreItem, gid);
        }

        public void F_RemoveItem(long id)
        {
            int key = -1;
            // Items are matched by V_ID, not by gid. The loop breaks right after Remove, so
            // enumeration never continues over the changed dictionary. If nothing matches, Refresh
            // still runs with key -1.
            foreach (int _key in m_StoreItems.Keys)
            {
                CItemBase item = m_StoreItems[_key];
                if (item.V_ID == id)
                {
                    key = _key;
                    m_StoreItems.Remove(_key);
                    break;
                }
            }
            Refresh(EM_BagEventType.RemoveStoreItem,key);
        }

        public void F_ChangeOpenGridCnt(int cellNum) 
        {
            this.V_CellNum = cellNum;
            Refresh(EM_BagEventType.OpenStoreGrid);
        }

        /// <summary>
        /// 仓库物品列表
        /// </summary>
        public Dictionary<int, CItemBase> V_StoreItems
        {
            get { return m_StoreItems; }
        }


    }

}
