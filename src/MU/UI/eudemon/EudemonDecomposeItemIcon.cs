/*
 * Keeps the count and refine value of the bag items that share this icon's model id. RefreshNum
 * gathers every matching stack from BagMgr and records their ids. It colours the count red when it
 * is below the needed amount. A click shows an item tip and does not toggle a selection.
 */
using System.Collections.Generic;

using UnityEngine;
using MU.Define;
using MU.Bag;
using MU.Property;
using MU.UI.Base;

namespace MU.UI.eudemon
{
    public class EudemonDecomposeItemIcon : CastItemIconBase
    {
        [SerializeField]
        private GameObject m_DecomposeEff;

        [HideInInspector]
        public int V_RefineVal;

        private WinEudemonDecompose m_Parent;

        private List<long> m_ItemIds = new List<long>();
        /// <summary>
        /// Returns the live list, so any held reference is cleared and refilled by each refresh.
        /// </summary>
        public List<long> V_ItemIds
        {
            get
            {
                return m_ItemIds;
            }
        }

        protected override void RefreshNum()
        {
            string nnumStr = string.Empty;

            m_Num = 0;
            V_RefineVal = 0;
            m_ItemIds.Clear();

            // Stacks for which F_GetPackItem returns null add nothing to the count, the ids or the
            // refine value.
            List<long> itemIds = BagMgr.GetInstance().V_BagModel.F_GetItemIdsByModelID(V_ModelId);
            if (itemIds.Count > 0)
            {
                for (int i = 0; i < itemIds.Count; i++)
                {
                    var itemData = BagMgr.GetInstance().V_BagModel.F_GetPackItem(itemIds[i]);

                    if (itemData != null)
                    {
                        m_Num += (int)itemData.V_Num;

                        m_ItemIds.Add(itemIds[i]);

                        // q_value must parse as an integer. Example: stacks of 3 and 2 whose
                        // q_value is "10" give m_Num 5 and V_RefineVal 50.
                        V_RefineVal += int.Parse(itemData.V_Cfg.q_value) * (int)itemData.V_Num;
                    }

                }
            }

            if (m_Num < m_NeedNum)
            {
                // NGUI colour markup turns the count red when it is below m_NeedNum. For instance,
                // 5 of 8 shows as red 5.
                nnumStr = string.Format("[ff0000]{0}[-]", m_Num);
            }
            else
            {
                nnumStr = string.Format("{0}", m_Num);
            }
            m_NumLabel.text = nnumStr;
        }

        public void F_RefreshNum()
        {
            RefreshNum();
        }


        public void F_SetParent(WinEudemonDecompose parent)
        {
            m_Parent = parent;
        }

        public override void F_ShowTips()
        {
            if (m_Cfg != null)
            {
                // The tip is built from a new item created from m_Cfg rather than from a bag
                // stack, so it works even when none is owned.
                CPackItem pItem = new CPackItem(m_Cfg);
                UtilTip.F_ShowTip(pItem, EM_ItemTipType.WaysForAchieving);
            }
        }

        public void F_ShowDecomposeEff()
        {
            m_DecomposeEff.SetActive(true);
        }

        protected override void OnClick()
        {
            F_ShowTips();
        }
    }
}
