using System;
using System.Collections.Generic;
using UnityEngine;

namespace MU.Effect
{
    /// <summary>
    /// Root of one plot (cut-scene) object: collects the IPlotEvent cues and PlotDynamicLoad parts
    /// under it, loads the dynamic parts, then runs every cue on one clock until the last cue ends.
    /// A cue may pause the clock (F_Pause) until the player finishes reading it.
    /// </summary>
    public class PlotRoot : MonoBehaviour
    {
        /// <summary>
        /// The camera object of the plot; camera tracks (PlotTransform, PlotBezier) sit on it.
        /// </summary>
        public GameObject v_PlotCamera;

        /// <summary>
        /// Length of the plot in seconds; 0 means the latest end time of its cues.
        /// </summary>
        public float v_TotalTime = 0f;

        /// <summary>
        /// Called once when the clock passes the end (or the plot is skipped).
        /// </summary>
        public Action V_OnFinish;

        private IPlotEvent[] m_Events = new IPlotEvent[0];
        private PlotDynamicLoad[] m_Loads = new PlotDynamicLoad[0];
        private bool m_bDebug;
        private float m_CurTime;
        private bool m_bPlaying;
        private bool m_bPause;
        private bool m_bFinish;
        private int m_LoadedCount;

        public static string GetPlotColor(PlotColorType type)
        {
            switch (type)
            {
                case PlotColorType.Red:
                    return "ff0000";
                case PlotColorType.Green:
                    return "00ff00";
                default:
                    return "ffff00";
            }
        }

        public float V_CurTime
        {
            get { return m_CurTime; }
        }

        public bool V_bPause
        {
            get { return m_bPause; }
        }

        public bool V_bPlaying
        {
            get { return m_bPlaying; }
        }

        /// <summary>
        /// True when every dynamic part has answered its load.
        /// </summary>
        public bool V_bLoad
        {
            get
            {
                for (int i = 0; i < m_Loads.Length; i++)
                {
                    if (m_Loads[i] != null && !m_Loads[i].V_bLoad)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        public float V_TotalTime
        {
            get
            {
                if (v_TotalTime > 0)
                {
                    return v_TotalTime;
                }
                float end = 0f;
                for (int i = 0; i < m_Events.Length; i++)
                {
                    if (m_Events[i] != null && m_Events[i].v_EndTime > end)
                    {
                        end = m_Events[i].v_EndTime;
                    }
                }
                return end;
            }
        }

        /// <summary>
        /// bDebug true routes the cues to the editor preview (PlotFunction.v_Editor).
        /// </summary>
        public void F_Init(bool bDebug)
        {
            m_bDebug = bDebug;
            m_CurTime = 0f;
            m_bPlaying = false;
            m_bPause = false;
            m_bFinish = false;
            m_LoadedCount = 0;

            m_Events = GetComponentsInChildren<IPlotEvent>(true);
            for (int i = 0; i < m_Events.Length; i++)
            {
                m_Events[i].V_PlotRoot = this;
                m_Events[i].V_DebugMode = bDebug;
                m_Events[i].F_Init();
            }

            m_Loads = GetComponentsInChildren<PlotDynamicLoad>(true);
            for (int i = 0; i < m_Loads.Length; i++)
            {
                m_Loads[i].m_PlotRoot = this;
                m_Loads[i].v_DebugMode = bDebug;
                m_Loads[i].F_LoadRes();
            }
        }

        /// <summary>
        /// A dynamic part finished loading.
        /// </summary>
        public void F_DynamicLoadFinish()
        {
            m_LoadedCount++;
        }

        public int V_LoadedCount
        {
            get { return m_LoadedCount; }
        }

        public void F_Play()
        {
            m_bPlaying = true;
            m_bPause = false;
        }

        public void F_Pause(bool bPause)
        {
            if (m_bPause == bPause)
            {
                return;
            }
            m_bPause = bPause;
            for (int i = 0; i < m_Events.Length; i++)
            {
                if (m_Events[i] != null)
                {
                    m_Events[i].F_Pause(bPause);
                }
            }
        }

        /// <summary>
        /// Stops every cue that is running and ends the plot at once.
        /// </summary>
        public void F_Skip()
        {
            if (m_bFinish)
            {
                return;
            }
            for (int i = 0; i < m_Events.Length; i++)
            {
                if (m_Events[i] != null)
                {
                    m_Events[i].F_Stop();
                }
            }
            Finish();
        }

        /// <summary>
        /// Advances the clock by fDelta seconds and updates every cue (the frame loop calls it
        /// with Time.deltaTime).
        /// </summary>
        public void F_Tick(float fDelta)
        {
            if (!m_bPlaying || m_bPause || m_bFinish)
            {
                return;
            }
            // Parts anchored to other loaded parts attach as soon as those have loaded; the clock
            // waits for every load.
            for (int i = 0; i < m_Loads.Length; i++)
            {
                if (m_Loads[i] != null)
                {
                    m_Loads[i].F_HandOther();
                }
            }
            if (!V_bLoad)
            {
                return;
            }

            m_CurTime += fDelta;
            for (int i = 0; i < m_Events.Length; i++)
            {
                if (m_Events[i] != null)
                {
                    m_Events[i].F_Update(m_CurTime);
                }
                // A cue may pause the plot while it is played (a chat waiting for a click).
                if (m_bPause)
                {
                    return;
                }
            }

            if (m_CurTime >= V_TotalTime)
            {
                Finish();
            }
        }

        private void Update()
        {
            F_Tick(Time.deltaTime);
        }

        private void Finish()
        {
            m_bFinish = true;
            m_bPlaying = false;
            if (V_OnFinish != null)
            {
                Action act = V_OnFinish;
                V_OnFinish = null;
                act();
            }
        }
    }
}
