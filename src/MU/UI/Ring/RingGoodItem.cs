/*
 * Fills one item slot from an ItemInfo: F_Refresh wraps it as an equip or pack item, then sets the
 * icon, the owned/needed count text, the bind marker and the enhancement level. A null info clears
 * the slot, and F_ShowInfo opens a display-only tip for real items.
 */
using MU.Common;
using MU.Data.Net;
using MU.Define;
using MU.Property;
using MU.Tool;
using UnityEngine;

namespace MU.UI.Ring
{
	public class RingGoodItem : BaseMonoBehaviour
	{
		[SerializeField] UISprite m_Icon = null;
		[SerializeField] UILabel m_NumText = null;
		[SerializeField] UISprite m_TopIcon = null;
		[SerializeField] UILabel m_Strengthlv = null;
		[SerializeField] UISprite m_BindIcon = null;

		private CItemBase m_GoodItem = null;
		private ItemInfo m_ItemInfo = null;

		void Clear()
		{
			m_Icon.atlas = null;
			m_GoodItem = null;
			m_NumText.text = string.Empty;
			m_BindIcon.gameObject.SetActive(false);
			m_TopIcon.spriteName = string.Empty;
			m_Strengthlv.text = string.Empty;
		}

		void SetIcon(string pIconPath, string pIconName)
		{
			AtlasHelper.GetInstance().F_ChangeImageAtlas(m_Icon, pIconPath, false, pIconName);
		}

		public void F_SetVisible(bool bVisible)
		{
			gameObject.SetActive(bVisible);
		}

		public void F_ShowInfo()
		{
			// Items with a model id of 0 or below have no tip.
			if (m_ItemInfo != null && m_ItemInfo.itemModelId > 0)
			{
				UtilTip.F_ShowTip(m_GoodItem, new object[] { EM_ItemTipType.ItemOnlyShow });
			}
		}

		public void F_Refresh(ItemInfo Info, long iNeedNum)
		{
			m_ItemInfo = Info;
			if (m_ItemInfo == null)
			{
				Clear();
				return;
			}

			if (Info.itemModelId > 0)
			{
				if (UtilItem.GetItemIsEquip(Info.itemModelId))
				{
					m_GoodItem = new CEquipItem(Info);
				}
				else
				{
					m_GoodItem = new CPackItem(Info);
				}
				string iconName = m_GoodItem.V_Cfg.q_item_icon;
				SetIcon(m_GoodItem.F_GetIconPath(), iconName);
			}
			else
			{
				// A model id of 0 or below gets a fixed fallback icon, and m_GoodItem is not
				// rebuilt.
				SetIcon(PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.BagItemIcon, "i10207"), "i10207");
			}

			m_NumText.text = RingStrParser.F_GetRingConditionItemNum(m_ItemInfo.num, iNeedNum);
			m_BindIcon.gameObject.SetActive(m_ItemInfo.isBind == 1 ? true : false);
			m_TopIcon.spriteName = string.Empty;
			// An enhancement level of 0 shows no text.
			m_Strengthlv.text = m_ItemInfo.intensify == 0 ? string.Empty : m_ItemInfo.intensify.ToString();
		}
	}
}
