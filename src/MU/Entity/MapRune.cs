/*
 * Chooses one of two fixed resource paths depending on whether a buff effect id is set, and
 * reports an attack speed of zero.
 */
namespace MU.Entity
{
    using MU.Data.Config;
    using MU.Define;
    using MU.Manager;
    using MU.Tool;

    public class MapRune : EntityFight
    {
        public int V_BuffId = -1;

        public override string F_GetResPath()
        {
            // -1 means no buff effect; any other id switches to the Npc-style resource.
            if (base.V_BuffEffId != -1)
            {
                this.m_ResPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.Npc, "nm055");
            }
            else
            {
                this.m_ResPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.RoleOther, "hedaofuwen");
            }
            return this.m_ResPath;
        }

        public override long F_GetAttackSpeed()
        {
            return 0L;
        }
    }
}
