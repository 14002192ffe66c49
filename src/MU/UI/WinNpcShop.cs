/*
 * Builds one clickable label per shop entry and keeps three pieces of state in step: the entry
 * list, the selected index into it and the count to buy. F_ShowItems must run first, because
 * selecting, the +/- buttons and buying all index m_Items with m_SelectIndex. Every selection
 * change resets the count to 1 and redraws both labels through RefreshSelect. The buy button
 * passes the selected entry and count to F_ReqBuyItem.
 */
using System.Collections.Generic;
using Core.Panel;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using UnityEngine;

namespace MU.UI
{
    /// <summary>
    /// NPC 商店 (EM_WinType.WinNpcShop): ShopNetLogic hands it the server's item list of a shop
    /// (F_ShowItems). Each entry is a copy of the item template showing the item name (item table)
    /// and its unit price; a click selects it, the +/- buttons set the count and the buy button
    /// asks ShopNetLogic.F_ReqBuyItem, which checks bag space and money before sending.
    /// </summary>
    public class WinNpcShop : BaseWindow
    {
        [SerializeField]
        protected UIGrid m_Grid;
        [SerializeField]
        protected UILabel m_ItemTemplate;
        [SerializeField]
        protected UILabel m_SelectLabel;
        [SerializeField]
        protected UILabel m_NumLabel;
        [SerializeField]
        protected UIButton m_BuyBtn;
        [SerializeField]
        protected UIButton m_AddBtn;
        [SerializeField]
        protected UIButton m_SubBtn;

        /// <summary>
        /// The shop id from the last F_ShowItems call, readable through V_ShopModelId.
        /// </summary>
        protected int m_ShopModelId;
        protected List<ShopItemInfo> m_Items = new List<ShopItemInfo>();
        /// <summary>
        /// Clones run in the same order as m_Items, so clone i shows entry i and its click selects
        /// index i.
        /// </summary>
        protected List<GameObject> m_ItemObjs = new List<GameObject>();
        /// <summary>
        /// -1 means no selection; any other value indexes m_Items.
        /// </summary>
        protected int m_SelectIndex = -1;
        /// <summary>
        /// Reset to 1 on each selection; F_AddNum and F_SubNum keep it between 1 and the item's
        /// q_max.
        /// </summary>
        protected int m_Num = 1;

        public int V_ShopModelId { get { return m_ShopModelId; } }

        protected override void Start()
        {
            base.Start();
            if (m_BuyBtn != null)
            {
                EventDelegate.Add(m_BuyBtn.onClick, F_OnClickBuy);
            }
            if (m_AddBtn != null)
            {
                EventDelegate.Add(m_AddBtn.onClick, F_AddNum);
            }
            if (m_SubBtn != null)
            {
                EventDelegate.Add(m_SubBtn.onClick, F_SubNum);
            }
            if (m_ItemTemplate != null)
            {
                // The template stays hidden so only its clones show; each clone is switched on
                // after it is copied.
                m_ItemTemplate.gameObject.SetActive(false);
            }
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinNpcShop;
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        /// <summary>
        /// Replaces the shown list; the selection and count start over.
        /// </summary>
        public void F_ShowItems(int pShopModelId, List<ShopItemInfo> pItems)
        {
            m_ShopModelId = pShopModelId;
            // A null list counts as empty, so the Count and index checks below still hold.
            m_Items = pItems ?? new List<ShopItemInfo>();
            // Old clones go first so a new list never mixes with the previous shop's entries.
            for (int i = 0; i < m_ItemObjs.Count; i++)
            {
                Destroy(m_ItemObjs[i]);
            }
            m_ItemObjs.Clear();
            if (m_ItemTemplate != null)
            {
                // Without a grid, clones go under the template's own parent.
                GameObject parent = m_Grid != null ? m_Grid.gameObject : m_ItemTemplate.transform.parent.gameObject;
                for (int i = 0; i < m_Items.Count; i++)
                {
                    GameObject go = NGUITools.AddChild(parent, m_ItemTemplate.gameObject);
                    go.name = "item" + i;
                    go.SetActive(true);
                    go.GetComponent<UILabel>().text = F_GetItemText(m_Items[i]);
                    // The loop variable is copied because every closure would otherwise share i
                    // and read its final value, m_Items.Count.
                    int index = i;
                    UIEventListener.Get(go).onClick = delegate (GameObject g) { F_SelectItem(index); };
                    m_ItemObjs.Add(go);
                }
                if (m_Grid != null)
                {
                    m_Grid.Reposition();
                }
            }
            // The first entry starts selected; an empty list leaves -1, so the selection label is
            // blank.
            F_SelectItem(m_Items.Count > 0 ? 0 : -1);
        }

        /// <summary>
        /// "name  price money" of one shop entry.
        /// </summary>
        public static string F_GetItemText(ShopItemInfo pInfo)
        {
            CItem cfg = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(pInfo.modelId);
            string name = cfg != null ? cfg.q_name : pInfo.modelId.ToString();
            // Example: modelId 1001 with no item row and gold 50 gives "1001  50 " followed by the
            // localized gold word.
            return name + "  " + F_GetPrice(pInfo);
        }

        /// <summary>
        /// The unit price in the first currency the entry asks for.
        /// </summary>
        public static string F_GetPrice(ShopItemInfo pInfo)
        {
            // Only the first positive currency is shown, in the order gold, bindgold, coin,
            // points, contribution; an entry with gold 10 and coin 500 shows only the gold.
            if (pInfo.gold > 0)
            {
                return pInfo.gold + " " + Localization.Get("design_gold");
            }
            if (pInfo.bindgold > 0)
            {
                return pInfo.bindgold + " " + Localization.Get("design_bindgold");
            }
            if (pInfo.coin > 0)
            {
                return pInfo.coin + " " + Localization.Get("design_money");
            }
            if (pInfo.points > 0)
            {
                return pInfo.points + " " + Localization.Get("design_points");
            }
            if (pInfo.contribution > 0)
            {
                return pInfo.contribution + " " + Localization.Get("design_contribution");
            }
            return "0";
        }

        public void F_SelectItem(int pIndex)
        {
            m_SelectIndex = pIndex;
            m_Num = 1;
            RefreshSelect();
        }

        public void F_AddNum()
        {
            if (m_SelectIndex < 0)
            {
                return;
            }
            CItem cfg = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(m_Items[m_SelectIndex].modelId);
            // The limit is the item's q_max, or 1 when the row is missing or q_max is not
            // positive; with q_max 99 the count stops at 99.
            int max = (cfg != null && cfg.q_max > 0) ? cfg.q_max : 1;
            if (m_Num < max)
            {
                m_Num++;
            }
            RefreshSelect();
        }

        public void F_SubNum()
        {
            // The count never goes below 1.
            if (m_Num > 1)
            {
                m_Num--;
            }
            RefreshSelect();
        }

        private void RefreshSelect()
        {
            if (m_SelectLabel != null)
            {
                m_SelectLabel.text = m_SelectIndex >= 0 ? F_GetItemText(m_Items[m_SelectIndex]) : string.Empty;
            }
            if (m_NumLabel != null)
            {
                m_NumLabel.text = m_Num.ToString();
            }
        }

        public void F_OnClickBuy()
        {
            // Both ends are checked because F_SelectItem is public and stores any index it is
            // given.
            if (m_SelectIndex < 0 || m_SelectIndex >= m_Items.Count)
            {
                return;
            }
            BattleMgr.GetInstance().V_ShopNetLogic.F_ReqBuyItem(m_Items[m_SelectIndex], m_Num);
        }
    }
}
