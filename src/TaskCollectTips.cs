/*
 * Collect progress tip that fills a slider over the collect object's time and then closes itself.
 * F_InitTipsInfo must run first. It reads the NPC id, task model id, collect object and header
 * text from the parameter array in that order, and resets the timers. Each frame, Update advances
 * the timer and sends the start-gather request once when at most 0.2 seconds remain. It also
 * updates the percent label and cycles the dots after the header once per whole second.
 */
using UnityEngine;
using Core.Panel;
using MU.Data;
using MU.Base.Task;
using MU.Task;
using MU.Define;

public class TaskCollectTips : BaseTips 
{

    [SerializeField]
	private UISlider m_Slider;

    [SerializeField]
	private UILabel m_SliderText;

    [SerializeField]
	private UILabel m_HeadPoint;

    [SerializeField]
	private UILabel m_HeadText;

    private float m_fTimeLen = 3f;

    private float m_fCurTime;

    /// <summary>
    /// Time before the end at which the gather request is sent.
    /// </summary>
    private float m_fDelTime = 0.2f;

    private int m_iPercent = 0;

    private int m_iPointNum = 0;

    private long m_NpcId = 0;

    private int m_TaskModelId = 0;

    private CollectObj m_CollectObj = null;

    public override void F_InitTipsInfo(object[] pPar)
	{
        m_NpcId= (long)pPar[0];
        m_TaskModelId = (int)pPar[1];
        m_CollectObj = (CollectObj)pPar[2];
        
        m_HeadText.text = (string)pPar[3];
        m_fTimeLen = m_CollectObj.v_CollectTime;
        // Arms the one-shot request, which Update disarms when it sends.
        m_CollectObj.v_CanStop = true;
        // A zero or negative collect time becomes one second, which also keeps the divisions in
        // Update from dividing by zero.
        if (m_fTimeLen <= 0)
        {
            m_fTimeLen = 1;
        }

        m_fCurTime = 0;
        m_iPercent = 0;
        m_iPointNum = 0;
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
        return EM_TipsType.TaskCollectTips;
    }

    void Update()
    {
        // The clamp below keeps the timer equal to the length rather than above it. Later frames
        // therefore keep running but change nothing, and the request is not resent because the
        // flag is already cleared.
        if (m_fCurTime > m_fTimeLen)
        {
            return;
        }
        m_fCurTime += Time.deltaTime;
        if (m_fCurTime > m_fTimeLen)
        {
            m_fCurTime = m_fTimeLen;
        }

        if (m_fTimeLen - m_fCurTime <= m_fDelTime)
        {
            if (m_CollectObj != null)
            {
                if (m_CollectObj.v_CanStop)
                {
                    //请求采集
                    m_CollectObj.v_CanStop = false;
                    TaskMgr.GetInstance().v_net.F_ReqStartGatherMessage(m_NpcId, m_TaskModelId);
                }
            }
        }

        m_Slider.value = m_fCurTime / m_fTimeLen;

        // Truncates toward zero. For example, 1.5 of 3 seconds gives 50. The label and the close
        // check run only when the value changes, and reaching 100 closes the tip.
        int nPer = (int)((100 * m_fCurTime) / m_fTimeLen);

        if (m_iPercent != nPer)
        {
            m_iPercent = nPer;
            m_SliderText.text = "" + m_iPercent + "%";
            if (m_iPercent >= 100)
            {
                UIManager.GetInstance().F_CloseTips(EM_TipsType.TaskCollectTips);
            }
        }

        int nTimePoint = (int)m_fCurTime;
        // Whole seconds mod 4 choose 0 to 3 dots. For example, 5.2 seconds gives 1 dot.
        int nTM = nTimePoint % 4 ;
        if (nTM != m_iPointNum)
        {
            m_iPointNum = nTM;
            switch (m_iPointNum)
            {
                case 0:
                    m_HeadPoint.text = "";
                    break;
                case 1:
                    m_HeadPoint.text = ".";
                    break;
                case 2:
                    m_HeadPoint.text = "..";
                    break;
                case 3:
                    m_HeadPoint.text = "...";
                    break;
            }
        }
    }
}
