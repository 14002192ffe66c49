using MU.Define;
using MU.Entity;

namespace MU.Scence.Plot
{
    /// <summary>
    /// The hero inside a plot: a copy of the user's name, job and fight properties that plot fights
    /// change (god transform, damage) without touching the real user.
    /// </summary>
    public class PlotPlayer : User
    {
        private static readonly EM_Property[] COPY_PROPERTIES =
        {
            EM_Property.JOB, EM_Property.LEVEL, EM_Property.HP, EM_Property.MAXHP, EM_Property.ATTACK,
            EM_Property.PHYSIC_ATTACKLOWER, EM_Property.PHYSIC_ATTACKUPPER,
            EM_Property.MAGIC_ATTACKLOWER, EM_Property.MAGIC_ATTACKUPPER, EM_Property.DEFENSE, EM_Property.SPEED
        };

        public PlotPlayer()
        {
            V_Type = EM_EntityType.PlotPlayer;
        }

        /// <summary>
        /// Takes over the user's identity and fight values.
        /// </summary>
        public void F_CopyFrom(User pUser)
        {
            if (pUser == null)
            {
                return;
            }
            V_ID = pUser.V_ID;
            V_Name = pUser.V_Name;
            V_GridPosition = pUser.V_GridPosition;
            for (int i = 0; i < COPY_PROPERTIES.Length; i++)
            {
                F_SetProperty(COPY_PROPERTIES[i], pUser.F_GetProperty(COPY_PROPERTIES[i]));
            }
            // A plot always starts with the hero at full health.
            if (F_GetProperty(EM_Property.MAXHP) > 0)
            {
                F_SetProperty(EM_Property.HP, F_GetProperty(EM_Property.MAXHP));
            }
        }
    }
}
