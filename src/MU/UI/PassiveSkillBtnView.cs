/*
 * Shows a cooldown countdown on the passive skill button. F_StartCoolDown sets the counters and
 * starts a TimerHeap timer that calls OnTimer. Each call takes one off the count, redraws the fill
 * sprite and label, and hides the container at zero. Fight state changes from the user model
 * toggle the container only while a count is running.
 */
using UnityEngine;
using MU.Scence.Battle;
using Core.MVC;
using MU.Define;
using Core.Timer;

namespace MU.UI
{
	public class PassiveSkillBtnView : Core.MVC.View
	{

		#region Variables
        [SerializeField]
        private GameObject m_obj_Container;
		[SerializeField]
		private UILabel m_CoolDownTimeLab;
		[SerializeField]
		private UISprite m_CoolDownMark;

		/// <summary>
		/// Whole seconds left; zero means no cooldown is showing.
		/// </summary>
		private int m_CountDown;
		/// <summary>
		/// TimerHeap handle, with zero meaning no live timer.
		/// </summary>
		private uint m_Timer;
		/// <summary>
		/// Starting seconds, used as the fill denominator.
		/// </summary>
		private int m_total;
		#endregion

        private void Start()
		{
            Init(MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel);
			BindModel(EM_PlayerEvent.FightStateChange, OnFightStateChange);
		}
		
		protected override void OnDestroy()
		{
			UnBindModel(EM_PlayerEvent.FightStateChange, OnFightStateChange);
			if (m_Timer != 0)
			{
				TimerHeap.DelTimer(m_Timer);
				m_Timer = 0;
			}
		}

        private void OnFightStateChange(params object[] args)
        {
            F_ShowPassiveSkillBtn(BattleMgr.GetInstance().V_UserModel.V_IsInFight);
        }

        public void F_StartCoolDown(int pTime)
		{
			// Integer division drops the remainder, so 4500 gives 4 and 4 seconds of counting.
			m_total = pTime / 1000;
			m_CountDown = pTime / 1000;
			// Deletes any running timer before starting a new one, so a restart does not leave two
			// timers taking seconds off the same count.
			if (m_Timer != 0)
			{
				TimerHeap.DelTimer(m_Timer);
			}
			m_Timer = TimerHeap.AddTimer(0,1000,OnTimer);
            m_obj_Container.gameObject.SetActive(true);
		}

        private void F_ShowPassiveSkillBtn(bool pShow)
        {
            // With no countdown running, fight state changes leave the container as it is.
            if (m_CountDown > 0)
            {
                m_obj_Container.gameObject.SetActive(pShow);
            }
        }

		private void HideCDNum()
		{
			m_CountDown = 0;
            m_obj_Container.gameObject.SetActive(false);
		}

		private void OnTimer()
		{
			m_CountDown --;
			// With m_total 5, the first tick leaves 4 and a fill of 0.8.
			m_CoolDownMark.fillAmount= m_CountDown / (float)m_total;
            m_CoolDownTimeLab.text = m_CountDown.ToString();

			// Clears the handle after deleting the timer, so OnDestroy does not delete it again.
			if(m_CountDown <= 0)
			{
				TimerHeap.DelTimer(m_Timer);
				m_Timer = 0;
				HideCDNum();
			}
		}
	}
	
}
