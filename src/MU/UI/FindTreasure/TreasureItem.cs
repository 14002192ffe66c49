using MU.Data.Config;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI.FindTreasure
{
	/// <summary>
	/// Item slot of the treasure-hunt score shop: shows the exchange row's item
	/// (q_dfraction_show_id, falling back to q_dfraction_item_id) with its amount, on a back
	/// sprite chosen by the row's shop type.
	/// </summary>
	public class TreasureItem : ItemIconBase
	{
		[SerializeField]
		private UISprite m_IconBack;
		/// <summary>Back sprites by shop type (q_type - 1); a type past the list keeps the prefab's.</summary>
		[SerializeField]
		private string[] m_BackSprites = new string[0];

		public void F_InitTreasureItemFromFraction(CFraction item)
		{
			if (item == null)
			{
				ClearItemData();
				return;
			}
			int modelId = item.q_dfraction_show_id > 0 ? item.q_dfraction_show_id : item.q_dfraction_item_id;
			F_Refresh(modelId);
			F_SetNum(item.q_dfraction_item_amount);
		}

		public void F_ChangeIconBack(int type)
		{
			if (m_IconBack == null)
			{
				return;
			}
			int idx = type - 1;
			if (idx >= 0 && idx < m_BackSprites.Length && !string.IsNullOrEmpty(m_BackSprites[idx]))
			{
				m_IconBack.spriteName = m_BackSprites[idx];
			}
		}
	}
}
