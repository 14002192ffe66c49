using System.Collections.Generic;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using UnityEngine;

namespace MU.UI
{
	/// <summary>
	/// Another player's fight power compared with the player's own (EM_WinType.Winstrong2,
	/// BeStrong/WinBeStrong2, from ResFightPowerOtherMessage): the name, the total, and a line a
	/// reported type "type name  theirs / mine", theirs green when higher, red when lower.
	/// </summary>
	public class Winstrong2 : BaseWindow
	{
		[SerializeField] private UILabel m_NameLabel;
		[SerializeField] private UILabel m_FightPowerLabel;
		[SerializeField] private UILabel m_InfoLabel;

		private long m_PlayerId;

		/// <summary>The player shown (0 before a report).</summary>
		public long V_PlayerId { get { return m_PlayerId; } }

		public void Refresh(ResFightPowerOtherMessage pMsg)
		{
			if (pMsg == null)
			{
				return;
			}
			m_PlayerId = pMsg.playerId;
			if (m_NameLabel != null)
			{
				m_NameLabel.text = pMsg.name;
			}
			if (m_FightPowerLabel != null)
			{
				m_FightPowerLabel.text = pMsg.fightPower.ToString();
			}
			List<string> lines = new List<string>();
			for (int i = 0; pMsg.infos != null && i < pMsg.infos.Count; i++)
			{
				FightPowerOtherInfo info = pMsg.infos[i];
				if (info == null)
				{
					continue;
				}
				string color = info.value > info.selfValue ? "[1eff00]" : (info.value < info.selfValue ? "[ff0000]" : "[fffffe]");
				lines.Add(Localization.Get(string.Format("design_strong_{0}", info.type)) + "  " + color + info.value + "[-] / " + info.selfValue);
			}
			if (m_InfoLabel != null)
			{
				m_InfoLabel.text = string.Join("\n", lines.ToArray());
			}
		}

		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.Winstrong2;
		}

		public override bool F_CheckCanOpen()
		{
			return true;
		}
	}
}
