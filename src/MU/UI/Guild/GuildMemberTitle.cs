/*
 * A guild list column header that keeps a click state and shows it through two marker objects and
 * the title text's position. F_Click advances the state and passes it to F_SetSelType, which
 * applies it; F_SetSelType(0) resets the header, and V_TitleType and V_ClickType expose the column
 * and its state.
 */
using UnityEngine;
namespace MU.UI.Guild
{
    public class GuildMemberTitle : MonoBehaviour
    {
        #region Variable        
        [SerializeField]
        private Vector3 m_DefultPos;
        /// <summary>
        /// Title position used while the state is 1 or 2.
        /// </summary>
        [SerializeField]
        private Vector3 m_SelPos;
        [SerializeField]
        private int m_TitleType;//0,行会名称，1会长,2威望,3等级,4京城,5职业
        [SerializeField]
        private GameObject m_TitleText;
        [SerializeField]
        private GameObject m_UpMark;//上标记
        [SerializeField]
        private GameObject m_DownMark;//下标记
        private int m_ClickType;//点击状态0normal 1降 2升
        #endregion
        #region Unity
        #endregion

        #region Property
        public int V_TitleType
        {
            get { return m_TitleType; }
        }
        public int V_ClickType
        {
            get { return m_ClickType; }
        }
        #endregion
        #region Function
        public void F_Click()
        {
            // From 0 the first click gives 2, then clicks alternate 2, 1, 2; clicking never
            // returns to 0, and other values stay unchanged.
            if (m_ClickType == 0)
            {
                m_ClickType = 2;
            }
            else if (m_ClickType == 1)
            {
                m_ClickType = 2;
            }
            else if (m_ClickType == 2)
            {
                m_ClickType = 1;
            }
            F_SetSelType(m_ClickType);
        }
        public void F_SetSelType(int iType)
        {
            // Values outside 0 to 2 leave the markers, position and state unchanged.
            if (iType == 0)
            {
                m_UpMark.SetActive(false);
                m_DownMark.SetActive(false);
                m_TitleText.transform.localPosition = m_DefultPos;
                m_ClickType = 0;
            }
            else if (iType == 1)
            {
                m_UpMark.SetActive(true);
                m_DownMark.SetActive(false);
                m_TitleText.transform.localPosition = m_SelPos;
                m_ClickType = 1;
            }
            else if (iType == 2)
            {
                m_UpMark.SetActive(false);
                m_DownMark.SetActive(true);
                m_TitleText.transform.localPosition = m_SelPos;
                m_ClickType = 2;
            }
        }
        #endregion
        #region UIEvent
        #endregion
    }
}
