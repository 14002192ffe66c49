/*
 * One activity entry in the calendar: it shows a name and, when clicked with a non-negative id,
 * opens the activity tips window and refreshes it with that id.
 */
using UnityEngine;
using MU.Define;
using Core.Panel;

namespace MU.UI.activity
{
    public class ActivityDateItem : BaseMonoBehaviour
    {
        [SerializeField]
        private UILabel m_NameLabel;

        /// <summary>
        /// Stays -1 until an id is set, so clicks do nothing before then.
        /// </summary>
        int m_ID = -1;

        public void F_SetName(string txt)
        {
            m_NameLabel.text = txt;
        }

        public void F_SetActivityId(int id)
        {
            m_ID = id;
        }

        void OnClick()
        {
            if (m_ID >= 0)
            {
                UIManager.GetInstance().F_ShowWin(EM_WinType.WinActivityTips, true, view =>
                {
                    WinActivityTips win = view as WinActivityTips;
                    win.F_Refresh(m_ID);
                }, true);
            }
        }
    }
}
