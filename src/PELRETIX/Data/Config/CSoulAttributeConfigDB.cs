/*
 * Caches soul attribute rows keyed by q_id and answers lookups by id or by item id and level. When
 * no row matches, both single-row lookups fall back to the row keyed by UtilItem.CommonItemIds[4].
 */
namespace MU.Data.Config
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using MU.Base.DB;
    using MU.Data;
    using MU.Data.Config;

    public class CSoulAttributeConfigDB : ConfigBase
    {
        private Dictionary<int, CSoulAttribute> m_DicSoulAttri = new Dictionary<int, CSoulAttribute>();

        public CSoulAttributeConfigDB()
        {
        }

        public override void F_InitConfigInfo()
        {
            this.F_InitSoulAttributeConfig();
        }

        public override void F_UnLoadNoUseConfigInfo()
        {
            this.m_DicSoulAttri.Clear();
        }

        /// <summary>
        /// Dictionary.Add throws on a repeated q_id, and also when this runs twice without the
        /// unload step.
        /// </summary>
        private void F_InitSoulAttributeConfig()
        {
            List<CSoulAttribute> list = CfgManager.GetInstance().getAllCfgItems<CSoulAttribute>(CSoulAttribute.TableName);
            foreach (CSoulAttribute o in list)
            {
                this.m_DicSoulAttri.Add(o.q_id, o);
            }
        }

        /// <summary>
        /// Id 0 returns null at once with no fallback; any other id tries an exact match, then the
        /// fallback row, then null.
        /// </summary>
        public CSoulAttribute F_GetSoulAtrributeById(int id)
        {
            if (id == 0)
            {
                return null;
            }
            if (this.m_DicSoulAttri.ContainsKey(id))
            {
                return this.m_DicSoulAttri[id];
            }
            id = MU.Common.UtilItem.CommonItemIds[4];
            if (this.m_DicSoulAttri.ContainsKey(id))
            {
                return this.m_DicSoulAttri[id];
            }
            return null;
        }

        /// <summary>
        /// Linear scan over all rows; an item with no rows gives an empty list, not null.
        /// </summary>
        public List<CSoulAttribute> F_GetSoulsByItemId(int modeId)
        {
            List<CSoulAttribute> list = new List<CSoulAttribute>();
            if (this.m_DicSoulAttri != null)
            {
                foreach (KeyValuePair<int, CSoulAttribute> pair in this.m_DicSoulAttri)
                {
                    if (pair.Value.q_item_id == modeId)
                    {
                        list.Add(pair.Value);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Returns the first row enumerated with both the item id and the level matching.
        /// </summary>
        public CSoulAttribute F_GetSoulAtrributeByItemIdAndLv(int modeId, int lv)
        {
            if (this.m_DicSoulAttri != null)
            {
                foreach (KeyValuePair<int, CSoulAttribute> pair in this.m_DicSoulAttri)
                {
                    if ((pair.Value.q_item_id == modeId) && (pair.Value.q_level == lv))
                    {
                        return pair.Value;
                    }
                }
            }
            // Unlike F_GetSoulAtrributeById, this fallback uses the indexer, so the fallback row
            // must exist or KeyNotFoundException is thrown.
            modeId = MU.Common.UtilItem.CommonItemIds[4];
            return this.m_DicSoulAttri[modeId];
        }
    }
}
