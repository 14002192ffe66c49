using UnityEngine;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Entity;
using MU.Property;

namespace MU.UI.Tip
{
	/// <summary>
	/// The item-tip window (EM_WinType.WinEquipItemTip, prefab Tip/WinItemTips). It stacks the
	/// tip's three parts — head (name, icon, quality, time left), body (attributes, gems, suit,
	/// description) and tail (job, part, price, action buttons) — for an item and a tip type, the
	/// body and tail moved down by what the parts above them grew, and the background with them.
	/// Arguments after the tip type are the type's extras: a shop entry (ShopItemInfo,
	/// GoodsItemInfo or a national-day shop entry) for the tail, and for FromBagEquip whether to
	/// mark an unfit job in red and the owner's job, level and entity for the body.
	/// </summary>
	public class WinTipItem : BaseWindow, IItemTipWin
	{
		[SerializeField]
		private TipHead m_Head;
		[SerializeField]
		private TipBody m_Body;
		[SerializeField]
		private TipTail m_Tail;
		/// <summary>Background whose height grows with the parts.</summary>
		[SerializeField]
		private UIWidget m_Bg;

		private CItemBase m_Item;
		private EM_ItemTipType m_TipType = EM_ItemTipType.None;
		private bool m_Inited;
		private float m_BodyBaseY;
		private float m_TailBaseY;
		private int m_BgBaseHeight;

		public CItemBase V_Item
		{
			get { return m_Item; }
		}

		public EM_ItemTipType V_TipType
		{
			get { return m_TipType; }
		}

		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinEquipItemTip;
		}

		public override bool F_CheckCanOpen()
		{
			return true;
		}

		private void InitLayout()
		{
			if (m_Inited)
			{
				return;
			}
			m_Inited = true;
			m_BodyBaseY = m_Body != null ? m_Body.transform.localPosition.y : 0f;
			m_TailBaseY = m_Tail != null ? m_Tail.transform.localPosition.y : 0f;
			m_BgBaseHeight = m_Bg != null ? m_Bg.height : 0;
		}

		public void SetItem(CItemBase pItem, params object[] pArgs)
		{
			if (pItem == null)
			{
				return;
			}
			InitLayout();
			m_Item = pItem;
			object[] args = pArgs ?? new object[0];
			m_TipType = args.Length > 0 && args[0] is EM_ItemTipType
				? (EM_ItemTipType)args[0]
				: (pItem.V_IsEquip ? EM_ItemTipType.EquipShow : EM_ItemTipType.ItemOnlyShow);

			ShopItemInfo shopInfo = null;
			GoodsItemInfo goodsInfo = null;
			MU.UI.activity.NationalShopItemConfig haiShopInfo = null;
			bool redJob = true;
			for (int i = 1; i < args.Length; i++)
			{
				if (args[i] is ShopItemInfo)
				{
					shopInfo = (ShopItemInfo)args[i];
				}
				else if (args[i] is GoodsItemInfo)
				{
					goodsInfo = (GoodsItemInfo)args[i];
				}
				else if (args[i] is MU.UI.activity.NationalShopItemConfig)
				{
					haiShopInfo = (MU.UI.activity.NationalShopItemConfig)args[i];
				}
			}
			if (m_TipType == EM_ItemTipType.FromBagEquip)
			{
				// FromBagEquip, compare, redJob[, job, level, owner]
				if (args.Length > 2 && args[2] is bool)
				{
					redJob = (bool)args[2];
				}
				if (m_Body != null)
				{
					m_Body.V_Job = args.Length > 3 && args[3] is int ? (int)args[3] : -1;
					m_Body.V_Level = args.Length > 4 && args[4] is int ? (int)args[4] : -1;
					m_Body.V_Player = args.Length > 5 ? args[5] as Player : null;
				}
			}
			else if (m_Body != null)
			{
				m_Body.V_Job = -1;
				m_Body.V_Level = -1;
				m_Body.V_Player = null;
			}

			if (m_Head != null)
			{
				m_Head.F_Refresh(pItem, m_TipType);
			}
			if (m_Body != null)
			{
				m_Body.F_Refresh(pItem, m_TipType);
			}
			if (m_Tail != null)
			{
				m_Tail.F_Refresh(pItem, redJob, m_TipType, shopInfo, goodsInfo, haiShopInfo);
			}
			Layout();
		}

		/// <summary>Moves the body below the head's growth and the tail below both, and grows the background.</summary>
		private void Layout()
		{
			float headGrow = m_Head != null ? Mathf.Max(0f, m_Head.F_GetDeltaY()) : 0f;
			float bodyGrow = m_Body != null ? m_Body.F_GetOffset() : 0f;
			float tailGrow = m_Tail != null ? m_Tail.F_GetOffY() : 0f;
			if (m_Body != null)
			{
				Vector3 pos = m_Body.transform.localPosition;
				m_Body.transform.localPosition = new Vector3(pos.x, m_BodyBaseY - headGrow, pos.z);
			}
			if (m_Tail != null)
			{
				Vector3 pos = m_Tail.transform.localPosition;
				m_Tail.transform.localPosition = new Vector3(pos.x, m_TailBaseY - headGrow - bodyGrow, pos.z);
			}
			if (m_Bg != null)
			{
				m_Bg.height = m_BgBaseHeight + Mathf.RoundToInt(headGrow + bodyGrow + tailGrow);
			}
		}

		public void OnClickClose()
		{
			OnClickCloseBtn();
		}
	}
}
