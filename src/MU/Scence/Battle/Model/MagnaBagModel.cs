/*
 * Holds the bag's items in one list and reports each change through the base model's Refresh with
 * an EM_MagnaBagEventType code and data. Items are appended in batches and removed by ID. A
 * removal sends BagItemRemove once per removed item, then a single BagChange carrying the new
 * count.
 */
using System.Collections.Generic;
using Core.MVC;
using MU.Base.DB;
using MU.Define;
using MU.Property;

namespace MU.Scence.Battle.Model
{
    public class MagnaBagModel : Core.MVC.Model
    {
        private List<CItemBase> m_ItemBases = new List<CItemBase>();

        public void F_Release()
        {
            m_ItemBases.Clear();
        }

        /// <summary>
        /// Returns the model's own list rather than a copy, so changes the caller makes alter the
        /// bag directly.
        /// </summary>
        public List<CItemBase> F_GetAllPackInfo()
        {
            return m_ItemBases;
        }

        public List<long> F_AllMagnaBagIds()
        {
            List<long> ids = new List<long>();
            for (int i = 0; i < m_ItemBases.Count; i++)
            {
                ids.Add(m_ItemBases[i].V_ID);
            }
            return ids;
        }

        public void F_RemoveIds(List<long> ids)
        {
            // Matches are collected first and removed in a second loop, because removing inside
            // the index loop would skip the element after each removal.
            List<CItemBase> removeItem = new List<CItemBase>();
            for (int i = 0; i < m_ItemBases.Count; i++)
            {
                // Every item whose ID is in the list is removed, including repeated items with the
                // same ID.
                if (ids.Contains(m_ItemBases[i].V_ID))
                {
                    removeItem.Add(m_ItemBases[i]);
                }
            }
            for (int i = 0; i < removeItem.Count; i++)
            {
                Refresh(EM_MagnaBagEventType.BagItemRemove, removeItem[i].V_ID);
                m_ItemBases.Remove(removeItem[i]);
            }
            // Sent even when nothing matched, with the count unchanged.
            Refresh(EM_MagnaBagEventType.BagChange, m_ItemBases.Count);
        }

        public void F_AddBagItems(List<CItemBase> pDict)
        {
            // Appended as given, with no check for IDs already in the bag.
            m_ItemBases.AddRange(pDict);
            Refresh(EM_MagnaBagEventType.BagChange, m_ItemBases.Count);
        }
    }
}
