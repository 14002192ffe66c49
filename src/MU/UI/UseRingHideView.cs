/*
 * Shows the button for the Rt_YinShen ring and runs its cooldown overlay from a local timer, not
 * from the shared cooldown manager. A HideRingCDChange model message supplies the cooldown length
 * and starts the timer. Update then adds each frame's time, redrawing the fill and countdown until
 * the length is reached and the overlay is cleared. A click sends a use request through the ring
 * network only while no cooldown is running.
 */
using UnityEngine;

namespace MU.UI
{
	public class UseRingHideView : Core.MVC.View
	{
		/// <summary>
		/// 冷却CD 时间数字
		/// </summary>
		[SerializeField]
		private UILabel m_CoolDownTimeLab;
		
		/// <summary>
		/// cd 类型表示
		/// </summary>
		[SerializeField]
		private UISprite m_CoolDownMark;

		/// <summary>
		/// 技能按钮等等
		/// </summary>
		[SerializeField]
		private GameObject m_BtnGo;

		/// <summary>
		/// 是否正在cd
		/// </summary>
		private bool m_StartCD = false;

		/// <summary>
		/// 当前剩余cd时间
		/// </summary>
		private float m_CurLeftCD;
		
		/// <summary>
		/// 最大cd时间
		/// </summary>
		private float m_MaxCD;
		
		/// <summary>
		/// 当前cd时间百分比
		/// </summary>
		private float m_CurCDPercent;

		#region public
		// Use this for initialization
		void Start ()
		{
			this.Init (MU.Ring.RingMgr.GetInstance ().v_model);

			this.BindModel (MU.Define.EM_RingModelMsg.RingGet, OnRingInfoChange);
			this.BindModel (MU.Define.EM_RingModelMsg.HideRingCDChange, OnRingCDChange);

			OnRingInfoChange (null);
		}
		
		// Update is called once per frame
		void Update ()
		{
			if (m_StartCD) {
				// Despite its name, m_CurLeftCD counts elapsed seconds upward from 0 here.
				m_CurLeftCD += Time.deltaTime;
				if (m_CurLeftCD >= m_MaxCD) {
					HideCDNum ();
				} else {
					ShowCDNum ();
				}
			}
		}
		#endregion

		#region msg
		private void OnRingInfoChange(params object[] pArgs)
		{
			MU.Base.Ring.RingData tData = MU.Ring.RingMgr.GetInstance().v_model.F_GetRingData(MU.Define.EM_RingType.Rt_YinShen);
			if (tData != null && tData.v_bGet)
			{	
				m_BtnGo.SetActive(true);
				return ;
			}
			m_BtnGo.SetActive(false);
		}

		private void OnRingCDChange(params object[] pArgs)
		{
			m_StartCD = true;
			m_CurLeftCD = 0;
			// The first argument must be a boxed float, because unboxing any other boxed type to
			// float throws.
			m_MaxCD = (float)pArgs[0];
		}
		#endregion
		#region button
		public void F_OnClickBtnUseHide()
		{
			if(m_StartCD == false)
			{
				// m_StartCD becomes true only when the server-driven HideRingCDChange message
				// arrives, so repeated clicks before that message can each send a request.
				MU.Ring.RingMgr.GetInstance().v_net.F_ReqUseHideRing();
			}
		}
		#endregion
		#region private		
		/// <summary>
		/// 显示cd 时间
		/// </summary>
		private void ShowCDNum()
		{
			// Stops redrawing once the rounded-up elapsed time passes the whole-second length.
			// With a 5.5 s length, 4.2 s elapsed draws the label 2; after 5 s the last frame stays
			// until 5.5 s hides it.
			if (Mathf.Ceil (m_CurLeftCD) <= Mathf.Floor (m_MaxCD)) {
				// Remaining fraction, computed from the elapsed time: 4.2 s of 5.5 gives a fill of
				// about 0.24.
				m_CurCDPercent = (m_MaxCD-m_CurLeftCD)/m_MaxCD;
				m_CoolDownMark.fillAmount = m_CurCDPercent;
				m_CoolDownMark.enabled = true;
				m_CoolDownTimeLab.enabled = true;
				
				m_CoolDownTimeLab.text = Mathf.CeilToInt (m_MaxCD - m_CurLeftCD).ToString ();

			}
		}

		/// <summary>
		/// 关闭cd 时间
		/// </summary>
		private void HideCDNum()
		{
			// Clearing m_StartCD stops Update's timer and unlocks the click until the next CD
			// message.
			m_StartCD = false;
			m_CurLeftCD = 0;
			m_CurCDPercent = 0;
			m_CoolDownMark.enabled = false;
			m_CoolDownTimeLab.enabled = false;
		}
		#endregion
	}
}
