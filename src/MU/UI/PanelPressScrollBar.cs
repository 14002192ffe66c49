/*
 * Drives a press progress slider. It is shown at 0, set to press divided by total on each update,
 * and reset to 0 when closed.
 */
using Core.Panel;
using MU.Define;
using UnityEngine;

namespace MU.UI
{
    public class PanelPressScrollBar : BaseTabPanel
    {
        #region UI

        [SerializeField]
        private UISlider m_slider_press;

        [SerializeField]
        private UILabel m_txt_Rate;

        #endregion

        public void F_ShowPressSlider()
        {
            m_slider_press.gameObject.SetActive(true);
            m_slider_press.value = 0;
        }

        public void F_UpdatePressSlider(float pPress, float pTotal)
        {
            if (!NGUITools.GetActive(m_slider_press))
                m_slider_press.gameObject.SetActive(true);
            
            // pTotal must be non-zero; for example, 30 of 120 gives 0.25.
            m_slider_press.value = pPress/pTotal;
        }

        public void F_ClosePressSlider()
        {
            m_slider_press.gameObject.SetActive(false);
            m_slider_press.value = 0;
        }
    }
}
