/*
 * Toggles the parts of a task lead overlay: a text bubble, an arrow, a guide, a guide lead and a
 * monster-change marker. F_ShowLeadText and F_ShowLeadArrow each hide the other's element, so the
 * text and the arrow are not left on together. Showing the monster change hides the lead box and
 * the arrow, and turning it off does not bring them back. F_SetVisible does restore the lead box.
 */
using UnityEngine;
using MU.Task;
using MU.Define;

namespace MU.UI.Task
{
    public class TaskLeadEffect : BaseMonoBehaviour
    {
        [SerializeField]
        private GameObject m_LeadBox;

        [SerializeField]
        private GameObject m_GuideLead;

        [SerializeField]
        private GameObject m_Guide;

        [SerializeField]
        private GameObject m_LeadText;

        [SerializeField]
        private UILabel m_TextShow;

        [SerializeField]
        private UISprite m_TextBack;

        [SerializeField]
        private GameObject m_LeadArrow;

        [SerializeField]
        private GameObject m_MonsterChange;



        #region Public Functions
        public void F_SetVisible(bool bVisible)
        {
            base.gameObject.SetActive(bVisible);
            m_LeadBox.SetActive(bVisible);
        }

        public void F_ShowLeadText(string strText)
        {
            // The arrow is hidden even when the text is empty, so in that case neither the arrow
            // nor the text is shown.
            m_LeadArrow.SetActive(false);
            if (string.IsNullOrEmpty(strText))
            {
                m_LeadText.SetActive(false);
            }
            else
            {
                m_LeadText.SetActive(true);
                m_TextShow.text = strText;
                // The label is processed first so its width matches the new text before the
                // backing is sized to that width plus 45. For example, a label 200 wide gives a
                // back 245 wide.
                m_TextShow.ProcessText();
                int iWidth = m_TextShow.width;
                m_TextBack.width = iWidth + 45;
            }
            
        }

        public void F_ShowLeadArrow()
        {
            m_LeadArrow.SetActive(true);
            m_LeadText.SetActive(false);
        }

        public void F_ShowGuide(bool bShow)
        {
            m_Guide.SetActive(bShow);
        }

        public void F_ShowMonsterChange(bool show)
        {
            if (show)
            {
                m_LeadBox.SetActive(false);
                m_LeadArrow.SetActive(false);
            }
            m_MonsterChange.SetActive(show);
        }

        public void F_ShowGuideLead(bool bShow)
        {
            this.m_GuideLead.SetActive(bShow);
        }

        #endregion

    }
}
