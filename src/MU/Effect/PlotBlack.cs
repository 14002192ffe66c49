/*
 * Shows a black screen through PlotFunction.F_Black when its time window starts and, if v_EndHide
 * is set, hides it again on stop.
 */
using UnityEngine;

namespace MU.Effect
{
    /// <summary>
    /// 黑屏渐变
    /// </summary>
    public class PlotBlack : IPlotEvent
    {
        public bool v_EndHide = true;

        public override PlotType V_PlotType
        {
            get { return PlotType.Plot_Black; }
        }

        public override void F_Init()
        {
            base.F_Init();
            // A zero or negative window is widened to end 0.01 after the start.
            if (v_EndTime <= v_StartTime)
            {
                v_EndTime = v_StartTime + 0.01f;
            }
        }

        public override void F_Play()
        {
            base.F_Play();
            PlotFunction.F_Black(v_DebugMode, m_CurTime, true);
        }

        public override void F_Stop()
        {
            base.F_Stop();
            if (v_EndHide)
            {
                PlotFunction.F_Black(v_DebugMode, m_CurTime, false);
            }
        }
    }
}
