using System.Collections.Generic;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using UnityEngine;

namespace MU.UI
{
	/// <summary>
	/// The "become stronger" window (EM_WinType.WinStrong, BeStrong/WinBeStrong): keeps the
	/// player's fight power report (ResFightPowerMessage) by item type, which its panels
	/// (Panelstrong, Panelcellstrong) read through getFightPowerInfo to judge each guide entry.
	/// </summary>
	public class Winstrong : BaseWindow
	{
		[SerializeField] private Panelstrong m_PanelStrong;

		private Dictionary<int, FightPowerInfo> m_Infos = new Dictionary<int, FightPowerInfo>();

		/// <summary>Takes a new report: the previous one is replaced, and the panel refreshed.</summary>
		public void RefreshFightPower(ResFightPowerMessage pMsg)
		{
			m_Infos.Clear();
			if (pMsg != null && pMsg.infos != null)
			{
				for (int i = 0; i < pMsg.infos.Count; i++)
				{
					if (pMsg.infos[i] != null)
					{
						m_Infos[pMsg.infos[i].type] = pMsg.infos[i];
					}
				}
			}
			if (m_PanelStrong != null)
			{
				m_PanelStrong.RefreshFightPower(pMsg);
			}
		}

		/// <summary>The report entry of a guide key (q_key = report type), null when not reported.</summary>
		public FightPowerInfo getFightPowerInfo(int pKey)
		{
			FightPowerInfo info;
			return m_Infos.TryGetValue(pKey, out info) ? info : null;
		}

		/// <summary>The player's reported fight power in a guide entry's type (its q_key); 0 when not reported.</summary>
		public int power(MU.Data.Config.CBianqiang pItem)
		{
			FightPowerInfo info = pItem != null ? getFightPowerInfo(pItem.q_key) : null;
			return info != null ? info.value : 0;
		}

		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinStrong;
		}

		public override bool F_CheckCanOpen()
		{
			return true;
		}
	}
}
