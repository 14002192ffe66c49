/*
 * Holds how the next plot is entered. F_TaskMove starts one from a task and needs a room, and
 * F_MapLoad starts one from a plot id without a room. Each of them resets every other field, so
 * F_SetNextTask must come after them for its values to survive. F_Clear zeroes everything.
 */
namespace MU.Scence.Plot
{
    using MU.Define;
    using UnityEngine;

    public class PlotConfig
    {
        public int v_LoadPlotId;
        public bool v_bNeedRoom;
        public int v_CurTaskId;
        public int v_NextTaskId;
        public EM_TaskPayType v_NextTaskPayType;

        public void F_TaskMove(int iTaskId)
        {
            this.v_LoadPlotId = 0;
            this.v_bNeedRoom = true;
            this.v_CurTaskId = iTaskId;
            this.v_NextTaskId = 0;
            this.v_NextTaskPayType = EM_TaskPayType.None;
        }

        public void F_MapLoad(int iLoadPlotId)
        {
            this.v_LoadPlotId = iLoadPlotId;
            this.v_bNeedRoom = false;
            this.v_CurTaskId = 0;
            this.v_NextTaskId = 0;
            this.v_NextTaskPayType = EM_TaskPayType.None;
        }

        /// <summary>
        /// Only the next-task fields are written here; the load mode and current task are left
        /// unchanged.
        /// </summary>
        public void F_SetNextTask(EM_TaskPayType PayType, int iTaskId)
        {
            this.v_NextTaskId = iTaskId;
            this.v_NextTaskPayType = PayType;
        }

        public void F_Clear()
        {
            this.v_LoadPlotId = 0;
            this.v_bNeedRoom = false;
            this.v_CurTaskId = 0;
            this.v_NextTaskId = 0;
            this.v_NextTaskPayType = EM_TaskPayType.None;
        }
    }
}
