using Core.Panel;
using MU.Base.Eudemon;
using MU.Define;
using MU.Scence.Battle;
using MU.Scence.Battle.EntityView;
using UnityEngine;

namespace MU.UI.eudemon
{
	/// <summary>
	/// The eudemon (magic book pet) window (EM_WinType.WinEudemon, prefab eudemon/WinEudemon). It
	/// shows the local player's pet, read from its EudemonView's CUserEudemon: name, step and
	/// star, level, exp and star exp, and the six EM_EudemonProp attributes. Opening asks the
	/// server for the pet info; EudemonNetLogic calls F_RefreshAll when it arrives and
	/// F_OnLvChange on a level-up, and the window follows the pet's level, exp and star exp changes. The
	/// buttons send the level-up request and open the swallow and decompose windows.
	/// </summary>
	public class WinEudemon : BaseWindow
	{
		[SerializeField] UILabel m_NameLabel = null;
		[SerializeField] UILabel m_StepLabel = null;
		[SerializeField] UILabel m_LvLabel = null;
		[SerializeField] UILabel m_ExpLabel = null;
		[SerializeField] UILabel m_StarExpLabel = null;
		/// <summary>
		/// Value labels of the attributes, in the order of PROPS (the prefab carries their names).
		/// </summary>
		[SerializeField] System.Collections.Generic.List<UILabel> m_AttrValList = null;
		[SerializeField] UIButton m_LvUpBtn = null;
		[SerializeField] UIButton m_SwallowBtn = null;
		[SerializeField] UIButton m_DecomposeBtn = null;
		[SerializeField] GameObject m_LvUpEffect = null;

		static readonly EM_EudemonProp[] PROPS = {
			EM_EudemonProp.EUDEMON_ATTACK_MIN, EM_EudemonProp.EUDEMON_ATTACK_MAX, EM_EudemonProp.EUDEMON_ATTACK_SPEED,
			EM_EudemonProp.EUDEMON_ATTACK_SUCCESS, EM_EudemonProp.EUDEMON_HURT_DP, EM_EudemonProp.EUDEMON_IGNORE_DF
		};

		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinEudemon;
		}

		public override bool F_CheckCanOpen()
		{
			return true;
		}

		protected override void Start()
		{
			base.Start();
			if (m_LvUpBtn != null)
				EventDelegate.Add(m_LvUpBtn.onClick, OnClickLvUp);
			if (m_SwallowBtn != null)
				EventDelegate.Add(m_SwallowBtn.onClick, () => UIManager.GetInstance().F_ShowWin(EM_WinType.WinEudemonSwallow, false, null, true, false, false));
			if (m_DecomposeBtn != null)
				EventDelegate.Add(m_DecomposeBtn.onClick, () => UIManager.GetInstance().F_ShowWin(EM_WinType.WinEudemonDecompose, false, null, true, false, false));
			if (m_LvUpEffect != null)
				m_LvUpEffect.SetActive(false);
			CUserEudemon eudemon = F_GetUserEudemon();
			if (eudemon != null)
			{
				Init(eudemon);
				BindModel(EM_EudemonEvent.LvChange, OnEudemonChange);
				BindModel(EM_EudemonEvent.EudemoExpChange, OnEudemonChange);
				BindModel(EM_EudemonEvent.StarExpChange, OnEudemonChange);
			}
			BattleMgr.GetInstance().V_EudemonNetLogic.F_ReqLookEudemonInfo();
			F_RefreshAll();
		}

		void OnEudemonChange(params object[] args)
		{
			F_RefreshAll();
		}

		/// <summary>
		/// The local player's pet, or null while it has no view.
		/// </summary>
		public static CUserEudemon F_GetUserEudemon()
		{
			EudemonView view = BattleMgr.GetInstance().V_AllViewMgr.V_EudemonListView.F_GetEudemonView(BattleMgr.GetInstance().V_UserModel.V_ID) as EudemonView;
			return view != null ? view.F_GetEntityFightModel() as CUserEudemon : null;
		}

		public void F_RefreshAll()
		{
			CUserEudemon eudemon = F_GetUserEudemon();
			if (eudemon == null)
				return;
			if (m_NameLabel != null && eudemon.V_QualityCfg != null)
				m_NameLabel.text = eudemon.V_QualityCfg.q_name;
			// A step's star is kept in the step infos (-1 while the step is locked).
			int star = eudemon.F_GetStepLv(eudemon.V_StepLv);
			if (m_StepLabel != null)
				m_StepLabel.text = eudemon.V_StepLv + "-" + (star < 0 ? 0 : star);
			if (m_LvLabel != null)
				m_LvLabel.text = "Lv." + eudemon.V_Lv;
			if (m_ExpLabel != null)
				m_ExpLabel.text = eudemon.V_Exp.ToString();
			if (m_StarExpLabel != null)
			{
				MU.Data.Config.CMagicbookQuality cfg = star < 0 ? null : MU.Manager.DBMgr.GetInstance().V_EudemonCofigDB.F_GetEudemonQualityInfo(eudemon.V_StepLv, star);
				int need = cfg != null ? cfg.q_exp : 0;
				m_StarExpLabel.text = need > 0 ? eudemon.V_StarExp + "/" + need : eudemon.V_StarExp.ToString();
			}
			if (m_AttrValList != null)
			{
				for (int i = 0; i < PROPS.Length && i < m_AttrValList.Count; i++)
				{
					CEudemonAttr attr = eudemon.F_GetPropVals(PROPS[i]);
					if (m_AttrValList[i] != null)
						m_AttrValList[i].text = attr != null ? attr.V_Val.ToString() : "0";
				}
			}
		}

		public void F_OnLvChange()
		{
			F_RefreshAll();
			if (m_LvUpEffect != null)
			{
				m_LvUpEffect.SetActive(false);
				m_LvUpEffect.SetActive(true);
			}
		}

		void OnClickLvUp()
		{
			BattleMgr.GetInstance().V_EudemonNetLogic.F_ReqLvUpEudemon();
		}
	}
}
