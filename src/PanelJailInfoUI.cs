//-----------------------------------------------------------
//File:PanelJailInfoUI.cs
//Log :2016/12/21
//Detail:监狱界面
//-----------------------------------------------------------

#region using ...
#region U3D
using UnityEngine;
using Core.Panel;
using MU.Define;
using MU.UI;
using MU.Common;
using MU.Scence.Battle;
using MU.Entity;
using MU.Data;
using Core.Timer;
using static Core.MVC.Notifier;
using MU.Manager;

#endregion
#endregion
/// <summary>
/// A tab panel that counts down the player's remaining jail time once per second and switches
/// between a jail-info view and a team view. Start fills the countdown through F_Refresh, wires
/// both buttons, binds to the team model's apply notification and listens for JailInfoChange
/// events, which restart the countdown. F_Refresh and OnTimer share m_LeaveTime and m_Timer, and
/// OnDestroy removes the event handler and any running timer. RefreshTeamApply sets a flag that
/// makes the next team-button click open the apply window instead of switching tabs.
/// </summary>
public class PanelJailInfoUI : BaseTabPanel
{
    [SerializeField]
    private UIButton m_BtnDungeonInfo;
    [SerializeField]
    private UIButton m_BtnTeam;
    [SerializeField]
    private UILabel m_TimeLabel;
    [SerializeField]
    private UILabel m_DescLabel;
    [SerializeField]
    private GameObject m_JailInfo;
    [SerializeField]
    private GameObject m_TeamInfo;

    /// <summary>
    /// Set by RefreshTeamApply when applicants exist; a team-button click that sees it true opens
    /// the apply window, then clears it and hides the badge.
    /// </summary>
    private bool showapplyicon = false;
    
    /// <summary>
    /// The getter runs again on each access, so it reads the battle manager's current user model
    /// rather than a cached one.
    /// </summary>
    private MU.Entity.User m_User { get { return MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel; } }
    #region 方法
    #region 内部接口
    private void Start()
    {
        F_Refresh();
        EventDelegate.Add(m_BtnTeam.onClick, OnClickBtnTeam);
        EventDelegate.Add(m_BtnDungeonInfo.onClick, OnClickBtnDungeonInfor);
        Init(TeamMgr.GetInstance().V_Model);
        BindModel(EM_Team.RefreshTeamApplyView, RefreshTeamApply);
        EventMgr.GetInstance().AddEventHandler(EM_EventType.JailInfoChange.ToString(), F_Refresh);
        string str = Localization.Get("design_panel_jail_desc1");
        // The localized text holds literal backslash-n pairs, and replacing each pair gives a real
        // line break in the label.
        m_DescLabel.text = str.Replace("\\n", "\n");

    }
    protected override void OnDestroy()
    {
        base.OnDestroy();
        EventMgr.GetInstance().RemoveEventHandler(EM_EventType.JailInfoChange.ToString(), F_Refresh);

        // m_Timer stays 0 until a timer has been added, so a zero here means there is nothing to
        // delete.
        if (m_Timer > 0)
        {
            TimerHeap.DelTimer(m_Timer);
        }
    }
    private void OnEnable()
    {
       
    }
    /// <summary>
    /// 倒计时
    /// </summary>
    private int m_LeaveTime;
    private uint m_Timer;
    private void OnTimer()
    {
        // The ticker keeps firing after the countdown ends, and this guard stops further
        // decrements once the value has gone negative.
        if (m_LeaveTime < 0)
        {
            return;
        }

        m_LeaveTime--;
        m_TimeLabel.text = Util.RoudTiemTextForSecs(m_LeaveTime);
    }
    #endregion 内部接口
    #region 其他方法
    /// <summary>
    /// 刷新
    /// </summary>
    /// <param name="args"></param>
    private void F_Refresh(params object[] args)
    {
        // Each refresh restarts from the user's stored value, so a JailInfoChange event brings the
        // label back in step with the model.
        m_LeaveTime = m_User.V_LeaveJailTime;

        if (m_Timer > 0)
        {
            // Deleting the old timer first keeps a single ticker running; if it were left in
            // place, repeated refreshes would each take off a second per tick.
            TimerHeap.DelTimer(m_Timer);
        }
        m_Timer = TimerHeap.AddTimer(1000, 1000, OnTimer);
    }
    #endregion 其他方法
    #region 事件


    private void OnClickBtnTeam()
    {

        // Pending applicants take priority, so this click opens the apply window and returns
        // before the tab switches.
        if (showapplyicon)
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinTeamApply, false, (BaseWindow view) =>
            {
                var winteamapply = view as WinTeamApply;
                if (winteamapply != null)
                    winteamapply.F_RefreshApplyPlayerList(TeamMgr.GetInstance().V_Model.V_DicTeamApplyPlayer);

            }
                );
            showapplyicon = false;
            if (m_BtnTeam.transform.FindChild("Sprite") != null)
                m_BtnTeam.transform.FindChild("Sprite").gameObject.SetActive(false);
            return;
        }





        // The team window opens only if the team view is already showing, so the first click just
        // switches tabs. Within the window, a team that has members gets its own tab, and an empty
        // team gets ShowPreTeam.
        if (m_TeamInfo.activeSelf)
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinTeam, false, delegate(BaseWindow baseWin)
                {
                    var win = baseWin as WinTeam;
                    if (TeamMgr.GetInstance().V_Model.V_TeamMember.Count > 0)
                    {
                        win.F_ShowMyTeamTab(true);
                    }
                    else
                    {
                        win.ShowPreTeam();
                    }
                });
            
            
        }
        m_JailInfo.SetActive(false);
        m_TeamInfo.SetActive(true);
        UIToggle toggle = m_BtnTeam.GetComponentInChildren<UIToggle>();
        if (toggle != null)
        {
            toggle.value = true;
        }

    }



    private void OnClickBtnDungeonInfor()
    {
        m_JailInfo.SetActive(true);
        m_TeamInfo.SetActive(false);
        UIToggle toggle = m_BtnDungeonInfo.GetComponentInChildren<UIToggle>();
        if (toggle != null)
        {
            toggle.value = true;
        }

        // Returning to the jail tab writes the description again, with the same line-break
        // conversion as in Start.
        string str = Localization.Get("design_panel_jail_desc1");
        m_DescLabel.text = str.Replace("\\n", "\n");
    }

    #endregion 事件



    private void RefreshTeamApply(params object[] args)
    {
        int personCount = TeamMgr.GetInstance().V_Model.V_DicTeamApplyPlayer.Count;
        // The child named "Sprite" serves as the applicant badge and is skipped when the button
        // has no such child; the badge and the flag both follow whether the applicant count is
        // above zero.
        if (m_BtnTeam.transform.FindChild("Sprite") != null)
            m_BtnTeam.transform.FindChild("Sprite").gameObject.SetActive(personCount > 0);
        showapplyicon = personCount > 0;

    }
    #endregion 方法
}
