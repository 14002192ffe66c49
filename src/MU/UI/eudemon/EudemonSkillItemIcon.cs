using UnityEngine;
using Core.Panel;
using MU.Base.Eudemon;
using MU.Entity;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.Battle.EntityView;
using MU.Tool;
using MU.UI.Tip;

namespace MU.UI.eudemon
{
	/// <summary>
	/// Icon of one eudemon skill (by skill model id, level-1 config) in the eudemon preview. The
	/// new mark shows while the player's eudemon does not own the skill yet; a click opens the
	/// eudemon skill tip of that skill.
	/// </summary>
	public class EudemonSkillItemIcon : BaseMonoBehaviour
	{
		[SerializeField]
		private UISprite m_Icon;
		[SerializeField]
		private UILabel m_NameLabel;
		[SerializeField]
		private GameObject m_NewMark;

		private int m_ModelID;
		private CMagicbookSkill m_Cfg;

		public int V_ModelID
		{
			get { return m_ModelID; }
		}

		public void F_SetModel(int modelId)
		{
			m_ModelID = modelId;
			m_Cfg = DBMgr.GetInstance().V_EudemonCofigDB.F_GetEudemonSkillInfo(modelId, 1);
			if (m_Cfg == null)
			{
				return;
			}
			if (m_NameLabel != null)
			{
				m_NameLabel.text = m_Cfg.skillname;
			}
			if (m_Icon != null && !string.IsNullOrEmpty(m_Cfg.icon_id))
			{
				string iconPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.SkillIcon, m_Cfg.icon_id);
				AtlasHelper.GetInstance().F_ChangeImageAtlas(m_Icon, iconPath, false, m_Cfg.icon_id, null);
			}
		}

		/// <summary>Whether the local player's eudemon already has this skill.</summary>
		public bool F_IsOwned()
		{
			User user = BattleMgr.GetInstance().V_UserModel;
			if (user == null)
			{
				return false;
			}
			EudemonView view = BattleMgr.GetInstance().V_AllViewMgr.V_EudemonListView.F_GetEudemonView(user.V_ID) as EudemonView;
			if (view == null)
			{
				return false;
			}
			CUserEudemon eudemon = view.F_GetUserEudemonInfo();
			return eudemon != null && eudemon.V_Skills.ContainsKey(m_ModelID);
		}

		public void F_RefreshNewMark()
		{
			if (m_NewMark != null)
			{
				m_NewMark.SetActive(m_ModelID > 0 && !F_IsOwned());
			}
		}

		void OnClick()
		{
			if (m_ModelID <= 0)
			{
				return;
			}
			int modelId = m_ModelID;
			UIManager.GetInstance().F_ShowWin(EM_WinType.EudemonSkillTips, false, view =>
			{
				EudemonSkillTips tips = view as EudemonSkillTips;
				if (tips != null)
				{
					tips.F_Refresh(modelId);
				}
			}, true, false, false);
		}
	}
}
