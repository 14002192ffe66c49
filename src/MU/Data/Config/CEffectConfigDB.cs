using System.Collections.Generic;
using MU.Base.DB;

namespace MU.Data.Config
{
    /// <summary>
    /// Gem glow effects of q_effect: by effect id, the slot an effect type shows on, and for each
    /// slot the slots whose rare stars make its gem level.
    /// </summary>
    public class CEffectConfigDB : ConfigBase
    {
        private Dictionary<int, CEffect> m_Effects = new Dictionary<int, CEffect>();
        // effect type -> equipment slot; static because the gem message handler asks the class.
        private static Dictionary<int, int> s_TypePoints = new Dictionary<int, int>();
        // equipment slot -> linked slots
        private Dictionary<int, List<int>> m_PointLinks = new Dictionary<int, List<int>>();

        public CEffectConfigDB()
        {
        }

        public override void F_InitConfigInfo()
        {
            m_Effects = ReadTable<int, CEffect>(CEffect.TableName);
            s_TypePoints = new Dictionary<int, int>();
            m_PointLinks = new Dictionary<int, List<int>>();
            foreach (CEffect info in m_Effects.Values)
            {
                if (!s_TypePoints.ContainsKey(info.q_type))
                    s_TypePoints.Add(info.q_type, info.q_point);
                if (info.q_point != 0 && !m_PointLinks.ContainsKey(info.q_point))
                {
                    List<int> links = new List<int>();
                    string[] parts = info.q_link_points.Split(new char[] { ';', ',', '_' }, System.StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < parts.Length; i++)
                    {
                        int point;
                        if (int.TryParse(parts[i], out point))
                            links.Add(point);
                    }
                    m_PointLinks.Add(info.q_point, links);
                }
            }
        }

        public override void F_UnLoadNoUseConfigInfo()
        {
            m_Effects.Clear();
            m_PointLinks.Clear();
        }

        /// <summary>The effect row, or null for an unknown id.</summary>
        public CEffect GetEffectById(int id)
        {
            CEffect info;
            return m_Effects.TryGetValue(id, out info) ? info : null;
        }

        /// <summary>The slots linked to a slot, or null when the slot has no gem effect.</summary>
        public List<int> F_GetEffectData(int point)
        {
            List<int> links;
            return m_PointLinks.TryGetValue(point, out links) ? links : null;
        }

        /// <summary>The equipment slot an effect type shows on; 0 (no slot) when unknown.</summary>
        public static int GetTypeEffectPoint(int type)
        {
            int point;
            return s_TypePoints.TryGetValue(type, out point) ? point : 0;
        }
    }
}
