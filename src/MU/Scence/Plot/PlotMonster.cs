using MU.Data.Config;
using MU.Define;
using MU.Entity;

namespace MU.Scence.Plot
{
    /// <summary>
    /// A monster that exists only inside a plot fight (negative ids, never known to the server);
    /// its fight values come from its q_monster row.
    /// </summary>
    public class PlotMonster : Monster
    {
        public PlotMonster(long pId, CMonster pConfig)
        {
            V_ID = pId;
            V_Type = EM_EntityType.Monster;
            V_MonsterConfig = pConfig;
            if (pConfig != null)
            {
                V_Name = pConfig.q_name;
                F_SetProperty(EM_Property.MAXHP, pConfig.q_maxhp);
                F_SetProperty(EM_Property.HP, pConfig.q_maxhp);
                F_SetProperty(EM_Property.ATTACK, pConfig.q_attack);
                F_SetProperty(EM_Property.DEFENSE, pConfig.q_defense);
                F_SetProperty(EM_Property.SPEED, pConfig.q_speed);
                F_SetProperty(EM_Property.LEVEL, pConfig.q_grade);
            }
        }
    }
}
