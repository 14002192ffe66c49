using MU.Entity;
using MU.Scence.Plot;
using UnityEngine;

namespace MU.UI
{
	/// <summary>
	/// The fight parts of the main UI: the skill buttons and the head of the user's target
	/// monster (its name, level and HP).
	/// </summary>
	public partial class MainUIView
	{
		[SerializeField]
		private MainUISkillBar m_SkillBar;
		[SerializeField]
		private PlotMonsterHeadUI m_MonsterHead;

		public MainUISkillBar V_SkillBar
		{
			get { return m_SkillBar; }
		}

		/// <summary>
		/// Shows the target monster's head (null hides it).
		/// </summary>
		public void F_InitMonsterHead(Monster pMonster)
		{
			m_MonsterHead.gameObject.SetActive(pMonster != null);
			if (pMonster != null)
			{
				m_MonsterHead.F_Init(pMonster);
			}
		}
	}
}
