/*
 * Rows of q_diamond_quality are read into a two-level map, outer key q_type and inner key
 * q_quality, each time F_InitConfigInfo runs. Lookups then return one row or a type's filtered
 * rows sorted by quality. After F_UnLoadNoUseConfigInfo empties the map, lookups give null or an
 * empty array until init runs again.
 */
using System;
using System.Collections.Generic;
using MU.Base.DB;

namespace MU.Data.Config
{
    /// <summary>
    /// Magic weapon (神兵) quality levels of q_diamond_quality, looked up by weapon type and quality.
    /// </summary>
    public class CDiamondConfigDB : ConfigBase
    {
        private Dictionary<int, Dictionary<int, CDiamondQuality>> m_Qualitys = new Dictionary<int, Dictionary<int, CDiamondQuality>>();

        public CDiamondConfigDB()
        {
        }

        public override void F_InitConfigInfo()
        {
            // A new map on every init, so a second load does not keep rows from the first one.
            m_Qualitys = new Dictionary<int, Dictionary<int, CDiamondQuality>>();
            CfgManager.GetInstance().Foreach<CDiamondQuality>(CDiamondQuality.TableName, (obj) =>
            {
                CDiamondQuality info = (CDiamondQuality)obj;
                Dictionary<int, CDiamondQuality> byQuality;
                if (!m_Qualitys.TryGetValue(info.q_type, out byQuality))
                {
                    byQuality = new Dictionary<int, CDiamondQuality>();
                    m_Qualitys.Add(info.q_type, byQuality);
                }
                // The indexer is used, so a later row with the same type and quality replaces the
                // earlier one instead of throwing.
                byQuality[info.q_quality] = info;
                return false;
            });
        }

        public override void F_UnLoadNoUseConfigInfo()
        {
            m_Qualitys.Clear();
        }

        /// <summary>The row of a weapon type at a quality, or null past the top quality.</summary>
        public CDiamondQuality F_GetDiamondQuality(int type, int quality)
        {
            Dictionary<int, CDiamondQuality> byQuality;
            CDiamondQuality info;
            if (m_Qualitys.TryGetValue(type, out byQuality) && byQuality.TryGetValue(quality, out info))
                return info;
            // An unknown type and a known type without that quality both end here with null.
            return null;
        }

        /// <summary>The rows of a weapon type that pass the filter, in quality order.</summary>
        public CDiamondQuality[] F_GetDiamondQualityInfo(int type, Func<CDiamondQuality, bool> filter)
        {
            List<CDiamondQuality> list = new List<CDiamondQuality>();
            Dictionary<int, CDiamondQuality> byQuality;
            if (m_Qualitys.TryGetValue(type, out byQuality))
            {
                foreach (CDiamondQuality info in byQuality.Values)
                {
                    // A null filter keeps every row of the type.
                    if (filter == null || filter(info))
                        list.Add(info);
                }
            }
            // Dictionary value order does not follow q_quality, so the list is sorted here:
            // qualities stored as 3, 1, 2 come back as 1, 2, 3. An unknown type gives an empty
            // array, not null.
            list.Sort((a, b) => a.q_quality.CompareTo(b.q_quality));
            return list.ToArray();
        }
    }
}
