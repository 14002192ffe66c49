/*
 * Shows one daily guild donation line as rich text. F_Init hands the entry's info to a
 * RichTextOnClick on the label and sets the condition text; F_GetHeight lets a list measure the
 * laid-out label.
 */
namespace MU.UI.Guild
{
    using MU.Base.Guild;
    using MU.UI.RichText;
    using UILabel = UILabel;
    using UnityEngine;

    public class GuildDailyItem : BaseMonoBehaviour
    {
        [SerializeField]
        private UILabel m_DailyText;
        private bool m_bVisible;

        /// <summary>
        /// The click component is added only when absent and is reused afterwards, so
        /// re-initialising a row does not stack components. ProcessText lays the label out again
        /// right after the text changes.
        /// </summary>
        public void F_Init(DonateDaily info)
        {
            RichTextOnClick component = this.m_DailyText.GetComponent<RichTextOnClick>();
            if (null == component)
            {
                component = this.m_DailyText.gameObject.AddComponent<RichTextOnClick>();
            }
            component.info = info.V_Info;
            this.m_DailyText.text = info.v_Condition;
            this.m_DailyText.ProcessText();
        }

        /// <summary>
        /// Processes the text again first, so the returned height matches the current text.
        /// </summary>
        public float F_GetHeight()
        {
            this.m_DailyText.ProcessText();
            return m_DailyText.height;
        }

        public void F_SetBack(bool bSet)
        {
        }

        public bool V_Visible
        {
            get
            {
                return this.m_bVisible;
            }
            set
            {
                this.m_bVisible = value;
                base.gameObject.SetActive(this.m_bVisible);
            }
        }
    }
}
