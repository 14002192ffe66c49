using System;
using MU.Common;
using MU.Define;
using MU.Scence.Battle;
using MU.UI.Base;

/// <summary>
/// The gold cost slot of a forging panel (a cost entry "-1_amount"): the gold icon with
/// "owned/needed", owned being the player's gold (MONEY). Short gold shows the count in red; a
/// click, or the panel when the player is short, shows the gold item's ways-of-obtaining tip.
/// </summary>
public class EquipMakeCastCashItem : CastItemIconBase
{
	protected override void RefreshNum()
	{
		if (V_ModelId != UtilItem.MONEY_ITEM_MODELID)
		{
			F_Refresh(UtilItem.MONEY_ITEM_MODELID);
		}
		long money = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.MONEY);
		m_Num = (int)Math.Min(money, int.MaxValue);
		m_NumLabel.text = m_Num < m_NeedNum
			? string.Format("[ff0000]{0}[-]/{1}", m_Num, m_NeedNum)
			: string.Format("{0}/{1}", m_Num, m_NeedNum);
	}

	/// <summary>Whether the gold counted at the last refresh (less what the panel has spent since) covers the cost.</summary>
	public bool F_IsCashEnough()
	{
		return F_IsNumEnough();
	}

	protected override void OnClick()
	{
		F_ShowTips();
	}
}
