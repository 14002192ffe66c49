/*
 * Builds a list of medicine items in a dungeon window, in one of two modes. If the player owns any
 * item listed in a fixed set of global configs, the window lists those items for use (m_Type 0).
 * Otherwise it lists shop entries from another global config for purchase (m_Type 1). Entries are
 * sorted by their second value, largest first, and cloned from a template into a grid. Clicking
 * one uses or buys a single unit and then closes the window.
 */
using UnityEngine;
using Core.Panel;
using MU.Define;
using MU.Scence.Battle;
using Core.MVC;
using MU.Manager;
using MU.Property;
using System;
using System.Collections.Generic;
using MU.Data.Config;
using MU.Bag;

namespace MU.UI
{
    public class WinDungeonBuyMedic : BaseWindow
    {
        [SerializeField]
        private UILabel m_LblTitle;

        [SerializeField]
        private GameObject m_Item;

        [SerializeField]
        private UIGrid m_Grid;

        [SerializeField]
        private UIScrollView m_ScrollView;

        /// <summary>
        /// 0 means owned items are offered for use; 1 means shop items are offered for purchase.
        /// Set by InitView and read by ClickItemCallBack.
        /// </summary>
        private int m_Type = 0;
        protected override void Start()
        {
            base.Start();
            InitView();
        }
        private void InitView()
        {
            // A config counts only if its int value is positive and its string is non-empty. Its
            // string holds ';'-separated item ids, and the int value becomes each owned item's
            // sort value. An item id listed in two configs is added twice.
            int[] questions = new int[] { 684, 685, 758, 759, 760, 761, 762, 763, 764, 765, 766 };
            List<int[]> datas = new List<int[]>();
            for (int i = 0; i < questions.Length; i++)
            {
                CGlobal global = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(questions[i]);
                if (global != null && global.q_int_value > 0 && !string.IsNullOrEmpty(global.q_string_value))
                {
                    string[] ids = global.q_string_value.Split(';');
                    for (int j = 0; j < ids.Length; j++)
                    {
                        int itemid = int.Parse(ids[j]);
                        int count = BagMgr.GetInstance().V_BagModel.F_GetItemCount(itemid);
                        if (count > 0)
                        {
                            datas.Add(new int[] { itemid, global.q_int_value });
                        }
                    }
                }
            }
            if (datas.Count > 0)
            {
                m_Type = 0;
                m_LblTitle.text = Localization.Get("script_WinDungeonBuyMedic_desc0");
            }
           else
           {
               m_LblTitle.text = Localization.Get("script_WinDungeonBuyMedic_desc1");
               m_Type = 1;
               // This config holds ';'-separated "id|value" pairs. For example, "10|5;11|8" yields
               // {10,5} and {11,8}, which the sort then orders as {11,8}, {10,5}.
               CGlobal global = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(767);
               if (global != null && !string.IsNullOrEmpty(global.q_string_value))
               {
                   string[] ids = global.q_string_value.Split(';');
                   for (int j = 0; j < ids.Length; j++)
                   {
                       string[] result = ids[j].Split('|');
                       datas.Add(new int[]{int.Parse( result[0]),int.Parse(result[1])});
                   }
               }
           }

            // Descending by the second element. For example, values 3, 7 and 5 come out in the
            // order 7, 5, 3.
            datas.Sort(
                 (int[] a, int[] b) =>
                 {
                     if (a[1] > b[1])
                     {
                         return -1;
                     }
                     else if (a[1] < b[1])
                     {
                         return 1;
                     }
                     return 0;
                 }
            );
            for (int i = 0; i < datas.Count; i++)
            {
                // Each entry gets a new clone named by its index, parented to the grid at zero
                // local position and unit scale. The grid is only repositioned once, after the
                // loop.
                GameObject clone = UnityEngine.Object.Instantiate(m_Item);
                ItemDungeonBuyMedic ent = clone.GetComponent<ItemDungeonBuyMedic>();
                clone.name = i.ToString();
                clone.SetActive(true);
                clone.transform.parent = m_Grid.transform;
                clone.transform.localScale = Vector3.one;
                clone.transform.localPosition = Vector3.zero;
                ent.SetData(datas[i][0], datas[i][1], m_Type, ClickItemCallBack);
            }
            // Scrolling is enabled only when there are three or more entries.
            m_ScrollView.enabled = datas.Count > 2;
            m_Grid.Reposition();
        }
        void ClickItemCallBack(int itemid)
        {
            // Item count is checked again here because it may have changed since the list was
            // built.
            if (m_Type == 0)
            {
                if (BagMgr.GetInstance().V_BagModel.F_GetItemCount(itemid) > 0)
                {
                    // The model id is turned into a bag instance id. One unit is used only after
                    // UtilItem.F_CheckBuff runs its callback.
                    long id = BagMgr.GetInstance().V_BagModel.F_GetItemByModelID(itemid);
                    if (id > 0)
                    {
                        CItemBase item = BagMgr.GetInstance().V_BagModel.F_GetPackItem(id);
                        MU.Common.UtilItem.F_CheckBuff(item, () =>
                        {
                            BagMgr.GetInstance().V_BagpackNetLogic.F_RequestUseBatches(id, 1);
                        });
                    }
                }
                else
                {
                    // The item is no longer owned, so its tip shows ways to obtain it instead.
                    UtilTip.F_ShowTip(new MU.Property.CPackItem(itemid), new object[] { EM_ItemTipType.WaysForAchieving });
                }
            }
            else
            {
                BattleMgr.GetInstance().V_ShopNetLogic.F_BuyPriveteShopItem(itemid, 1);
            }
            // The window closes after every click, whichever branch ran.
            OnClickCloseBtn();
        }
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinDungeonBuyMedic;
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
        public override bool F_CheckCanOpen()
        {
            return true;
        }
    }
}
