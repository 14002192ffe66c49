/*
 * Exposes an NPC's config record as a resource path, a display name and function-code checks, and
 * stores oblivion buff data fetched from the dungeon model. The resource path and the name fall
 * back to values already held when the config, or its resource, is missing.
 */
namespace MU.Entity
{
    using MU.Data.Config;
    using MU.Data.Net;
    using MU.Define;
    using MU.Manager;
    using MU.Scence.Battle;
    using MU.Tool;

    public class Npc : EntityFight
    {
        public CNpc V_NpcConfigInfo;
        public OblivionBuffDto m_OblivionBuff;
        private string m_Name = string.Empty;

        public override string F_GetResPath()
        {
            if ((this.V_NpcConfigInfo != null) && !string.IsNullOrEmpty(this.V_NpcConfigInfo.q_resource))
            {
                this.m_ResPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.Npc, this.V_NpcConfigInfo.q_resource);
            }
            return this.m_ResPath;
        }

        public int F_GetLostTowerNpcRage(int npcId)
        {
            return DBMgr.GetInstance().V_NpcConfigDB.F_GetLostTowerNpcRage(npcId);
        }

        public void F_RefreshOblivionData(long id)
        {
            // The buff is stored first, so m_OblivionBuff already holds the new data when
            // RefreshLostWorldBuff is raised with the id.
            this.m_OblivionBuff = DungeonMgr.GetInstance().V_Model.F_GetOblivionBuffData(id);
            this.Refresh(EM_DungeonEventType.RefreshLostWorldBuff, new object[] { id });
        }

        public bool F_IsOblivionTotem()
        {
            // q_function is read as a numeric string, and codes 28 (0x1c) and 27 (0x1b) both
            // count. A non-numeric value makes int.Parse throw a FormatException.
            return ((int.Parse(this.V_NpcConfigInfo.q_function) == 0x1c) || (int.Parse(this.V_NpcConfigInfo.q_function) == 0x1b));
        }

        public bool F_IsLostTowerNpc()
        {
            return (int.Parse(this.V_NpcConfigInfo.q_function) == 0x19);
        }

        public bool F_IsTower()
        {
            return (int.Parse(this.V_NpcConfigInfo.q_function) == 15);
        }

        public override string V_Name
        {
            get
            {
                // Without a config, the last cached name is returned; it starts out empty.
                if (this.V_NpcConfigInfo != null)
                {
                    this.m_Name = this.V_NpcConfigInfo.q_name;
                }
                return this.m_Name;
            }
        }
    }
}
