/*
 * Switches the VIP tab between the level list and the not-yet-VIP panel, depending on whether the
 * model reports VIP as open. It refreshes on start and again whenever the OpenVIPSuccess event
 * fires.
 */
using UnityEngine;
using System;
using MU.Define;
using static Core.MVC.Notifier;
using MU.Scence.Battle;

namespace MU.UI
{
	public class PanelVip : Core.Panel.BaseTabPanel
	{
		[SerializeField]
		private PanelVipList m_PanelVipList;
		[SerializeField]
		private PanelNotOpenVip m_PanelNotVip;
		
		void Start()
		{
			Init (BattleMgr.GetInstance ().V_VipNetLogic.V_Model);
			BindModel((Enum)EM_VipEvent.OpenVIPSuccess, new StandardDelegate(F_RefreshVip));
			// Draw once right away, since the event only covers later changes.
			F_RefreshVip(null);
		}
		
		protected override void OnDestroy ()
		{
			UnBindModel((Enum)EM_VipEvent.OpenVIPSuccess, new StandardDelegate(F_RefreshVip));
			base.OnDestroy ();
		}
		
		public void F_RefreshVip(params object[] pParams)
		{
			bool show = BattleMgr.GetInstance ().V_VipNetLogic.V_Model.F_IsOpenVip ();
			m_PanelVipList.gameObject.SetActive (show);
			m_PanelNotVip.gameObject.SetActive (!show);
			if (show)
				m_PanelVipList.F_InitVipInfo ();
		}
	}
}
