/*
 * Tip that fills a progress bar and percentage over 0.65 seconds, then closes itself through
 * UIManager. F_InitTipsInfo takes its title from the first parameter and restarts the fill from
 * zero.
 */
using UnityEngine;
using MU.Manager;
using Core.Panel;
using MU.Data.Config;
using MU.Define;

public class TipsSheepSurgery : BaseTips
{
    [SerializeField]
    UISlider m_Slider;

    [SerializeField]
    UILabel m_SliderText;

    [SerializeField]
    UILabel m_HeadPoint;

    [SerializeField]
    UILabel m_HeadText;

    /// <summary>
    /// Elapsed seconds, counting up from 0 to m_fTimeLen.
    /// </summary>
    float m_fCurTime;
    float m_fTimeLen = 0.65f;
    int m_iPercent = 0;

    public override void F_InitTipsInfo(object[] pPar)
    {
        m_HeadText.text = (string)pPar[0]; 
        m_fCurTime = 0.0f;
        m_iPercent = 0;
    }

    protected override void OnCloseToDo()
    {

    }

    public override EM_NewTipsShowType F_GetShowTipsType()
    {
        return EM_NewTipsShowType.Replace;
    }

    public override EM_TipsType F_GetTipsType()
    {
        return EM_TipsType.SheepSurgery;
    }

    private void Update()
    {
        // Time is clamped to the length so the bar ends full. The label updates only when the
        // whole-number percent changes; for example, 0.325 s gives 50%. Reaching 100 closes the
        // tip.
        if (m_fCurTime <= m_fTimeLen)
        {
            m_fCurTime += Time.deltaTime;
            if (m_fCurTime > m_fTimeLen)
            {
                m_fCurTime = m_fTimeLen;   
            }

            m_Slider.value = m_fCurTime / m_fTimeLen;
            int percent = (int)(100 * m_fCurTime / m_fTimeLen);
            if (m_iPercent != percent)
            {
                m_iPercent = percent;
                m_SliderText.text = string.Empty + m_iPercent + "%";
                if (m_iPercent >= 100)
                {
                    UIManager.GetInstance().F_CloseTips(EM_TipsType.SheepSurgery);
                }
            }
        }
    }

}
