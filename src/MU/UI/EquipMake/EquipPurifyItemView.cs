/*
 * Shows one equipment entry in the purify list. F_RefreshAll binds an item and draws its icon,
 * name and a status tip. F_RefreshData re-reads the same item from BagMgr by V_ID, so only the tip
 * catches up with changed purify levels. A click passes V_ID to the owning PanelEquipPurify.
 */
using MU.Bag;
using MU.Data;
using MU.Property;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI.EquipMake
{
    public class EquipPurifyItemView : ItemIconBase
    {
        [SerializeField]
        private GameObject m_SelectBg;

        [SerializeField]
        private UILabel m_TipLabel;

        [SerializeField]
        private UILabel m_NameLabel;

        private PanelEquipPurify m_Parent;

        private bool m_IsSelect = false;

        [HideInInspector]
        public long V_ID;

        private CEquipItem m_Item;

        /// <summary>
        /// 刷新Tip 文本
        /// </summary>
        private void RefreshTipTxt()
        {
            string tip = string.Empty;
            // Picks one of four tips. It stays empty when the item has no config. It is tip_1 when
            // no max-promote value is set and tip_2 otherwise, raised to tip_3 once both purify
            // levels reach the "lv1_lv2" thresholds. For example, "3_5" with levels 3 and 6 gives
            // tip_3.
            if (m_Item.V_Cfg != null)
            {
                if (!string.IsNullOrEmpty(m_Item.V_Cfg.q_max_promote))
                {
                    tip = Localization.Get("equipPurify_tip_2");

                    string[] strValue = m_Item.V_Cfg.q_max_promote.Split(new char[] { '_' });
                    if (strValue.Length > 1)
                    {
                        int lv1 = int.Parse(strValue[0]);
                        int lv2 = int.Parse(strValue[1]);
                        if (lv1 <= m_Item.V_EquPurifyLv1 && lv2 <= m_Item.V_EquPurifyLv2)
                        {
                            tip = Localization.Get("equipPurify_tip_3");
                        }
                    }
                }
                else
                {
                    tip = Localization.Get("equipPurify_tip_1");
                }
            }

            m_TipLabel.text = tip;
        }

        public void F_SetParent(PanelEquipPurify parent)
        {
            m_Parent = parent;
        }

        public void F_RefreshAll(CEquipItem item)
        {
            // A null item leaves the previous ID, item and labels in place.
            if (item == null)
            {
                return;
            }
            V_ID = item.V_ID;
            F_Refresh(item);
            // m_Item must be assigned before RefreshTipTxt, which reads it without a null check.
            m_Item = item;
            RefreshTipTxt();
            m_NameLabel.text = F_GetName();
        }

        public void F_RefreshData()
        {
            // If the item is no longer in the bag, m_Item becomes null and the old tip stays on
            // screen.
            m_Item = BagMgr.GetInstance().F_GetEquipItem(V_ID);
            if (m_Item != null)
            {
                RefreshTipTxt();
            }
        }

        public void F_SetSelect(bool val)
        {
            if (m_IsSelect == val)
            {
                return;
            }

            m_IsSelect = val;
            m_SelectBg.SetActive(val);
        }

        protected override void OnClick()
        {
            if (V_ID == 0)
            {
                return;
            }

            if (null != m_Parent)
            {
                m_Parent.F_SetSelect(V_ID, false);
            }
        }
    }
}
