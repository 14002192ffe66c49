using MU.Define;
using MU.Skill;
using UnityEngine;

namespace MU.UI
{
	/// <summary>
	/// The skill buttons of the main UI: the normal attack (the default skill) and the four skill
	/// slots of the shortcut bar (grids 2..5). Each is a skill button (GodBtnView) that uses its
	/// skill on a press; the bar follows the skills learned and the shortcuts the skill book sets.
	/// </summary>
	public class MainUISkillBar : Core.MVC.View
	{
		[SerializeField]
		private GodBtnView m_NormalSkill;
		[SerializeField]
		private GodBtnView m_Skill1;
		[SerializeField]
		private GodBtnView m_Skill2;
		[SerializeField]
		private GodBtnView m_Skill3;
		[SerializeField]
		private GodBtnView m_Skill4;

		private void Start()
		{
			Init(SkillMgr.GetInstance().V_SkillModel);
			BindModel(EM_SkillEvent.HasSkillChange, OnSkillChange);
			BindModel(EM_SkillEvent.CutSkillChange, OnSkillChange);
			F_Refresh();
		}

		protected override void OnDestroy()
		{
			UnBindModel(EM_SkillEvent.HasSkillChange, OnSkillChange);
			UnBindModel(EM_SkillEvent.CutSkillChange, OnSkillChange);
		}

		private void OnSkillChange(params object[] pArgs)
		{
			F_Refresh();
		}

		/// <summary>
		/// Puts the default skill and the shortcut bar's skills on the buttons.
		/// </summary>
		public void F_Refresh()
		{
			SkillModel model = SkillMgr.GetInstance().V_SkillModel;
			m_NormalSkill.F_Refresh(model.V_DefaultSkill, EM_SkillBtnType.NormalSkill);
			GodBtnView[] slots = new GodBtnView[] { m_Skill1, m_Skill2, m_Skill3, m_Skill4 };
			for (int i = 0; i < slots.Length; i++)
			{
				slots[i].F_Refresh(model.F_GetShortCutSkill(SkillModel.V_FIRST_SKILL_GRID + i), EM_SkillBtnType.SkillOne + i);
			}
		}
	}
}
