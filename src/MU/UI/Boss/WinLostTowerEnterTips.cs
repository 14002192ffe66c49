using System;
using UnityEngine;
using Core.Panel;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;

namespace MU.UI.Boss
{
	/// <summary>
	/// Confirmation before using a lost-tower entry (dungeon 60002): shows the entries its
	/// dungeon group has left. When a puppet's special gain is being received through the tower
	/// (V_IsReceivePuppetGain), confirming runs the receive action the puppet gain row handed
	/// over; cancelling closes without it.
	/// </summary>
	public class WinLostTowerEnterTips : BaseWindow
	{
		private const int LOST_TOWER_DUNGEON_ID = 60002;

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
			return EM_WinType.WinLostTowerEnterTips;
		}

		public override bool F_CheckCanOpen()
		{
			return true;
		}

		/// <summary>Entries the lost tower's dungeon group has left (0 when unknown).</summary>
		public int F_GetRemainCount()
		{
			CDungeonBase cfg = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(LOST_TOWER_DUNGEON_ID);
			if (cfg == null)
			{
				return 0;
			}
			RecordBean record = DungeonMgr.GetInstance().V_Model.F_GetDungeonRecordByGroupId(cfg.q_group);
			return record == null || record.count < 0 ? 0 : record.count;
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
