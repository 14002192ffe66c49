using Core.Net.Sockets;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Scence.Battle.Model;

namespace MU.Scence.Battle.Logic
{
	/// <summary>
	/// VIP messages (740100-740103) into VipModel. VIP is bought with in-game items on the server
	/// (ResVIPOpen carries the item used); real-money charging goes to the SDK elsewhere and is
	/// never granted here.
	/// </summary>
	public class VipNetLogic
	{
		private VipModel m_Model = new VipModel();

		public VipModel V_Model
		{
			get { return m_Model; }
		}

		public void F_InitEvent()
		{
			MessagePool pool = MessagePool.GetInstance();
			pool.F_Register(740100, typeof(ResVIPInfoMessage), ResVIPInfo);
			pool.F_Register(740101, typeof(ResVIPOpenMessage), ResVIPOpen);
			pool.F_Register(740102, typeof(ResVIPAnnounceMessage), ResVIPAnnounce);
			pool.F_Register(740103, typeof(ResVIPExpiredMessage), ResVIPExpired);
		}

		/// <summary>
		/// The player's own VIP state (level, remaining time, daily counters).
		/// </summary>
		private void ResVIPInfo(Message pMsg)
		{
			ResVIPInfoMessage msg = (ResVIPInfoMessage)pMsg;
			if (msg.vipinfo != null)
			{
				m_Model.F_InitPlayerVipInfo(msg.vipinfo);
			}
		}

		/// <summary>
		/// Answer to opening VIP with a VIP card item: result 1 is success (the new state follows in
		/// ResVIPInfo), anything else is refused.
		/// </summary>
		private void ResVIPOpen(Message pMsg)
		{
			ResVIPOpenMessage msg = (ResVIPOpenMessage)pMsg;
			if (msg.result != 1)
			{
				Debuger.LogWarning("VIP open refused, result " + msg.result + ", item " + msg.itemId);
				return;
			}
			m_Model.Refresh(EM_VipEvent.OpenVIPSuccess);
		}

		/// <summary>
		/// Another player's VIP level changed: shown on his head.
		/// </summary>
		private void ResVIPAnnounce(Message pMsg)
		{
			if (BattleMgr.GetInstance().V_AllViewMgr != null)
			{
				m_Model.F_InitMyVipInfo(pMsg);
			}
		}

		/// <summary>
		/// The VIP time runs out in msg.day days (0: it ran out): the state is refreshed so the
		/// overdue checks (F_IsVipOverdue) and the VIP windows follow.
		/// </summary>
		private void ResVIPExpired(Message pMsg)
		{
			ResVIPExpiredMessage msg = (ResVIPExpiredMessage)pMsg;
			if (msg.day == 0)
			{
				m_Model.m_VipInfo.remain = 0;
			}
			m_Model.Refresh(EM_VipEvent.OpenVIPSuccess);
		}
	}
}
