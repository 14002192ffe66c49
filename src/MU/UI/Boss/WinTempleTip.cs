using System;
using UnityEngine;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Scence.Battle;

namespace MU.UI.Boss
{
	/// <summary>
	/// Confirmation before using a temple (void forbidden land) entry: shows the entries left
	/// today (the VIP total minus those used). When a puppet's special gain is being received
	/// through the temple (V_IsReceivePuppetGain), confirming runs the receive action the puppet
	/// gain row handed over; cancelling closes without it.
	/// </summary>
	public class WinTempleTip : BaseWindow
	{
		[SerializeField]
		private UILabel m_RemainLabel;
		[SerializeField]
		private UIButton m_OkBtn;
		[SerializeField]
		private UIButton m_CancelBtn;

		public bool V_IsReceivePuppetGain;
		public Action V_ReceivePuppetGainAct;
		public PuppetSpecialProfit V_PuppetGain;

		protected override void Start()
		{
			base.Start();
			if (m_OkBtn != null)
			{
				EventDelegate.Add(m_OkBtn.onClick, OnClickOk);
			}
			if (m_CancelBtn != null)
			{
				EventDelegate.Add(m_CancelBtn.onClick, OnClickCloseBtn);
			}
			F_Refresh();
		}

		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinTempleTip;
		}

		public override bool F_CheckCanOpen()
		{
			return true;
		}

		/// <summary>Temple entries left today.</summary>
		public int F_GetRemainCount()
		{
			int total = BattleMgr.GetInstance().V_VipNetLogic.V_Model.F_GetTempleTotalCount();
			int remain = total - MonsterBossMgr.GetInstance().V_UsedCount;
			return remain < 0 ? 0 : remain;
		}

		public void F_Refresh()
		{
			if (m_RemainLabel != null)
			{
				m_RemainLabel.text = F_GetRemainCount().ToString();
			}
		}

		public void OnClickOk()
		{
			Action act = V_IsReceivePuppetGain ? V_ReceivePuppetGainAct : null;
			V_ReceivePuppetGainAct = null;
			V_IsReceivePuppetGain = false;
			OnClickCloseBtn();
			if (act != null)
			{
				act();
			}
		}
	}
}
