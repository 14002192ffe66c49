/*
 * Manages a collapsible group of buttons. A toggle expands or collapses it through a UIPlayTween,
 * and an event mask, active only while expanded, collapses the group when pressed. Expanding
 * through the toggle starts a TimerHeap timer of 10000 ms whose callback, AutoShrinkTimerOut,
 * collapses the group unless certain windows or an alert are open, a fight state is active, or the
 * ten-second deadline in m_fTime has not passed. Collapsing through the toggle deletes that timer.
 * The main UI's worship button is shown only while the group is collapsed and the activity model
 * reports the worship area.
 */
using UnityEngine;
using Core.MVC;
using Core.Panel;
using Core.Timer;
using MU.Define;

namespace MU.UI
{
    public class FunctionExpandBtn : BaseMonoBehaviour
    {
        [SerializeField]
        UIEventTrigger m_EventMask;
        [SerializeField]
        UIToggle m_TogBtn;
        [SerializeField]
        UIPlayTween m_PlayTween;
        [SerializeField]
        GameObject m_GoDownIcon;

        /// <summary>
        /// TimerHeap id of the pending auto-collapse timer; 0 means none.
        /// </summary>
        uint m_TimerId;
        /// <summary>
        /// Time.time value before which the timer callback must not collapse the group.
        /// </summary>
        float m_fTime;
        //标记是否通过点击开关改变togbtn的状态
        bool m_bClickTogChange = false;

        // Use this for initialization
        void Start()
        {
            // A press on the mask collapses the group, and each toggle change goes through
            // OnClickTogBtn.
            EventDelegate.Add(m_EventMask.onPress, OnPressMask);
            EventDelegate.Add(m_TogBtn.onChange, OnClickTogBtn);
            //隐藏下拉指示符，最新主UI示意图【#MainUI_Tutorial_190812】
            m_GoDownIcon.SetActive(false);
        }

        void AutoShrinkTimerOut()
        {
            //如果有打开，功能开启界面，或有打开引导界面，则不做修改
            var win_FunctionOpen = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinFunctionOpen) as WinFunctionOpen;
            var win_UIGuide = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinUIGuideView) as WinUIGuideView;
            var win_RingSkillOpen = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinRingSkillOpen) as functionOpen.WinRingSkillOpen;
            var alert_ActionUI = UIManager.GetInstance().F_GetAlertByType(EM_AlertType.AlertMainUIBtnList) as SystemTip.AlertMainUIBtnList;
            // The guide window blocks collapsing only while it is active; the other two windows
            // and the alert block it whenever they exist.
            if (win_RingSkillOpen != null
                || (win_UIGuide != null && win_UIGuide.gameObject.activeSelf)
                || win_FunctionOpen != null
                || alert_ActionUI != null)
            {
                return;
            }

            // The shown code sets m_bClickTogChange only in OnClickTogBtn, so nothing collapses
            // here until the toggle has changed at least once.
            if (Scence.Battle.MainUIFightStateMgr.GetInstance().F_IsInFightState()
                || m_fTime > Time.time
                || !m_bClickTogChange) //如果是收起蒙版则不做操作
                return;

            //如果是打开状态，时间超过10秒则，直接收起【#Bug_11031_181019】
            var win_mainui = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MainUIView;
            if (win_mainui != null && win_mainui.gameObject.activeSelf
                && m_PlayTween != null)
            {
                // Play(true) paired with a false toggle value is the collapse step used throughout
                // this class.
                m_PlayTween.Play(true);
                m_TogBtn.value = false;

                //活动任务统一显示
                if (Scence.Battle.ActivityMgr.GetInstance().V_Model.V_IsInWorshipArea)
                {
                    win_mainui.F_ShowWorshipBtn(true);
                }
                else
                {
                    win_mainui.F_ShowWorshipBtn(false);
                }
            }
        }

        /// <summary>
        /// Acts only while a timer is pending: it cancels the timer and collapses the group if the
        /// main UI is open. With no timer pending it does nothing, even when the group is expanded.
        /// </summary>
        public void Reset()
        {
            if (m_TimerId > 0)
            {
                TimerHeap.DelTimer(m_TimerId);
                m_TimerId = 0;

                var win_mainui = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MainUIView;
                if (win_mainui != null && win_mainui.gameObject.activeSelf
                    && m_PlayTween != null)
                {
                    m_PlayTween.Play(true);
                    m_TogBtn.value = false;
                }
            }
        }

        //收缩callback
        void OnPressMask()
        {
            // Collapses directly; the pending timer is not deleted here.
            m_PlayTween.Play(true);
            m_TogBtn.value = false;
        }
        //开关按钮
        void OnClickTogBtn()
        {
            m_bClickTogChange = true;

            if (m_TogBtn.value)
            {
                // Both the deadline and the timer use ten seconds, so the callback collapses the
                // group once ten seconds have passed since expanding.
                m_fTime = Time.time + 10;
                m_TimerId = TimerHeap.AddTimer(10000, 10000, AutoShrinkTimerOut);
            }
            else
            {
                // DelTimer is called only for a real id, but the id is zeroed either way.
                if (m_TimerId > 0)
                {
                    TimerHeap.DelTimer(m_TimerId);
                }
                m_TimerId = 0;
            }

            // The mask is visible only while expanded, so it catches presses only in that state.
            m_EventMask.gameObject.SetActive(m_TogBtn.value);

            var win_mainui = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MainUIView;
            if (win_mainui != null && win_mainui.gameObject.activeSelf)
            {
                win_mainui.F_ShowLeftUp();

                //活动任务统一显示
                if (m_TogBtn.value)
                {
                    win_mainui.F_ShowWorshipBtn(false);
                }
                else
                {
                    if (Scence.Battle.ActivityMgr.GetInstance().V_Model.V_IsInWorshipArea)
                    {
                        win_mainui.F_ShowWorshipBtn(true);
                    }
                    else
                    {
                        win_mainui.F_ShowWorshipBtn(false);
                    }
                }
            }
            // The down icon is hidden in Start and shown here on expand; no shown code hides it
            // again.
            if (m_TogBtn.value)
            {
                m_GoDownIcon.SetActive(true);
            }
        }

        /// <summary>
        /// 强制扩展
        /// </summary>
        /// <param name="Val">true扩展，false收缩</param>
        public void F_Expand(bool val)
        {
            // Does nothing when the group is already in the requested state. Because Play(true)
            // collapses, expanding plays the tween with false.
            if(m_TogBtn.value != val)
            {
                m_PlayTween.Play(!val);
                m_TogBtn.value = val;
            }
        }

        /// <summary>
        /// True while the group is expanded.
        /// </summary>
        public bool F_IsSpread()
        {
            return m_TogBtn.value;
        }
    }
}
