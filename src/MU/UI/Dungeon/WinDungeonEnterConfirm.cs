using System.Text;
using Core.Panel;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using UnityEngine;

namespace MU.UI
{
	/// <summary>
	/// The team's "enter the dungeon" confirmation (prefab Dungeon/WinDungeonEnterConfirm): the
	/// dungeon's name and each team member with whether the server told that they confirmed
	/// (TeamModel's confirmed members). V_DungeonId/V_Type keep the pending dungeon while the
	/// window may be shut by a relink, so the relink can show it again; confirming sends the enter
	/// request with that way in, refusing (or closing) drops the pending dungeon.
	/// </summary>
	public class WinDungeonEnterConfirm : BaseWindow
	{
		/// <summary>
		/// The dungeon the team waits to enter; 0 when none is pending.
		/// </summary>
		public static int V_DungeonId;

		/// <summary>
		/// The way in (DungeonNetLogic.F_ReqEnterDungeon's type) of the pending dungeon.
		/// </summary>
		public static int V_Type;

		[SerializeField]
		private UILabel m_DungeonName;

		[SerializeField]
		private UILabel m_MemberStates;

		[SerializeField]
		private UIButton m_ConfirmBtn;

		[SerializeField]
		private UIButton m_RefuseBtn;

		private bool m_Confirmed;

		protected override void Start()
		{
			base.Start();
			if (m_ConfirmBtn != null)
			{
				EventDelegate.Add(m_ConfirmBtn.onClick, OnConfirm);
			}
			if (m_RefuseBtn != null)
			{
				EventDelegate.Add(m_RefuseBtn.onClick, OnRefuse);
			}
		}

		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinDungeonEnterConfirm;
		}

		public override bool F_CheckCanOpen()
		{
			ShowSecondLevelWindowEffect();
			return true;
		}

		/// <summary>
		/// Shows the pending dungeon pDungeonId (entered by way pType) and the members' states.
		/// </summary>
		public void F_Init(int pDungeonId, int pType)
		{
			V_DungeonId = pDungeonId;
			V_Type = pType;
			m_Confirmed = false;
			CDungeonBase cfg = DBMgr.GetInstance().V_DungeonConfigDB.F_GetDungeonBaseInfoById(pDungeonId);
			if (m_DungeonName != null)
			{
				m_DungeonName.text = cfg != null ? cfg.q_name : pDungeonId.ToString();
			}
			F_RefreshMembers();
		}

		/// <summary>
		/// One line per team member, its name and a tick once it confirmed.
		/// </summary>
		public void F_RefreshMembers()
		{
			if (m_MemberStates == null)
			{
				return;
			}
			StringBuilder sb = new StringBuilder();
			foreach (TeamMemberInfo member in TeamMgr.GetInstance().V_Model.V_TeamMember)
			{
				bool ok = TeamMgr.GetInstance().V_Model.F_IsPlayerConfirmed(member.memberid);
				sb.Append(member.membername).Append(ok ? "  \u221A" : "  ...").Append('\n');
			}
			m_MemberStates.text = sb.ToString();
		}

		private void OnConfirm()
		{
			if (V_DungeonId <= 0 || m_Confirmed)
			{
				return;
			}
			m_Confirmed = true;
			DungeonMgr.GetInstance().V_NetLogic.F_ReqEnterDungeon(V_DungeonId, (byte)V_Type);
			TeamMgr.GetInstance().V_Model.F_AddReceiveConfirmTeamMems(BattleMgr.GetInstance().V_UserModel.V_ID);
			F_RefreshMembers();
		}

		private void OnRefuse()
		{
			V_DungeonId = 0;
			UIManager.GetInstance().F_CloseWin(F_GetWinType());
		}
	}
}
