/*
 * Asks PlotFunction.F_BlackName to handle the icon named in v_IconName, passing true when the
 * event plays and false when it stops, each time with the current timeline time and the same
 * delay.
 */
using UnityEngine;

namespace MU.Effect
{
    public class PlotShowName : IPlotEvent
    {
        [SerializeField]
        private string v_IconName = string.Empty;

        [SerializeField]
        private float v_fDelayHideTime;

        public override PlotType V_PlotType
        {
            get { return PlotType.Plot_ShowName; }
        }

        public override void F_Play()
        {
            base.F_Play();
            PlotFunction.F_BlackName(v_DebugMode, m_CurTime, v_IconName, true,v_fDelayHideTime);
        }

        public override void F_Stop()
        {
            base.F_Stop();
            PlotFunction.F_BlackName(v_DebugMode, m_CurTime, v_IconName, false,v_fDelayHideTime);
        }
    }
}
