/*
 * Icon for an item in a store grid that tells single from double clicks by timing: a single click
 * shows a take-out tip, while a quick second click requests taking the item out. Call F_Refresh
 * first, since both click paths use its grid position.
 */
using Core.Panel;
using MU.Bag;
using MU.Define;
using MU.Property;
using MU.UI;
using MU.UI.Base;
using System;
using UnityEngine;

public class StoreItemIcon: ItemIconBase
{
	private float m_LastClickTime;
	private int m_GridPos = -1;

	public void F_Refresh(int pGridPos, CItemBase pItem)
	{
		this.m_GridPos = pGridPos;
		base.F_Refresh(pItem);
		base.F_SetNum((int)pItem.V_Num);
	}

	public void F_Release()
	{
		UnityEngine.Object.Destroy(base.gameObject);
	}

	private bool isEquipItemType()
	{
		return base.m_BaseItem.GetType() == typeof(CEquipItem);
	}

	protected override void OnClick()
	{
		if (RealTime.time - this.m_LastClickTime > 0.3f)
		{
			// The 0.35s delay is longer than the 0.3s double-click window, so a second click can
			// still cancel this tip.
			base.Invoke("OnClickOnce", 0.35f);
		}
		else
		{
			base.CancelInvoke("OnClickOnce");
			this.OnClickDouble();
		}
		this.m_LastClickTime = RealTime.time;
	}

	private void OnClickOnce()
	{
		UtilTip.F_ShowTip(base.m_BaseItem, new object[]
		{
			EM_ItemTipType.TakeOut,
			this.m_GridPos
		});
	}

	private void OnClickDouble()
	{
		// The default of -1, and position 0, send no request.
		if (this.m_GridPos > 0)
		{
			BagMgr.GetInstance().V_StoreNetLogic.F_ReqTakeOutFromStore(this.m_GridPos);
		}
	}
}
