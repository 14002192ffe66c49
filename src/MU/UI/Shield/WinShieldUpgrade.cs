using Core.Panel;
using MU.Data.Config;
using MU.Define;
using MU.Entity;
using MU.Manager;
using MU.Scence.Battle;
using UnityEngine;

namespace MU.UI
{
	/// <summary>
	/// Star-shield stage window (opened from the shield tab): the stage and star now, the shield
	/// maximum, and what the next star / stage asks (the q_shield_advanced row of the current
	/// stage and star: the shield level q_shield_lv, and star exp q_star_exp times the global
	/// upgrade coefficient). The button raises the star while the stage has stars left (the
	/// reply is the star info), else the stage (the reply reaches F_OnUpLvShield).
	/// </summary>
	public class WinShieldUpgrade : BaseWindow
	{
		[SerializeField]
		private UILabel m_StepLabel;
		[SerializeField]
		private UILabel m_StarLabel;
		[SerializeField]
		private UILabel m_MaxShieldLabel;
		[SerializeField]
		private UILabel m_NeedLvLabel;
		[SerializeField]
		private UILabel m_StarExpLabel;
		[SerializeField]
		private UIProgressBar m_StarExpBar;
		[SerializeField]
		private UIButton m_UpBtn;
		[SerializeField]
		private GameObject m_MaxMark;
		/// <summary>Played (restarted) on a stage-up.</summary>
		[SerializeField]
		private GameObject m_UpEff;
		/// <summary>Shows the maximum the stage-up added, e.g. "+120".</summary>
		[SerializeField]
		private UILabel m_UpAddLabel;

		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinShieldUpgrade;
		}

		public override bool F_CheckCanOpen()
		{
			ShowSecondLevelWindowEffect();
			return true;
		}

		protected override void Start()
		{
			base.Start();
			Init(BattleMgr.GetInstance().V_UserModel);
			BindModel(EM_PlayerEvent.ShieldLvChange, OnShieldChange);
			BindModel(EM_PlayerEvent.ShieldStepChange, OnShieldChange);
			BindModel(EM_PlayerEvent.ShieldStarChange, OnShieldChange);
			BindModel(EM_PlayerEvent.ShieldStarExpChange, OnShieldChange);
			if (m_UpBtn != null)
			{
				EventDelegate.Add(m_UpBtn.onClick, F_OnClickUp);
			}
			if (m_UpEff != null)
			{
				m_UpEff.SetActive(false);
			}
			F_Refresh();
		}

		/// <summary>Stage and star both at their maximum.</summary>
		public bool F_IsMax()
		{
			User user = BattleMgr.GetInstance().V_UserModel;
			ShieldConfigDB db = DBMgr.GetInstance().V_ShieldConfigDB;
			return user.V_ShieldStep >= db.F_GetMaxStep() && user.V_ShieldStar >= db.F_GetMaxStar(user.V_ShieldStep);
		}

		/// <summary>Star exp the next star / stage needs (q_star_exp times the upgrade coefficient); -1 without a row.</summary>
		public long F_GetNeedStarExp()
		{
			User user = BattleMgr.GetInstance().V_UserModel;
			CShieldAdvanced cfg = DBMgr.GetInstance().V_ShieldConfigDB.F_GetShieldAdvancedCfg(user.V_ShieldStep, user.V_ShieldStar);
			if (cfg == null)
			{
				return -1;
			}
			CGlobal global = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig((int)EM_QGlobal.q_shield_upgrade_coefficient);
			int coefficient = global != null && global.q_int_value > 0 ? global.q_int_value : 1;
			return cfg.q_star_exp * coefficient;
		}

		/// <summary>Whether the next star / stage can be asked for now (level and star exp reached).</summary>
		public bool F_CanUp()
		{
			if (F_IsMax())
			{
				return false;
			}
			User user = BattleMgr.GetInstance().V_UserModel;
			CShieldAdvanced cfg = DBMgr.GetInstance().V_ShieldConfigDB.F_GetShieldAdvancedCfg(user.V_ShieldStep, user.V_ShieldStar);
			return cfg != null && user.V_ShieldLv >= cfg.q_shield_lv && user.V_ShieldStarExp >= F_GetNeedStarExp();
		}

		public void F_Refresh()
		{
			User user = BattleMgr.GetInstance().V_UserModel;
			CShieldAdvanced cfg = DBMgr.GetInstance().V_ShieldConfigDB.F_GetShieldAdvancedCfg(user.V_ShieldStep, user.V_ShieldStar);
			bool isMax = F_IsMax();
			long need = F_GetNeedStarExp();
			SetText(m_StepLabel, user.V_ShieldStep.ToString());
			SetText(m_StarLabel, user.V_ShieldStar.ToString());
			SetText(m_MaxShieldLabel, user.F_GetProperty(EM_Property.MAXSHIELD).ToString());
			SetText(m_NeedLvLabel, !isMax && cfg != null ? cfg.q_shield_lv.ToString() : string.Empty);
			SetText(m_StarExpLabel, isMax || need < 0 ? user.V_ShieldStarExp.ToString() : string.Format("{0}/{1}", user.V_ShieldStarExp, need));
			if (m_StarExpBar != null)
			{
				m_StarExpBar.value = isMax ? 1f : (need > 0 ? Mathf.Clamp01((float)user.V_ShieldStarExp / need) : 0f);
			}
			if (m_MaxMark != null)
			{
				m_MaxMark.SetActive(isMax);
			}
			if (m_UpBtn != null)
			{
				m_UpBtn.isEnabled = F_CanUp();
			}
		}

		public void F_OnClickUp()
		{
			if (!F_CanUp())
			{
				return;
			}
			User user = BattleMgr.GetInstance().V_UserModel;
			if (user.V_ShieldStar < DBMgr.GetInstance().V_ShieldConfigDB.F_GetMaxStar(user.V_ShieldStep))
			{
				BattleMgr.GetInstance().V_ShieldNetLogic.F_ReqUpStar();
			}
			else
			{
				BattleMgr.GetInstance().V_ShieldNetLogic.F_ReqUpStep();
			}
		}

		/// <summary>A stage-up reply: refreshes and shows what the maximum gained.</summary>
		public void F_OnUpLvShield(int oldlv, int lv, int oldval, int val)
		{
			F_Refresh();
			if (lv <= oldlv)
			{
				return;
			}
			if (m_UpAddLabel != null)
			{
				m_UpAddLabel.text = "+" + (val - oldval);
			}
			if (m_UpEff != null)
			{
				m_UpEff.SetActive(false);
				m_UpEff.SetActive(true);
			}
		}

		private void OnShieldChange(params object[] args)
		{
			F_Refresh();
		}

		private static void SetText(UILabel pLabel, string pText)
		{
			if (pLabel != null)
			{
				pLabel.text = pText;
			}
		}
	}
}
