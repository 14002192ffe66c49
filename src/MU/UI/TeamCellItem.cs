using UnityEngine;

namespace MU.UI
{
    /// <summary>
    /// One cell of a wrapping number picker (team level range, date/number alert): shows the text
    /// it is given, blank outside the allowed range.
    /// </summary>
    public class TeamCellItem : BaseMonoBehaviour
    {
        [SerializeField]
        private UILabel m_Label;

        public string V_Text
        {
            get { return m_Label.text; }
        }

        public void F_Fresh(string pText)
        {
            m_Label.text = pText ?? string.Empty;
        }
    }
}
