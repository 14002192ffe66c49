using MU.Entity.Motor;
using MU.Scence.Battle.EntityView;

namespace MU.Scence.Plot
{
    /// <summary>
    /// Motor of a plot monster: path moves like any motor, on the view that owns it, at the speed the
    /// view gives it (plot monsters run faster when they flee).
    /// </summary>
    public class PlotMonsterMotor : BaseMotor
    {
        public EntityFightView V_UserView;

        public override void F_StartMove(UnityEngine.Vector3 pTargetPos, int pDistance = 0)
        {
            if (m_Seeker == null)
            {
                F_InitSeeker();
            }
            base.F_StartMove(pTargetPos, pDistance);
        }
    }
}
