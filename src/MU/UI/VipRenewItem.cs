using Core.Net.Sockets;
using MU.Data.Config;
using MU.Data.Net;
using MU.Manager;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI
{
	/// <summary>
	/// One offer of the renew window (WinRenew lists VIP ids 4, 2, 1): the VIP row's name, its
	/// renew text and the VIP card item it takes. The button asks the server to open or renew VIP
	/// of that type (ReqVIPOpen 740001); the server takes the card or refuses (ResVIPOpen), and the
	/// new VIP state comes in ResVIPInfo.
	/// </summary>
	public class VipRenewItem : BaseMonoBehaviour
	{
		[SerializeField]
		private UILabel m_Name;
		[SerializeField]
		private UILabel m_Desc;
		[SerializeField]
		private ItemIconBase m_Item;
		[SerializeField]
		private UIButton m_RenewBtn;

		private int m_VipId;
		private byte m_Index;

		public int V_VipId
		{
			get { return m_VipId; }
		}

		void Start()
		{
			if (m_RenewBtn != null)
			{
				EventDelegate.Add(m_RenewBtn.onClick, F_OnRenew);
			}
		}

		public void F_InitItemInfo(int pVipId, byte pIndex)
		{
			m_VipId = pVipId;
			m_Index = pIndex;
			gameObject.name = "VipRenewItem" + pIndex;
			CVip vip = DBMgr.GetInstance().V_CVIPConfigDB.F_GetVipInfoByVipId(pVipId);
			if (vip == null)
			{
				return;
			}
			if (m_Name != null)
			{
				m_Name.text = vip.q_name;
			}
			if (m_Desc != null)
			{
				m_Desc.text = vip.q_renew_desc;
			}
			if (m_Item != null && vip.q_item > 0)
			{
				m_Item.F_Refresh(vip.q_item);
			}
		}

		public void F_OnRenew()
		{
			ReqVIPOpenMessage msg = new ReqVIPOpenMessage();
			msg.type = (byte)m_VipId;
			SocketManager.GetInstance().F_SendMsg(msg);
		}
	}
}
