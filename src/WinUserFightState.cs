using Core.Panel;
using MU.Define;
using UnityEngine;

/// <summary>
/// The small "auto fighting" banner over the main UI (prefab mainui/WinUserFightState), turned on
/// and off with the auto-fight toggle.
/// </summary>
public class WinUserFightState : BaseWindow
{
    [SerializeField]
    private GameObject m_AutoFight;

    private bool m_bAutoFight;

    public override EM_WinType F_GetWinType()
    {
        return EM_WinType.WinUserFightState;
    }

    public override bool F_CheckCanOpen()
    {
        return true;
    }

    public bool V_AutoFight
    {
        get { return m_bAutoFight; }
    }

    public void F_ShowAutoFightState(bool pShow)
    {
        m_bAutoFight = pShow;
        if (m_AutoFight != null)
        {
            m_AutoFight.SetActive(pShow);
        }
    }
}
