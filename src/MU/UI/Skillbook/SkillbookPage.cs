/*
 * Parents skill entries under its UIGrid, resetting their local position and scale. Call
 * F_RepositonAll after adding entries to lay them out.
 */
using UnityEngine;
using Core.Panel;
using MU.Manager;
using MU.Define;
using MU.Data.Config;
using MU.Tool;
using MU.Common;
using MU.Skill;
using MU.Scence.Battle;

namespace MU.UI.Skillbook
{
	public class SkillbookPage : BaseMonoBehaviour
	{
		[SerializeField]
		private UIGrid m_Grid;

		public void F_AddChild(Transform trans)
		{
			trans.parent = m_Grid.transform;
			trans.localPosition = Vector3.zero;
			trans.localScale = Vector3.one;
		}

		public void F_RepositonAll()
		{
			m_Grid.Reposition();
		}
	}
}
