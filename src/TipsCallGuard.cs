/*
 * Runs a timed progress bar for building a tower at an NPC. F_InitTipsInfo sets the duration and
 * resets progress; Update then fills the slider and percentage, and shortly before the end sends
 * the build request once. Once the request is sent, F_Stop no longer cancels. At 100%, or when
 * stopped earlier, ClearEntity hides the object, clears the battle manager's building flag,
 * restores the auto-fight state saved on the given round panel and deselects the target.
 */
using UnityEngine;
using MU.Define;
using MU.Manager;
using MU.Common;
using Core.Timer;

/// <summary>
/// 玩家对悦色灵修建箭塔提醒
/// </summary>
public class TipsCallGuard : BaseMonoBehaviour
{
    [SerializeField]
    private UISlider m_Slider;

    [SerializeField]
    private UILabel m_SliderText;

    [SerializeField]
    private UILabel m_HeadPoint;

    [SerializeField]
    private UILabel m_HeadText;

    private float m_fCurTime;

    private int m_iPercent;

    private int m_iPointNum;

    private long m_NpcId;

    private bool m_bCanStop;

    private MU.UI.PanelRoundInfo m_PanelR;
    private float m_fTimeLen = 3f;
    /// <summary>
    /// Lead time in seconds: the build request is sent once the remaining time is at or below this
    /// value, so with a 3 s duration it goes out from 2.8 s on.
    /// </summary>
    private float m_fDelTime = 0.2f;

    public void F_InitTipsInfo(long lNpcId, string strText, float fTime, MU.UI.PanelRoundInfo pPri)
    {
        m_NpcId = lNpcId;
        m_HeadText.text = strText;
        m_fTimeLen = fTime;
        m_bCanStop = true;
        // A zero or negative duration becomes 1 second, which also keeps the divisions in Update
        // away from zero.
        if (m_fTimeLen <= 0f)
        {
            m_fTimeLen = 1f;
        }
        m_fCurTime = 0f;
        m_iPercent = 0;
        m_iPointNum = 0;
        m_PanelR = pPri;
        gameObject.SetActive(true);
    }

    public void F_Stop()
    {
        if (m_bCanStop)
        {
            ClearEntity();
        }
    }

    void ClearEntity()
    {
        this.gameObject.SetActive(false);
        MU.Scence.Battle.BattleMgr.GetInstance().m_IsBuildTower = false;
        // m_PanelR must have been set by F_InitTipsInfo before this runs.
        MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel.V_AutoFightState = m_PanelR.m_OldFightState;
        MU.Scence.Battle.BattleMgr.GetInstance().V_AllViewMgr.V_UserView.F_EntitySelected(null, true);
    }

    void Update()
    {
        if (m_fCurTime > m_fTimeLen)
        {
            return;
        }
        m_fCurTime += Time.deltaTime;
        if (m_fCurTime > m_fTimeLen)
        {
            m_fCurTime = m_fTimeLen;
        }
        if (m_fTimeLen - m_fCurTime <= m_fDelTime && m_bCanStop)
        {
            m_bCanStop = false;
            MU.Scence.Battle.DungeonMgr.GetInstance().V_NetLogic.F_ReqTowerDungeonBuild(m_NpcId);
        }
        m_Slider.value = m_fCurTime / m_fTimeLen;
        // Truncated percentage. The clamp above makes it reach exactly 100 at the end, which
        // triggers ClearEntity and deactivates the object, so Update stops.
        int iTmpPercent = (int)(100f * m_fCurTime / m_fTimeLen);
        if (iTmpPercent != m_iPercent)
        {
            m_iPercent = iTmpPercent;
            m_SliderText.text = string.Empty + m_iPercent + "%";
            if (m_iPercent >= 100)
            {
                ClearEntity();
            }
        }
        int iTempPoint = (int)m_fCurTime;
        // Whole elapsed seconds modulo 4 give 0 to 3 dots, so one dot shows at 5.4 s.
        int iTmpPoint = iTempPoint % 4;
        if (iTmpPoint != m_iPointNum)
        {
            m_iPointNum = iTmpPoint;
            switch (m_iPointNum)
            {
                case 0:
                    {
                        m_HeadPoint.text = string.Empty;
                        break;
                    }
                case 1:
                    {
                        m_HeadPoint.text = ".";
                        break;
                    }
                case 2:
                    {
                        m_HeadPoint.text = "..";
                        break;
                    }
                case 3:
                    {
                        m_HeadPoint.text = "...";
                        break;
                    }
            }
        }
    }
}
