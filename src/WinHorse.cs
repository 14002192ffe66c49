/*
 * Top-level horse window that hosts a tab grid. Start ties the tab list to this window type and
 * registers a callback for the end of the open effect. It starts on tab 12 when the HorseAtt
 * function's icon tip state is false. F_ShowIndexTab lets callers open a specific tab.
 */
using Core.Panel;
using MU.Define;
using MU.Scence.Battle;
using MU.UI.Common;
using UnityEngine;

public class WinHorse : BaseWindow
{
	[SerializeField]
	private TabPanelGrid m_TabBtnList;
	protected override void Start()
	{
		base.Start();
		this.m_TabBtnList.TabListFormWinType = this.F_GetWinType();
		EventDelegate.Add(this.V_OnEffectFinish, new EventDelegate.Callback(this.OnWinEffectFinish));
		// Tab 12 is forced only when the HorseAtt icon tip state is false. Otherwise the tab
		// grid's own starting tab stays.
		if (!FunctionOpenMgr.GetInstance().V_Model.F_GetIconTipState(EM_FunctionType.HorseAtt))
		{
			this.m_TabBtnList.F_SetStartToShowTab(12, -1);
		}
	}
	private void OnWinEffectFinish()
	{
	}
	public override EM_WinType F_GetWinType()
	{
		return EM_WinType.WinHorse;
	}
	public override bool F_CheckCanOpen()
	{
		// The top-window open effect is played during the open check, which always passes.
		base.ShowTopWindowEffect();
		return true;
	}
	public override void F_ShowIndexTab(int pTabIndex)
	{
		this.m_TabBtnList.F_SetStartToShowTab(pTabIndex, -1);
	}
}
