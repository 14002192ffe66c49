using System.Collections.Generic;
using UnityEngine;

namespace MU.Effect
{
    /// <summary>
    /// Preview host of the plot editor scene: plays one PlotRoot in debug mode, where PlotFunction
    /// sends every cue here instead of to the game's PlotMainUI. It shows the cues on its own
    /// PlotEditorUI and plays their sounds through an AudioSource of its own.
    /// </summary>
    public class PlotEditor : MonoBehaviour
    {
        [SerializeField]
        private PlotEditorUI m_UI;
        [SerializeField]
        private GameObject m_CameraObj;
        [SerializeField]
        private PlotRoot m_PlotRoot;
        [SerializeField]
        private AudioSource m_AudioSource;

        private int m_SoundPlayId;
        private Dictionary<int, int> m_PlayingSounds = new Dictionary<int, int>();

        private void Awake()
        {
            PlotFunction.v_Editor = this;
        }

        private void Start()
        {
            if (m_PlotRoot != null)
            {
                F_PlayPlot(m_PlotRoot);
            }
        }

        private void OnDestroy()
        {
            if (PlotFunction.v_Editor == this)
            {
                PlotFunction.v_Editor = null;
            }
        }

        /// <summary>
        /// Starts the given plot in debug mode from its first second.
        /// </summary>
        public void F_PlayPlot(PlotRoot pRoot)
        {
            m_PlotRoot = pRoot;
            if (m_UI != null)
            {
                m_UI.F_HideAllUI(true);
            }
            pRoot.F_Init(true);
            pRoot.F_Play();
        }

        public GameObject F_GetCameraObj()
        {
            if (m_CameraObj != null)
            {
                return m_CameraObj;
            }
            Camera cam = Camera.main;
            return cam != null ? cam.gameObject : null;
        }

        /// <summary>
        /// Plays the sound id on the preview's own source; returns a play id for F_StopSound.
        /// </summary>
        public int F_PlaySound(int SoundId)
        {
            if (m_AudioSource == null)
            {
                m_AudioSource = gameObject.AddComponent<AudioSource>();
            }
            m_AudioSource.Play();
            m_SoundPlayId++;
            m_PlayingSounds[m_SoundPlayId] = SoundId;
            return m_SoundPlayId;
        }

        public void F_StopSound(int SoundPlayId)
        {
            if (m_PlayingSounds.Remove(SoundPlayId) && m_PlayingSounds.Count == 0 && m_AudioSource != null)
            {
                m_AudioSource.Stop();
            }
        }

        public void F_BlackBorder(PlotRoot pt, bool[] LeftList, string[] NameList, string[] ChatList, string[] IconList,
                                  bool[] FlipList, string[] ColorList, string[] SoundList)
        {
            if (m_UI != null)
            {
                m_UI.F_ShowPlotChat(pt, LeftList, NameList, ChatList, IconList, FlipList, ColorList, SoundList);
            }
            // The chat waits for a click: the preview pauses like the game does.
            if (pt != null)
            {
                pt.F_Pause(true);
            }
        }

        public void F_BlackWord(PlotRoot pt, bool[] LeftList, float[] TimeList, string[] NameList, string[] ChatList,
                                string[] ColorList, string[] SoundList)
        {
            if (m_UI != null)
            {
                m_UI.F_ShowPlotWord(pt, LeftList, TimeList, NameList, ChatList, ColorList, SoundList);
            }
        }

        public void F_BlackMovie(PlotRoot pt, float[] TimeList, string[] ChatList, string[] IconList, string[] ColorList,
                                 string[] SoundList)
        {
            if (m_UI != null)
            {
                m_UI.F_ShowPlotMovie(pt, TimeList, ChatList, IconList, ColorList, SoundList);
            }
        }

        public void F_BlackHead(PlotRoot pt, bool[] LeftList, float[] TimeList, string[] NameList, string[] ChatList,
                                string[] IconList, bool[] FlipList, string[] ColorList, string[] SoundList)
        {
            if (m_UI != null)
            {
                m_UI.F_ShowPlotHead(pt, LeftList, TimeList, NameList, ChatList, IconList, FlipList, ColorList, SoundList);
            }
        }

        public void F_BlackText(PlotRoot pt, float[] TimeList, string[] NameList, string[] ChatList, string[] ColorList,
                                string[] SoundList)
        {
            if (m_UI != null)
            {
                m_UI.F_ShowPlotText(pt, TimeList, NameList, ChatList, ColorList, SoundList);
            }
        }

        public void F_ShowBlack(bool bBlack)
        {
            if (m_UI != null)
            {
                m_UI.F_ShowBlack(bBlack);
            }
        }

        /// <summary>
        /// Same split as the game: a border (icon) chat waits for a click, any other shows as
        /// narration on its own timing.
        /// </summary>
        public void F_NpcChat(PlotRoot pt, NpcChatType ChatType, NpcChatInfo ChatInfo)
        {
            if (ChatType == NpcChatType.Border)
            {
                F_BlackBorder(pt, ChatInfo.v_LeftList, ChatInfo.v_NameList, ChatInfo.v_ChatList, ChatInfo.v_IconList,
                    ChatInfo.v_FlipList, ChatInfo.v_NameColorList, ChatInfo.v_SoundList);
            }
            else
            {
                F_BlackWord(pt, ChatInfo.v_LeftList, ChatInfo.v_TimeList, ChatInfo.v_NameList, ChatInfo.v_ChatList,
                    ChatInfo.v_NameColorList, ChatInfo.v_SoundList);
            }
        }

        public void F_BlackName(string IconName, bool bShow)
        {
            if (m_UI != null)
            {
                m_UI.F_ShowBlackName(IconName, bShow);
            }
        }

        public void F_PausePlot(PlotRoot pt, bool bPause)
        {
            if (pt != null)
            {
                pt.F_Pause(bPause);
            }
        }
    }
}
