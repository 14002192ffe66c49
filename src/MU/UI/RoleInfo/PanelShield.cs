using UnityEngine;
using Core.Panel;
using MU.Data.Config;
using MU.Define;
using MU.Entity;
using MU.Manager;
using MU.Scence.Battle;

namespace MU.UI.RoleInfo
{
	/// <summary>
	/// Star-shield tab of the role window: the shield's level, its exp towards the next level
	/// (the level row's q_exp), the shield maximum, its stage and star. The level-up button asks
	/// the server to upgrade while the exp is enough and the level below the maximum; the other
	/// buttons open the shield's stage, skill and dust windows. A level-up reply reaches it
	/// through the role window (F_OnUpLvShield), which shows the gained maximum.
	/// </summary>
	public class PanelShield : BaseTabPanel
	{
		[SerializeField]
		private UILabel m_LvLabel;
		[SerializeField]
		private UILabel m_ExpLabel;
		[SerializeField]
		private UIProgressBar m_ExpBar;
		[SerializeField]
		private UILabel m_MaxShieldLabel;
		[SerializeField]
		private UILabel m_StepLabel;
		[SerializeField]
		private UILabel m_StarLabel;
		[SerializeField]
		private GameObject m_MaxLvMark;

		[SerializeField]
		private UIButton m_UpLvBtn;
		[SerializeField]
		private UIButton m_UpStepBtn;
		[SerializeField]
		private UIButton m_SkillBtn;
		[SerializeField]
		private UIButton m_DustBtn;

		/// <summary>Played (restarted) on a level-up.</summary>
		[SerializeField]
		private GameObject m_UpLvEff;
		/// <summary>Shows the maximum the level-up added, e.g. "+120".</summary>
		[SerializeField]
		private UILabel m_UpLvAddLabel;

		protected override void Start()
		{
			base.Start();
			User user = BattleMgr.GetInstance().V_UserModel;
			Init(user);
			BindModel(EM_PlayerEvent.ShieldLvChange, OnShieldChange);
			BindModel(EM_PlayerEvent.ShieldExpChange, OnShieldChange);
			BindModel(EM_PlayerEvent.ShieldStepChange, OnShieldChange);
			BindModel(EM_PlayerEvent.ShieldStarChange, OnShieldChange);
			BindModel(EM_PlayerEvent.ShieldStarExpChange, OnShieldChange);

			AddClick(m_UpLvBtn, OnClickUpLv);
			AddClick(m_UpStepBtn, () => UIManager.GetInstance().F_ShowWin(EM_WinType.WinShieldUpgrade, false, null, true, false, false));
			AddClick(m_SkillBtn, () => UIManager.GetInstance().F_ShowWin(EM_WinType.WinShieldSkill, false, null, true, false, false));
			AddClick(m_DustBtn, () => UIManager.GetInstance().F_ShowWin(EM_WinType.WinShieldDustDecompose, false, null, true, false, false));

			WinRoleInfo win = GetComponentInParent<WinRoleInfo>();
			if (win == null)
			{
				win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinRole) as WinRoleInfo;
			}
			if (win != null)
			{
				win.F_SetShieldPanel(this);
			}
			if (m_UpLvEff != null)
			{
				m_UpLvEff.SetActive(false);
			}
			F_Refresh();
		}

		private static void AddClick(UIButton btn, EventDelegate.Callback cb)
		{
			if (btn != null)
			{
				EventDelegate.Add(btn.onClick, cb);
			}
		}

		/// <summary>Whether the level can go up now: below the max level and the exp reaches the level row's q_exp.</summary>
		public bool F_CanUpLv()
		{
			User user = BattleMgr.GetInstance().V_UserModel;
			int lv = user.V_ShieldLv;
			if (lv >= DBMgr.GetInstance().V_ShieldConfigDB.F_GetMaxLv())
			{
				return false;
			}
			CShield cfg = DBMgr.GetInstance().V_ShieldConfigDB.F_GetShieldCfg(lv);
			return cfg != null && user.V_ShieldExp >= cfg.q_exp;
		}

		public void F_Refresh()
		{
			User user = BattleMgr.GetInstance().V_UserModel;
			int lv = user.V_ShieldLv;
			bool isMax = lv >= DBMgr.GetInstance().V_ShieldConfigDB.F_GetMaxLv();
			CShield cfg = DBMgr.GetInstance().V_ShieldConfigDB.F_GetShieldCfg(lv);
			long need = cfg != null ? cfg.q_exp : 0;
			SetText(m_LvLabel, lv.ToString());
			SetText(m_ExpLabel, isMax ? user.V_ShieldExp.ToString() : string.Format("{0}/{1}", user.V_ShieldExp, need));
			if (m_ExpBar != null)
			{
				m_ExpBar.value = isMax ? 1f : (need > 0 ? Mathf.Clamp01((float)user.V_ShieldExp / need) : 0f);
			}
			SetText(m_MaxShieldLabel, user.F_GetProperty(EM_Property.MAXSD).ToString());
			SetText(m_StepLabel, user.V_ShieldStep.ToString());
			SetText(m_StarLabel, user.V_ShieldStar.ToString());
			if (m_MaxLvMark != null)
			{
				m_MaxLvMark.SetActive(isMax);
			}
			if (m_UpLvBtn != null)
			{
				m_UpLvBtn.isEnabled = F_CanUpLv();
			}
		}

		/// <summary>A level-up reply: refreshes and shows what the maximum gained.</summary>
		public void F_OnUpLvShield(int oldlv, int lv, int oldval, int val)
		{
			F_Refresh();
			if (lv <= oldlv)
			{
				return;
			}
			if (m_UpLvAddLabel != null)
			{
				m_UpLvAddLabel.text = "+" + (val - oldval);
			}
			if (m_UpLvEff != null)
			{
				m_UpLvEff.SetActive(false);
				m_UpLvEff.SetActive(true);
			}
		}

		private static void SetText(UILabel label, string text)
		{
			if (label != null)
			{
				label.text = text;
			}
		}

		private void OnShieldChange(params object[] args)
		{
			F_Refresh();
		}

		private void OnClickUpLv()
		{
			if (F_CanUpLv())
			{
				BattleMgr.GetInstance().V_ShieldNetLogic.F_ReqShieldUpgrade();
			}
		}
	}
}
