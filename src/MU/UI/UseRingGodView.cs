/*
 * Shows a skill button for the Rt_TianShenSu ring and overlays its cooldown, which it reads from
 * the shared CoolDownMgr. Start binds the view to the ring model and to the global
 * SkillStartCoolDown event. That event loads the skill's cooldown into the fields. Update then
 * calls ShowCDNum every frame, which re-reads the cooldown and redraws it, until 0.1 s or less
 * remains and HideCDNum clears the overlay.
 */
using UnityEngine;

namespace MU.UI
{
	public class UseRingGodView : Core.MVC.View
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

		/// <summary>
		/// 上一次显示cd 的 进度条
		/// </summary>
		private float m_OldCDPercent = 1.0f;

		/// <summary>
		/// 技能基础数据
		/// </summary>
		private Data.Config.CSkillModel m_SkillInfo;

		#region public
		// Use this for initialization
		void Start ()
		{
			// Init must attach the ring model before BindModel can subscribe to its messages.
			this.Init (MU.Ring.RingMgr.GetInstance ().v_model);

			this.BindModel (MU.Define.EM_RingModelMsg.RingGet, OnRingInfoChange);
			Manager.EventMgr.GetInstance ().AddEventHandler (MU.Define.EM_EventType.SkillStartCoolDown.ToString(), OnUseSkill);

			// Runs the handler once so the button's visibility matches ring ownership at start,
			// before any RingGet message arrives.
			OnRingInfoChange (null);

			// Loads level 1 of this skill config id. OnUseSkill, ShowCDNum and the click handler
			// all read m_SkillInfo, so they rely on Start having run.
			m_SkillInfo = Manager.DBMgr.GetInstance ().V_SkillConfigDB.F_GetSkillInfo (41001, 1);
		}
		
		// Update is called once per frame
		void Update ()
		{
			// A cooldown of one second or less never shows the overlay. While m_MaxCD is 0, before
			// any cooldown has been read, this hides the overlay every frame.
			if (m_MaxCD > 1f) {
				if (m_CurLeftCD > 0.1f) {
					ShowCDNum ();
				} else {
					HideCDNum ();
				}
			} else {
				HideCDNum ();
			}
		}

		protected override void OnDestroy ()
		{
			base.OnDestroy();
			// Pairs with the AddEventHandler call in Start, so the global event manager stops
			// calling this view once it is destroyed.
			Manager.EventMgr.GetInstance().RemoveEventHandler(MU.Define.EM_EventType.SkillStartCoolDown.ToString(),OnUseSkill);
		}


		#endregion

		#region msg
		private void OnUseSkill(params object[] pArgs)
		{
			F_CheckNeedCoolDown();
		}

		private void OnRingInfoChange(params object[] pArgs)
		{
			MU.Base.Ring.RingData tData = MU.Ring.RingMgr.GetInstance().v_model.F_GetRingData(MU.Define.EM_RingType.Rt_TianShenSu);
			// The button is shown only when the ring data exists and is marked as obtained.
			if (tData != null && tData.v_bGet)
			{
				m_BtnGo.SetActive(true);
				return ;
			}
			m_BtnGo.SetActive(false);
		}

		#endregion

		#region button
		public void F_OnClickBtnUseGod()
		{

			if(CoolDown.CoolDownMgr.GetInstance().F_IsUseSkillInCD(m_SkillInfo) == false && m_StartCD == false)
			{
				if(Scence.Plot.PlotManager.GetInstance().V_InPlot)
				{
					// During a plot the skill also goes to the plot skill manager, with the plot
					// view passed as both view arguments. The SkillMgr call below runs in either
					// case.
					Scence.Plot.PlotSkillMgr.GetInstance().F_UserUseSkill(m_SkillInfo,Scence.Plot.PlotObjMgr.GetInstance().V_PlotView,Scence.Plot.PlotObjMgr.GetInstance().V_PlotView,false);
				}
				Skill.SkillMgr.GetInstance().F_UserUseSkill(m_SkillInfo,true);
			}
		}
		#endregion
		#region private

		/// <summary>
		/// 显示cd 时间
		/// </summary>
		private void ShowCDNum()
		{
			if (Mathf.Ceil (m_CurLeftCD) <= Mathf.Ceil (m_MaxCD)) {
				F_CheckNeedCoolDown();
				// Redraws only when the fraction is below the last one drawn, so the fill only
				// shrinks; HideCDNum resets that mark to 1. For example, 7.3 s left of 10 gives a
				// fill of 0.73 and the label 8.
				if(m_OldCDPercent > 0f && m_CurCDPercent < m_OldCDPercent)
				{
					m_OldCDPercent = m_CurCDPercent;
					m_CoolDownMark.fillAmount = m_CurCDPercent;
					m_CoolDownMark.enabled = true;
					m_CoolDownTimeLab.enabled = true;
					
					m_CoolDownTimeLab.text = Mathf.CeilToInt (m_CurLeftCD).ToString ();
				}

			}
		}



		/// <summary>
		/// 关闭cd 时间
		/// </summary>
		private void HideCDNum()
		{
			m_StartCD = false;
			m_CurLeftCD = 0;
			m_CurCDPercent = 0;
			m_OldCDPercent = 1.0f;
			m_CoolDownMark.enabled = false;
			m_CoolDownTimeLab.enabled = false;
		}

		private void F_CheckNeedCoolDown()
		{
			//查看info
			MU.Base.CoolDown.CBaseCDInfo tCdInfo = CoolDown.CoolDownMgr.GetInstance ().F_GetSkillCDInfo (m_SkillInfo.q_skillID);
			if(tCdInfo != null)
			{
				m_MaxCD = tCdInfo.V_NeedCoolDownTime;
				m_CurLeftCD = tCdInfo.F_GetLastCDTime();
				// Fraction of the cooldown still remaining, used directly as the sprite fill.
				m_CurCDPercent = m_CurLeftCD/m_MaxCD;
			}else
			{
				// With no cooldown record, m_MaxCD of 0 makes the next Update hide the overlay.
				m_MaxCD = 0;
				m_CurLeftCD = 0;
				m_CurCDPercent = 1;
			}
		}
		#endregion
	}
}
