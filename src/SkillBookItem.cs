/*
 * Icon for one success-rate book: F_InitItem stores the book and its owning RingSkillBook, then
 * fills the base icon, the count and the bonus text, and a click hands this item to the owner's
 * F_Sel.
 */
using System;
using MU.Base.Ring;
using MU.Define;
using MU.Tool;
using MU.UI.Base;
using MU.UI.Ring;
using UnityEngine;

public class SkillBookItem : ItemIconBase
{
	[SerializeField]
	private UILabel m_IconName;

	private UpRateBook m_ItemInfo;

	private RingSkillBook m_RingSkillBook;

	private bool m_bVisible = false;

	public bool V_bVisible
	{
		get
		{
			return this.m_bVisible;
		}
		set
		{
			this.m_bVisible = value;
			// Hides or shows the whole GameObject, not just its widgets.
			base.gameObject.SetActive(this.m_bVisible);
		}
	}
	public MU.Base.Ring.UpRateBook V_UpRateItem
	{
		get
		{
			return this.m_ItemInfo;
		}
	}

	public void F_SetScrollView(UIScrollView sView)
	{
		UIDragScrollView orAddComponent = base.gameObject.GetComponent<UIDragScrollView>();
		orAddComponent.scrollView = sView;
	}

	public void F_InitItem(UpRateBook Item, RingSkillBook rs)
	{
		this.m_ItemInfo = Item;
		this.m_RingSkillBook = rs;
		base.F_Refresh(Item.m_RateItem);
		this.F_UpdateNum();
		// Integer division, so an m_Rate of 1550 shows as 15 in place of [#s1].
		int ratePercent = this.m_ItemInfo.m_Rate / 100;
		this.m_IconName.text = MU.UI.Ring.RingText.v_ChengGongLvJia.Replace("[#s1]", "" + ratePercent);
	}

	public void F_UpdateNum()
	{
		// When the count is short, only the owned number is tinted red.
		if (this.m_ItemInfo.V_NumEnough)
		{
			this.m_NumLabel.text = string.Format("{0}/{1}", this.m_ItemInfo.V_RateItem.num, this.m_ItemInfo.m_NeedNum);
		}
		else
		{
			this.m_NumLabel.text = string.Format("[ff0000]{0}[-][ffffff]/{1}[-]", this.m_ItemInfo.V_RateItem.num, this.m_ItemInfo.m_NeedNum);
		}
	}

	protected override void OnClick()
	{
		this.m_RingSkillBook.F_Sel(this);
	}
}
