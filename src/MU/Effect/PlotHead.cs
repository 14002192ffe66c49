/*
 * Holds one timed speaker line: side, flip, duration, name, text, icon, name colour and sound,
 * with optional localization keys for the name and the text.
 */
using UnityEngine;

namespace MU.Effect
{
    [System.Serializable]
    public class PlotHead
    {
        public bool m_bLeft = false;
        public float m_TimeLen;
        public bool m_bFlip;
        public string m_NameLocalization = string.Empty;
        public string m_ChatName = string.Empty;
        public string m_TextLocalization = string.Empty;
        public string m_ChatText = string.Empty;
        public string m_ChatIcon = string.Empty;
        public PlotColorType m_NameColor = PlotColorType.Yellow;
        public string m_ChatSound = string.Empty;

        /// <summary>
        /// Non-empty keys overwrite the stored name or text with Localization.Get results; empty
        /// keys keep the literal values.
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
}
