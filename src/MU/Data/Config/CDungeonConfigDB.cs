using System.Collections.Generic;
using MU.Base.DB;
using MU.Define;

namespace MU.Data.Config
{
    /// <summary>
    /// Dungeon tables: the dungeon base table (q_dungeon_base, keyed by q_dungeonid), the magic
    /// hollow layers (q_miracleisland_base, keyed by layer q_id and grouped by q_groups) and the lost
    /// world values (q_oblivion). The lists by dungeon type are built once when the tables load.
    /// </summary>
    public class CDungeonConfigDB : ConfigBase
    {
        private Dictionary<int, CDungeonBase> m_DungeonBase = new Dictionary<int, CDungeonBase>();
        private Dictionary<int, CMiracleislandBase> m_MiracleIsland = new Dictionary<int, CMiracleislandBase>();
        private Dictionary<int, List<CMiracleislandBase>> m_IslandGroups = new Dictionary<int, List<CMiracleislandBase>>();
        private Dictionary<int, COblivion> m_Oblivion = new Dictionary<int, COblivion>();
        private Dictionary<int, CDungeonBase> m_EliteDungeons = new Dictionary<int, CDungeonBase>();
        private List<CDungeonBase> m_EudemonDungeons = new List<CDungeonBase>();
        private List<CDungeonBase> m_TwillightTempleList = new List<CDungeonBase>();

        public CDungeonConfigDB()
        {
        }

        public override void F_InitConfigInfo()
        {
            m_DungeonBase = ReadTable<int, CDungeonBase>(CDungeonBase.TableName);
            m_MiracleIsland = ReadTable<int, CMiracleislandBase>(CMiracleislandBase.TableName);
            m_Oblivion = ReadTable<int, COblivion>(COblivion.TableName);

            m_EliteDungeons = new Dictionary<int, CDungeonBase>();
            m_EudemonDungeons = new List<CDungeonBase>();
            m_TwillightTempleList = new List<CDungeonBase>();
            List<int> ids = new List<int>(m_DungeonBase.Keys);
            ids.Sort();
            for (int i = 0; i < ids.Count; i++)
            {
                CDungeonBase info = m_DungeonBase[ids[i]];
                if (info.q_type == (int)EM_DungeonType.EliteChallenge)
                    m_EliteDungeons.Add(info.q_dungeonid, info);
                else if (info.q_type == (int)EM_DungeonType.EudemonDungeon)
                    m_EudemonDungeons.Add(info);
                else if (info.q_type == (int)EM_DungeonType.TwillightTemple)
                    m_TwillightTempleList.Add(info);
            }

            // Layers in ascending order within each group.
            m_IslandGroups = new Dictionary<int, List<CMiracleislandBase>>();
            List<int> layers = new List<int>(m_MiracleIsland.Keys);
            layers.Sort();
            for (int i = 0; i < layers.Count; i++)
            {
                CMiracleislandBase island = m_MiracleIsland[layers[i]];
                List<CMiracleislandBase> group;
                if (!m_IslandGroups.TryGetValue(island.q_groups, out group))
                {
                    group = new List<CMiracleislandBase>();
                    m_IslandGroups.Add(island.q_groups, group);
                }
                group.Add(island);
            }
        }

        public override void F_UnLoadNoUseConfigInfo()
        {
            m_DungeonBase.Clear();
            m_MiracleIsland.Clear();
            m_IslandGroups.Clear();
            m_Oblivion.Clear();
            m_EliteDungeons.Clear();
            m_EudemonDungeons.Clear();
            m_TwillightTempleList.Clear();
        }

        /// <summary>The dungeon's base row, or null for an unknown id.</summary>
        public CDungeonBase F_GetDungeonBaseInfoById(int id)
        {
            CDungeonBase info;
            return m_DungeonBase.TryGetValue(id, out info) ? info : null;
        }

        /// <summary>Every dungeon of a group, as a new list the caller may sort.</summary>
        public List<CDungeonBase> F_GetAllGroupDungeonInfo(int group)
        {
            List<CDungeonBase> list = new List<CDungeonBase>();
            foreach (CDungeonBase info in m_DungeonBase.Values)
            {
                if (info.q_group == group)
                    list.Add(info);
            }
            return list;
        }

        /// <summary>The eudemon (英灵) dungeons in id order.</summary>
        public List<CDungeonBase> F_GetAllEudemonDungeonInfo()
        {
            return m_EudemonDungeons;
        }

        /// <summary>The elite challenge layers keyed by dungeon id, in id order.</summary>
        public Dictionary<int, CDungeonBase> F_GetEliteDungeonInfo()
        {
            return m_EliteDungeons;
        }

        /// <summary>The twilight temple dungeons in id order.</summary>
        public List<CDungeonBase> V_TwillightTempleList
        {
            get { return m_TwillightTempleList; }
        }

        /// <summary>The magic hollow layer row, or null for an unknown layer.</summary>
        public CMiracleislandBase F_GetMiracleConfigByKey(int layer)
        {
            CMiracleislandBase info;
            return m_MiracleIsland.TryGetValue(layer, out info) ? info : null;
        }

        /// <summary>The magic hollow layers by group (q_groups), each in layer order.</summary>
        public Dictionary<int, List<CMiracleislandBase>> AllIslandConfig
        {
            get { return m_IslandGroups; }
        }

        /// <summary>
        /// The layers of the group that holds the given layer (never empty), or null when the
        /// layer is unknown.
        /// </summary>
        public List<CMiracleislandBase> V_MagicHollowList(int layer)
        {
            CMiracleislandBase island = F_GetMiracleConfigByKey(layer);
            if (island == null)
                return null;
            List<CMiracleislandBase> group;
            return m_IslandGroups.TryGetValue(island.q_groups, out group) ? group : null;
        }

        /// <summary>
        /// The dungeon of the magic hollow layer after the one whose dungeon is given, or null on
        /// the last layer or for a dungeon that is no hollow layer.
        /// </summary>
        public CDungeonBase F_GetNextDungeonCfg(int dungeonId)
        {
            foreach (CMiracleislandBase island in m_MiracleIsland.Values)
            {
                if (island.q_dungeonid == dungeonId)
                {
                    CMiracleislandBase next = F_GetMiracleConfigByKey(island.q_id + 1);
                    return next == null ? null : F_GetDungeonBaseInfoById(next.q_dungeonid);
                }
            }
            return null;
        }

        /// <summary>The lost world value row, or null.</summary>
        public COblivion F_GetOblivionData(int id)
        {
            COblivion info;
            return m_Oblivion.TryGetValue(id, out info) ? info : null;
        }
    }
}
