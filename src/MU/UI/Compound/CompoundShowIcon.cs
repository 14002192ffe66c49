using MU.Common;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI.Compound
{
	/// <summary>
	/// The result item of the chosen compound recipe: the item icon with its name in the item's
	/// quality colour. A click shows the item's tip (ItemIconBase).
	/// </summary>
	public class CompoundShowIcon : ItemIconBase
	{
		[SerializeField]
		private UILabel m_ShowNameLabel;

		public override void F_Refresh(int pModelId)
		{
			base.F_Refresh(pModelId);
			if (m_ShowNameLabel != null)
			{
				m_ShowNameLabel.text = m_Cfg != null
					? string.Format(Util.GetColorStr(m_Cfg.q_quality_lv), m_Cfg.q_name)
					: string.Empty;
			}
		}
	}
}
