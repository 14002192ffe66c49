/*
 * A plot event that, when played, pauses the plot through PlotFunction.F_PausePlot, passing true
 * with the current time and root.
 */
using MU.Entity;
using UnityEngine;

namespace MU.Effect {
	public class PlotPause : IPlotEvent {
		#region Property

		public override PlotType V_PlotType {
			get { return PlotType.Plot_Pause; }
		}
		#endregion

		#region Function

		public override void F_Play ( ) {
			base.F_Play ( );
			// 暂停剧情点
			PlotFunction.F_PausePlot ( v_DebugMode, m_CurTime, m_PlotRoot, true );
		}
		#endregion
	}
}
