/*
 * Routes plot presentation requests to one of several dialogue panels and a black overlay. Most
 * panel-showing methods first hide the panels through F_HideAllUI. They then pass the caller's
 * arrays to the chosen panel's F_Init, start its enlarge animation where it has one, and finally
 * make it visible. F_ShowPlotMovie skips the hiding step, so the movie panel can appear over
 * whatever is already shown.
 */
using UnityEngine;

namespace MU.Effect
{
    public class PlotEditorUI : MonoBehaviour
    {
        [SerializeField]
        private PlotEditorChat m_PlotChat;
        [SerializeField]
        private PlotEditorWord m_PlotWord;
        [SerializeField]
        private PlotEditorMovie m_PlotMovie;
        [SerializeField]
        private PlotEditorHead m_PlotHead;
        [SerializeField]
        private PlotEditorText m_PlotText;
        [SerializeField]
        private GameObject m_PlotBlack;
        [SerializeField]
        private PlotEditorName m_PlotName;
        // Use this for initialization
        void Start()
        {
        }

        /// <summary>
        /// Hides the name, chat, word, head and text panels but not the movie panel. A true
        /// argument also switches the black overlay off, while false leaves it as it was.
        /// </summary>
        public void F_HideAllUI(bool bBlack)
        {
            m_PlotName.V_bVisible = false;
            m_PlotChat.V_bVisible = false;
            m_PlotWord.V_bVisible = false;
            m_PlotHead.V_bVisible = false;
            m_PlotText.V_bVisible = false;
            if (bBlack)
            {
                m_PlotBlack.SetActive(false);
            }
        }

        public void F_ShowPlotChat(PlotRoot Plot, bool[] LeftList, string[] NameList, string[] ChatList, string[] IconList,
            bool[] FlipList, string[] ColorList,
            string[] SoundList)
        {
            // Passing true here removes the black overlay before the chat panel opens.
            F_HideAllUI(true);
            m_PlotChat.F_Init(Plot, LeftList, NameList, ChatList, IconList, FlipList, ColorList, SoundList);
            m_PlotChat.F_EnlargeStart();
            m_PlotChat.V_bVisible = true;
        }

        public void F_ShowPlotWord(PlotRoot Plot, bool[] LeftList, float[] TimeList, string[] NameList, string[] ChatList, string[] ColorList,
                                    string[] SoundList)
        {
            F_HideAllUI(true);
            m_PlotWord.F_Init(Plot, LeftList, TimeList, NameList, ChatList, ColorList, SoundList);
            m_PlotWord.F_EnlargeStart();
            m_PlotWord.V_bVisible = true;
        }

        public void F_ShowPlotMovie(PlotRoot Plot, float[] TimeList, string[] ChatList, string[] IconList, string[] ColorList,
                                    string[] SoundList)
        {
            m_PlotMovie.F_Init(Plot, TimeList, ChatList, IconList, ColorList, SoundList);
            m_PlotMovie.F_EnlargeStart();
            m_PlotMovie.V_bVisible = true;
        }

        public void F_ShowPlotHead(PlotRoot Plot, bool[] LeftList, float[] TimeList, string[] NameList, string[] ChatList, string[] IconList,
                                       bool[] FlipList, string[] ColorList,
                                    string[] SoundList)
        {
            F_HideAllUI(true);
            m_PlotHead.F_Init(Plot, LeftList, TimeList, NameList, ChatList, IconList, FlipList, ColorList, SoundList);
            m_PlotHead.F_EnlargeStart();
            m_PlotHead.V_bVisible = true;
        }

        public void F_ShowPlotText(PlotRoot Plot, float[] TimeList, string[] NameList, string[] ChatList, string[] ColorList,
                                    string[] SoundList)
        {
            // False keeps the black overlay in its current state behind the text panel, and no
            // enlarge animation is started for this panel.
            F_HideAllUI(false);
            m_PlotText.F_Init(Plot, TimeList, NameList, ChatList, ColorList, SoundList);
            m_PlotText.V_bVisible = true;
        }

        public void F_ShowBlack(bool bShow)
        {
            // Unlike F_HideAllUI, this checks the overlay reference for null before using it.
            if (m_PlotBlack != null)
            {
                m_PlotBlack.SetActive(bShow);
            }
        }

        public void F_ShowBlackName(string IconName, bool bShow)
        {
            // The black overlay is left as is; bShow decides whether the name panel, initialised
            // with the given icon name, is shown.
            F_HideAllUI(false);
            m_PlotName.F_Init(IconName);
            m_PlotName.V_bVisible = bShow;
        }
    }
}
