/*
 * Shows a popup announcing newly unlocked functions and moves each one's icon toward the matching
 * button on the main UI. F_Refresh looks up the config entry for a function and queues it, and
 * F_PlayAni can set an extra tween target and an end callback. The first click calls BeginActive,
 * which dequeues one entry, tweens the icon from a start position to the main-view button named by
 * its q_area, and schedules that button's animation and an effect with a sound. OnMoveFinish
 * raises the FunctionOpen event for the current entry and closes the window. On close, any entries
 * still queued are sent to the main view in one batch, and the end callback runs once.
 */
using Core.Panel;
using Core.Timer;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WinFunctionOpen : BaseWindow
{
    [SerializeField]
    UISprite m_Icon;

    #region 动画特效
    [SerializeField]
    TweenTransform m_TransAni;
    [SerializeField]
    Transform m_StartPos;
    [SerializeField]
    TweenScale m_TweenScale1;
    [SerializeField]
    TweenScale m_TweenScale2;
    [SerializeField]
    UIPlayTween m_FadeOut;
    [SerializeField]
    GameObject m_OpenEffect;

    #endregion

    Action m_endAction;
    /// <summary>
    /// Config entries waiting to be announced, in the order F_Refresh received them.
    /// </summary>
    Queue<CActive> m_OpenActiveQue = new Queue<CActive>();

    /// <summary>
    /// Set by the first click so later clicks cannot restart the animations; nothing in this class
    /// clears it again.
    /// </summary>
    bool m_isPlaying = false;
    CActive m_CurActive = null;
    /// <summary>
    /// Target passed to F_PlayAni; when set, BeginActive sends the icon tween here instead of to
    /// the queued entry's button.
    /// </summary>
    Transform m_tempTran = null;
    public override EM_WinType F_GetWinType()
    {
        return EM_WinType.WinFunctionOpen;
    }

    public override bool F_CheckCanOpen()
    {
        return true;
    }

    public void F_Refresh(EM_QFunction func)
    {
        UIManager.GetInstance().F_CloseOpenWin(EM_WinType.MainUIView, EM_WinType.WinFunctionOpen,
            EM_WinType.WinFightScoreShow, EM_WinType.WinUIGuideView);
        // Stops the player's movement so the character is not walking while the popup is shown.
        if (MU.Scence.Battle.BattleMgr.GetInstance().V_AllViewMgr.V_UserView.F_IsMoving())
        {
            MU.Scence.Battle.BattleMgr.GetInstance().V_AllViewMgr.V_UserView.F_StopMove();

        }
        var active = DBMgr.GetInstance().V_FunctionOpenConfigDB.F_GetActiveInfoByFunctionId(func);

        if (null != active)
        {
            // The icon is only set when nothing is queued or playing, so the popup shows the first
            // function and later ones wait in the queue.
            if (m_OpenActiveQue.Count == 0 && m_CurActive == null)
                m_Icon.spriteName = active.q_icon;
            m_OpenActiveQue.Enqueue(active);
        }
      
        else
        {
            Debuger.LogError(string.Empty);
        }


    }
    /// <summary>
    /// 播放动画
    /// </summary>
    public void F_PlayAni(String spriteName, Transform tran,string OpenName = "",Action pEndAction  = null)
    {
        m_Icon.spriteName = spriteName;
        m_tempTran = tran;
        m_endAction = pEndAction;
        
    }


    public override void F_OnCloseToDo()
    {
        // Queued entries that never got their own animation are sent together in one batch on
        // close.
        if (m_OpenActiveQue.Count > 0)
        {
            ShowOpenActiveQue();
        }

        if (null != m_endAction)
        {
            m_endAction();
            // Cleared after the call so the callback cannot run again on a later close.
            m_endAction = null;
        }
       
        base.F_OnCloseToDo();

    }

    void OnClick()
    {
        if (!m_isPlaying)
        {
            BeginActive();
            m_isPlaying = true;

        }

    }

    void BeginActive()
    {
        // A new entry is only taken when none is current, so one click animates at most one
        // function.
        if (null == m_CurActive && m_OpenActiveQue.Count > 0)
        {
            m_CurActive = m_OpenActiveQue.Dequeue();
            m_Icon.spriteName = m_CurActive.q_icon;
            m_TransAni.ResetToBeginning();

            m_TransAni.from = m_StartPos;
            BaseWindow win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView);
            if (null != win)
            {
                MainUIView mainView = win as MainUIView;
                Transform to = mainView.F_GetBtnPosByName(m_CurActive.q_area);
                if (to != null)
                {
                    m_TransAni.to = to;
                }
            }
            m_TransAni.enabled = true;
            // After a delay of 1300 the button-open animation plays on the main view for the
            // current entry's area.
            TimerHeap.AddTimer(1300, 0, ShowMoveAni);
        }
        m_FadeOut.Play(false);
        // This runs after the dequeue step, so a target from F_PlayAni replaces the button
        // position chosen above.
        if (m_tempTran != null)
        {
           
                 m_TransAni.ResetToBeginning();

               m_TransAni.from = m_StartPos;
               m_TransAni.to = m_tempTran;
                m_TransAni.enabled = true;
        }
        m_TweenScale1.enabled = true;
        m_TweenScale2.enabled = true;
        TimerHeap.AddTimer(1800, 0,
          delegate()
          {
              // Unity's bool check on this fails once the window is destroyed, so the delayed
              // effect and sound are skipped in that case.
              if (null != m_OpenEffect && this)
              {
                  m_OpenEffect.SetActive(true);
                    EventMgr.GetInstance().RaiseEvent(EM_EventType.PlaySound.ToString(),
                  EM_EventSoundType.FunctionOrRingAnimationDone);
              }
          }
          );

    }

    void ShowMoveAni()
    {

        BaseWindow win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView);
        if (null != win && win.gameObject.activeSelf)
        {
            MainUIView mainView = win as MainUIView;
            mainView.F_ShowBtnOpenAni(new List<string>() { m_CurActive.q_area});
        }

    }

    public void OnMoveFinish()
    {
        if (m_CurActive!=null)
        {
            EM_QFunction open = (EM_QFunction)m_CurActive.q_function;
        EventMgr.GetInstance().RaiseEvent(EM_EventType.FunctionOpen.ToString(), new object[1] { new List<EM_QFunction>() { open } });
        }
        m_CurActive = null;
        OnClickCloseBtn();
    }

    /// <summary>
    /// The current entry's area is added without an empty check, but queued entries with an empty
    /// area are skipped. Example: current "bag" and queue ["skill", ""] give ["bag", "skill"]. The
    /// queue ends empty, and m_CurActive is left as the last entry dequeued.
    /// </summary>
    void ShowOpenActiveQue()
    {
        List<string> areas = new List<string>();
        if (m_CurActive != null)
        {
            areas.Add(m_CurActive.q_area);
        }
        while (m_OpenActiveQue.Count > 0)
        {
            m_CurActive = m_OpenActiveQue.Dequeue();
            if (!String.IsNullOrEmpty(m_CurActive.q_area))
            {
                areas.Add(m_CurActive.q_area);


            }
        }

        BaseWindow win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView);
        MainUIView mainView = win as MainUIView;
        if (null != win)
        {
            mainView.F_ShowBtnOpenAni(areas);
        }

    }
}
