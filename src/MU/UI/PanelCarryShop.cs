/*
 * Fills a two-column grid of carry-shop cells from the shop model. When enabled, it sets the bag
 * window to show gold and hides that window's bag pack and clear-up button. Start subscribes to
 * the RefreshCarryShop event before sending the shop-list request, so the refresh that follows
 * reaches ShowNpcShop. ShowNpcShop then rebuilds every cell from the model's item list.
 */
namespace MU.UI
{
	using MU.Data.Net;
	using MU.Define;
	using MU.Scence.Battle;
	using System;
	using System.Collections.Generic;
	using UnityEngine;
	using static Core.MVC.Notifier;
	using Core.Panel;

	public class PanelCarryShop : BaseTabPanel
	{
        /// <summary>
        /// Holds the clones made by the last refresh, so the next refresh can destroy them before
        /// it builds new ones.
        /// </summary>
        private List<GameObject> m_ListItems = new List<GameObject>();
        /// <summary>
        /// Row height and column width, in the local units of the template's parent, used to place
        /// each clone.
        /// </summary>
        private const int m_CellHeight = 118; 
        private const int m_CellWide = 366;
        [SerializeField]
        private GameObject m_goCellItem;

        public PanelCarryShop()
		{
		}

        private void OnEnable()
        {
            // The bag window may not be open, so its settings are changed only when the lookup
            // returns it.
            WinBag winBag = (WinBag)UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinBag);
            if (winBag != null)
            {
                winBag.F_ShowBagPack(false);
                winBag.F_SetGoldInfoShow(true);
                winBag.F_ShowClearUpBtn(false);
            }
        }

		private void Start()
		{
            this.Init(BattleMgr.GetInstance().V_ShopNetLogic.V_Model);
            this.BindModel(EM_ShopEventType.RefreshCarryShop, new StandardDelegate(this.ShowNpcShop));
            BattleMgr.GetInstance().V_ShopNetLogic.F_ReqShopList(100, 0, 0);
		}

        private void ShowNpcShop(params object[] args)
        {
            if (m_ListItems.Count > 0)
            {
                foreach (GameObject go in m_ListItems)
                {
                    GameObject.Destroy(go);
                }
                m_ListItems.Clear();
            }
            List<ShopItemInfo> list = BattleMgr.GetInstance().V_ShopNetLogic.V_Model.V_CarryShopItemList;
            // Sorts in place, so the model's own list ends up in ascending index order.
            list.Sort(delegate(ShopItemInfo a, ShopItemInfo b)
            {
                if (a.index == b.index)
                {
                    return 0;
                }
                return a.index > b.index ? 1 : -1;
            });

            for (int i = 0; i < list.Count && m_goCellItem != null; i++)
            {
                GameObject item = GameObject.Instantiate(m_goCellItem);
                if (item != null)
                {
                    item.SetActive(true);
                    item.transform.parent = m_goCellItem.transform.parent;
                    item.transform.localScale = Vector3.one;
                    // Column is i mod 2 and row is i / 2. For i = 3, x = 366 * (3 - 2) = 366 and y
                    // = -118 * 1 = -118, which is the right cell of the second row.
                    item.transform.localPosition = new Vector3(m_CellWide * (i - i / 2 * 2), -m_CellHeight * (i / 2));

                    PanelCellCarryShop script = item.GetComponent<PanelCellCarryShop>();
                    if (script != null)
                    {
                        script.F_Init(list[i]);
                    }
                }
                m_ListItems.Add(item);             
            }
        }
	}
}
