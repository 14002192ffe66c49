/*
 * Plays dialogue lines over a black border. Each PlotChat holds one speaker's side, flip, name,
 * text, icon, name colour and sound, with optional localization keys. When the event starts,
 * PlotBlackChat localizes every entry, flattens the list into parallel arrays, and hands them with
 * the current time and its PlotRoot to PlotFunction.F_BlackBorder.
 */
using UnityEngine;

namespace MU.Effect
{
    [System.Serializable]
    public class PlotChat
    {
        public bool m_bLeft = false;
        public bool m_bFlip;
        public string m_NameLocalization = string.Empty;
        public string m_ChatName = string.Empty;
        public string m_TextLocalization = string.Empty;
        public string m_ChatText = string.Empty;
        public string m_ChatIcon = string.Empty;
        public PlotColorType m_NameColor = PlotColorType.Yellow;
        public string m_ChatSound = string.Empty;

        /// <summary>
        /// A non-empty key replaces the stored name or text with the Localization.Get result; empty
        /// keys keep the literal values. The result is written back into the fields, so it persists
        /// after play.
        /// </summary>
        public void F_SetText()
        {
            if (string.IsNullOrEmpty(m_NameLocalization) == false)
            {
                m_ChatName = Localization.Get(m_NameLocalization);
            }
            if (string.IsNullOrEmpty(m_TextLocalization) == false)
            {
                m_ChatText = Localization.Get(m_TextLocalization);
            }
        }
    }

    public class PlotBlackChat : IPlotEvent
    {
        [SerializeField]
        private PlotChat[] v_ChatList;

        public PlotChat[] ChatList
        {
            get { return v_ChatList; }
        }

        public override PlotType V_PlotType
        {
            get { return PlotType.Plot_BlackChat; }
        }

        public override void F_Play()
        {
            base.F_Play();
            // A null list sends nothing; an empty list sends empty arrays.
            if (v_ChatList != null)
            {
                bool[] BlackIsLifes = new bool[v_ChatList.Length];
                string[] BlackNames = new string[v_ChatList.Length];
                string[] BlackTexts = new string[v_ChatList.Length];
                string[] BlackIconNames = new string[v_ChatList.Length];
                bool[] BlackIsFlips = new bool[v_ChatList.Length];
                string[] BlackNameColor = new string[v_ChatList.Length];
                string[] Sounds = new string[v_ChatList.Length];
                for (int i = 0; i < v_ChatList.Length; i++)
                {
                    v_ChatList[i].F_SetText();

                }

                // The arrays share indices: entry i of each array describes v_ChatList[i].
                for (int i = 0; i < v_ChatList.Length; i++)
                {
                    BlackIsLifes[i] = v_ChatList[i].m_bLeft;
                    BlackNames[i] = v_ChatList[i].m_ChatName;
                    // Text is passed through F_CorrectWrap, and the colour enum is turned into a
                    // string by PlotRoot.GetPlotColor before sending.
                    BlackTexts[i] = PlotFunction.F_CorrectWrap(v_ChatList[i].m_ChatText);
                    BlackIconNames[i] = v_ChatList[i].m_ChatIcon;
                    BlackIsFlips[i] = v_ChatList[i].m_bFlip;
                    BlackNameColor[i] = PlotRoot.GetPlotColor(v_ChatList[i].m_NameColor);
                    Sounds[i] = v_ChatList[i].m_ChatSound;
                }
                PlotFunction.F_BlackBorder(v_DebugMode, m_CurTime, m_PlotRoot, BlackIsLifes, BlackNames, BlackTexts, BlackIconNames, BlackIsFlips, BlackNameColor, Sounds);
            }
        }

        /// <summary>
        /// Strips every space from each speaker name and turns the exact name user into User, so u
        /// ser also becomes User. Other casings are left alone.
        /// </summary>
        public override void F_AutoCorrection()
        {
            if (v_ChatList != null)
            {
                for (int i = 0; i < v_ChatList.Length; i++)
                {
                    string ChatName = v_ChatList[i].m_ChatName;
                    ChatName = ChatName.Replace(" ", string.Empty);
                    if (ChatName == "user")
                    {
                        ChatName = "User";
                    }
                    v_ChatList[i].m_ChatName = ChatName;
                }
            }
        }
    }
}
