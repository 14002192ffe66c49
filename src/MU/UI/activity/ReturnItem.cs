using System.Collections.Generic;
using MU.Data.Net;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI.activity
{
	/// <summary>
	/// Reward slot of the returning-player rows: an item slot that also shows the item's
	/// strengthen level (ItemInfo.intensify) as lit stars and a "+N" label; level 0 shows none.
	/// </summary>
	public class ReturnItem : ItemIconBase
	{
		[SerializeField]
		private List<GameObject> m_Stars = new List<GameObject>();
		[SerializeField]
		private UILabel m_StrengthLabel;

		public void UpdateStar(ItemInfo info)
		{
			int lv = info == null ? 0 : info.intensify;
			for (int i = 0; i < m_Stars.Count; i++)
			{
				if (m_Stars[i] != null)
				{
					m_Stars[i].SetActive(i < lv);
				}
			}
			if (m_StrengthLabel != null)
			{
				m_StrengthLabel.text = lv > 0 ? "+" + lv : string.Empty;
			}
		}
	}
}
