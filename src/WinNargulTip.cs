/*
 * Shows a countdown notice about skipping layers that closes itself when the count runs out or the
 * confirm button is pressed. F_Init fills in the statement from a system message and starts a
 * repeating timer, and each OnTimer tick updates the button text. OnClickSure and OnDestroy both
 * cancel that timer through DelTimer.
 */
#region using

using System;
using Core;
using Core.Panel;
using Core.Timer;
using MU.Data.Config;
using UnityEngine;

#endregion

public class WinNargulTip : BaseWindow
{
    #region Member

    [SerializeField] private UIButton m_BtnSure;
    [SerializeField] private UILabel m_SureTxt;
    [SerializeField] private UILabel m_StatementTxt;

    private int m_RemindTime;
    private uint m_TimerId;

    #endregion

    #region Interface

    public override bool F_CheckCanOpen()
    {
        // Plays the second-level window effect as part of the open check, which always allows
        // opening.
        ShowSecondLevelWindowEffect();
        return true;
    }

    public override MU.Define.EM_WinType F_GetWinType()
    {
        return MU.Define.EM_WinType.WinNargulTip;
    }

    /// <summary> 打开时调用
    /// </summary>
    protected override void Start()
    {
        base.Start();
        EventDelegate.Add(m_BtnSure.onClick, OnClickSure);
    }

    /// <summary> 销毁时调用
    /// </summary>
    protected override void OnDestroy()
    {
        DelTimer();
        base.OnDestroy();
    }

    #endregion

    #region Method

    public void F_Init(int timer, int skipLayer)
    {
        // Cancels any running countdown so that calling F_Init again does not leave two timers
        // ticking.
        DelTimer();
        SetMessage(skipLayer);
        m_SureTxt.text = Localization.Get("design_WinNargulTip_desc2");
        m_RemindTime = timer;
        m_TimerId = TimerHeap.AddTimer(0, 1000, OnTimer);
    }

    private void OnTimer()
    {
        // Shows the current count before decrementing it: with timer 3 the ticks show 3, 2, 1 and
        // 0, and the tick that shows 0 leaves -1 and closes the window.
        m_SureTxt.text = string.Format(Localization.Get("design_WinNargulTip_desc3"), m_RemindTime);
        m_RemindTime--;
        if (m_RemindTime < 0)
            OnClickSure();
    }

    private void SetMessage(int skipLayer)
    {
        MU.Data.Config.CSystemmessage temp =
            MU.Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(117078);
        string str = temp.q_system_message;
        // With skipLayer 5, [#s1] becomes 6 and [#s2] becomes 5.
        str = str.Replace("[#s1]", (skipLayer + 1).ToString());
        str = str.Replace("[#s2]", skipLayer.ToString());
        m_StatementTxt.text = str;
    }

    private void OnClickSure()
    {
        DelTimer();
        OnClickCloseBtn();
    }

    private void DelTimer()
    {
        // Resetting the id to 0 makes a second call do nothing, such as OnDestroy after
        // OnClickSure.
        if (m_TimerId != 0)
        {
            TimerHeap.DelTimer(m_TimerId);
            m_TimerId = 0;
        }
    }

    #endregion
}
