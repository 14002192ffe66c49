/*
 * Shows one reward row in the collect-Fu activity: a description sprite, a received marker and a
 * grid of item icons. F_SetItemInfo stores the entry strings, and F_Refresh rebuilds the grid from
 * them, so it must be called after F_SetItemInfo.
 */
using System;
using System.Collections.Generic;
using Core.Panel;
using MU.Bag;
using MU.Data.Net;
using MU.Manager;
using MU.Define;
using UnityEngine;
using MU.Scence.Battle;


namespace MU.UI.activity
{
    public class CollectFuGetItem : BaseTabPanel
    {
        #region  编辑器属性

        [SerializeField]
        private UISprite m_DescSprite;
        [SerializeField]
        private GameObject m_IsGet;
        [SerializeField]
        private GameObject m_GetItemGrid;
        [SerializeField]
        private GameObject m_Item;

        #endregion

        private string[] ItemInfo;

        private List<GameObject> ItemList = new List<GameObject>();

        public void F_SetDescSprite(string text)
        {
            m_DescSprite.spriteName = text;
        }

        public void F_SetIsGet(bool isGet)
        {
            m_IsGet.active = isGet;
        }

        public void F_SetItemInfo(string[] p_ItemInfo)
        {
            ItemInfo = p_ItemInfo;
        }

        public void F_Refresh()
        {
            // DestroyImmediate removes the old clones at once, so the Reposition at the end only
            // lays out the new ones.
            if (ItemList.Count > 0)
            {
                for (int i = 0; i < ItemList.Count; i++)
                {
                    DestroyImmediate(ItemList[i]);
                }
                ItemList.Clear();
            }
            for (int i = 0; i < ItemInfo.Length; i++)
            {
                // Empty entries are skipped; each other entry is read as id_count_bind, for
                // example "1001_5_1" gives id 1001, count 5 and bind 1, and each clone shows its
                // effect.
                if (!string.IsNullOrEmpty(ItemInfo[i]))
                {
                    GameObject o = NGUITools.AddChild(m_GetItemGrid, m_Item);
                    ItemList.Add(o);

                    o.active = true;
                    o.GetComponent<CollectFuItem>().F_RefreshItem(int.Parse(ItemInfo[i].Split('_')[0]), long.Parse(ItemInfo[i].Split('_')[1]), int.Parse(ItemInfo[i].Split('_')[2]));
                    o.GetComponent<CollectFuItem>().F_SetTexiao(true);
                }
            }
            if (m_GetItemGrid != null)
            {
                 // The grid is repositioned after all clones are added, so they line up in entry
                 // order.
                 m_GetItemGrid.GetComponent<UIGrid>().Reposition();
            }
        }

    }
}
