/*
 * Base class for timed plot events driven by an outside clock. F_Init rounds the start and end
 * times and keeps the end from falling before the start. Each F_Update call passes the current
 * time, and the base switches between F_Play and F_Stop as that time enters or leaves the
 * [v_StartTime, v_EndTime] window. Subclasses override the virtual hooks and call the base so
 * m_bPlaying stays in step. F_SetFromEvent links this event to one it follows, records the time
 * offset between them, and refuses any link that would form a cycle.
 */
using UnityEngine;

namespace MU.Effect
{
    public class IPlotEvent : MonoBehaviour
    {
        [HideInInspector]
        public IPlotEvent v_FromEvent;
        public bool v_ShowDebugInfo;
        public bool v_bChildPos;
        public float v_FromTime;
        public bool v_bEndTimeAdd;
        public float v_StartTime;
        public float v_EndTime;


        protected float m_CurTime;
        protected bool m_bPlaying;
        protected bool v_DebugMode = true;
        public string v_ResPath = string.Empty;
        public string v_MarkName = string.Empty;

        /// <summary>
        /// Write-only; the subclasses shown pass v_DebugMode on to their PlotFunction calls.
        /// </summary>
        public bool V_DebugMode
        {
            set { v_DebugMode = value; }
        }

        public bool V_bLoad
        {
            get { return m_bLoad; }
        }

        public virtual PlotType V_PlotType
        {
            get { return PlotType.None; }
        }

        protected PlotRoot m_PlotRoot;

        public PlotRoot V_PlotRoot
        {
            get { return m_PlotRoot; }

            set { m_PlotRoot = value; }
        }


        /// <summary>
        /// Rejects a self-link and any iEvent whose v_FromEvent chain already reaches this event,
        /// so chains stay acyclic. iEvent must be non-null, since the offset reads its times.
        /// Example: start 5, with the linked event ending at 3 and v_bEndTimeAdd set, gives
        /// v_FromTime 2.
        /// </summary>
        public bool F_SetFromEvent(IPlotEvent iEvent)
        {
            IPlotEvent FromEvent = iEvent;
            if (FromEvent == this)
            {
                return false;
            }
            else
            {
                bool isLoop = false;
                while (FromEvent != null)
                {
                    if (FromEvent == this)
                    {
                        isLoop = true;
                        break;
                    }
                    FromEvent = FromEvent.v_FromEvent;
                }
                if (isLoop == true)
                {
                    return false;
                }
            }
            v_FromEvent = iEvent;
            if (v_bEndTimeAdd)
            {
                v_FromTime = v_StartTime - v_FromEvent.v_EndTime;
            }
            else
            {
                v_FromTime = v_StartTime - v_FromEvent.v_StartTime;
            }
            return true;
        }


        /// <summary>
        /// Starts at -1 so the first update after F_Init counts as coming from before any
        /// non-negative start time.
        /// </summary>
        protected float m_OldTime = -1;
        protected PlotType m_PlotType;
        protected bool m_bLoad = true;

        public virtual void F_Init()
        {
            m_bPlaying = false;
            m_CurTime = 0;
            m_OldTime = -1;

            // Times are rounded to two decimals, e.g. 1.234 becomes 1.23. An end before the start
            // is raised to the start.
            v_StartTime = (float)System.Math.Round(v_StartTime, 2);
            v_EndTime = (float)System.Math.Round(v_EndTime, 2);
            if (v_EndTime < v_StartTime)
            {
                v_EndTime = v_StartTime;
            }
        }

        public virtual void F_Play()
        {
            m_bPlaying = true;
        }

        public virtual void F_Pause(bool bPause)
        {
        
        }

        public virtual void F_Stop()
        {
            m_bPlaying = false;
        }

        public virtual void F_Update(float fTime)
        {
            m_CurTime = fTime;
            // The second test catches a time step that jumps from before the start to past the
            // end, e.g. start 1, end 1.05, old 0.9, new 1.2, so a short event still plays once. On
            // the next update the old time is past the start, so the event stops.
            if (m_CurTime >= v_StartTime && m_CurTime <= v_EndTime ||
                m_OldTime < v_StartTime && m_CurTime > v_EndTime)
            {
                if (m_bPlaying == false)
                {
                    F_Play();
                }
            }
            else
            {
                if (m_bPlaying == true)
                {
                    F_Stop();
                }
            }

            m_OldTime = m_CurTime;
        }

        public virtual void F_AutoCorrection()
        {

        }
    }
}
