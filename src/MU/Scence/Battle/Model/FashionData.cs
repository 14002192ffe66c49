/*
 * Keeps a character's fashion items, keyed by wear slot, along with a flag for whether fashion is
 * shown. FashionChange takes item ids for the armor, main-hand and off-hand slots and resolves
 * each through the item config database into a CEquipItem. An id of 0, or an id with no config
 * entry, stores null in that slot. Readers can fetch a slot, get the armor's fashion attributes,
 * or test whether any slot is filled. Set copies the flag and all slot entries from another
 * instance.
 */
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Property;
using System.Collections.Generic;

namespace MU.Scence.Battle.Model
{
    public class FashionData : Core.MVC.Model
    {
        private bool m_Show;
        /// <summary>
        /// A slot's key can stay in the map with a null value after it is cleared, so every reader
        /// treats a null entry the same as a missing one.
        /// </summary>
        private Dictionary<EM_EquWearType, CEquipItem> m_Fashion = new Dictionary<EM_EquWearType, CEquipItem>();



        public CFashionAttribute F_GetAmonrAttributeInfo()
        {
            // Returns null when the armor slot is missing or cleared. Otherwise it looks up the
            // attributes by the armor item's config q_id.
            if (m_Fashion.ContainsKey(EM_EquWearType.Armor) && m_Fashion[EM_EquWearType.Armor] != null)
            {
                return DBMgr.GetInstance().V_FashionAttributeDB.GetFashionAttributeByItemModel(m_Fashion[EM_EquWearType.Armor].V_Cfg.q_id);
            }
            return null;
        }



        /// <summary>
        /// 时装属性UI展示使用
        /// </summary>
        public Dictionary<EM_EquWearType, CEquipItem> FashionEquip
        {
            get { return m_Fashion; }
        }

        /// <summary>
        /// 时装展示属性
        /// </summary>
        public bool Show { get { return m_Show; } }

        /// <summary>
        /// 是否有时装
        /// </summary>
        public bool F_HasFashion
        {
            get
            {
                // When the show flag is off, this reports no fashion even if slots hold items.
                if (!m_Show)
                    return false;

                foreach (var item in m_Fashion)
                {
                    if (item.Value != null)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// 只有时装
        /// </summary>
        public bool F_OnlyHasFashion
        {
            get
            {
                // Ignores m_Show and returns true as soon as any slot holds a non-null item.
                foreach (var item in m_Fashion)
                {
                    if (item.Value != null)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// 根据时装类型获取时装道具
        /// </summary>
        public CEquipItem F_GetFashionInfoByType(EM_EquWearType type)
        {
            CEquipItem item = null;
            // TryGetValue leaves item null for a missing slot, so an absent slot and a cleared
            // slot give the same result.
            m_Fashion.TryGetValue(type, out item);
            return item;
        }


        /// <summary>
        /// 设置时装
        /// </summary>
        public void SetFahsion(EM_EquWearType type, CEquipItem item)
        {
            // Overwrites or adds the entry. A null item keeps the key but marks the slot as empty.
            if (m_Fashion.ContainsKey(type))
            {
                m_Fashion[type] = item;
            }
            else
            {
                m_Fashion.Add(type, item);
            }
        }

        /// <summary>
        /// 设置时装
        /// </summary>
        public void SetFahsion(EM_EquWearType type, int id)
        {
            // An id of 0 clears the slot without a config lookup.
            if (id == 0)
            {
                SetFahsion(type, null);
                return;
            }

            CItem item = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(id, 0);
            if (item != null)
            {
                SetFahsion(type, new CEquipItem(item));
            }
            else
            {
                // An unknown id also clears the slot instead of keeping the previous item.
                SetFahsion(type, null);
            }
        }

        /// <summary>
        ///时装变化 
        /// </summary>
        public void FashionChange(int armor, int weapon, int weaponOther, bool show)
        {
            // For example, FashionChange(0, 5, 0, true) clears the armor and off-hand slots and
            // fills the main hand from item 5 if its config exists. The show flag is set after the
            // slots.
            SetFahsion(EM_EquWearType.Armor, armor);
            SetFahsion(EM_EquWearType.MainHand, weapon);
            SetFahsion(EM_EquWearType.SecondHand, weaponOther);
            m_Show = show;
        }

        public void Set(FashionData data)
        {
            m_Show = data.m_Show;

            {
                // Clearing first drops slots that the source lacks. The copied entries refer to
                // the same item objects as the source's entries.
                m_Fashion.Clear();
                Dictionary<EM_EquWearType, CEquipItem>.Enumerator em = data.FashionEquip.GetEnumerator();
                while (em.MoveNext())
                {
                    m_Fashion.Add(em.Current.Key, em.Current.Value);
                }
                em.Dispose();
            }
        }
    }
}
