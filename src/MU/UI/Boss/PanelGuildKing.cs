using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Guild;
using MU.Scence.Battle;
using UnityEngine;

namespace MU.UI.Boss
{
	/// <summary>
	/// Guild king (stage home) tab: the guild holding the stage, its president, and the winning
	/// streak (the low and high halves of continuousWin, which GuildNetLogic also stores as
	/// GUILDWINTIMES / GUILDENDWINTIMES). It registers with WinGuildKing, which passes each
	/// panel reply; the salary button claims the holder guild's daily salary.
	/// </summary>
	public class PanelGuildKing : BaseTabPanel
	{
		[SerializeField]
		private UILabel m_GuildNameLabel;
		[SerializeField]
		private UILabel m_PresidentLabel;
		[SerializeField]
		private UILabel m_WinTimesLabel;
		[SerializeField]
		private UILabel m_EndWinTimesLabel;
		[SerializeField]
		private GameObject m_NoHolderTip;

		void Start()
		{
			WinGuildKing win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinGuildKing) as WinGuildKing;
			if (win != null)
			{
				win.panel = this;
				win.refresh2();
			}
		}

		public void refresh(ResGuildStageHomePanelMessage msg)
		{
			bool hasHolder = msg != null && msg.guildId != 0;
			if (m_NoHolderTip != null)
			{
				m_NoHolderTip.SetActive(!hasHolder);
			}
			if (m_GuildNameLabel != null)
			{
				m_GuildNameLabel.text = hasHolder ? msg.guildname : string.Empty;
			}
			if (m_PresidentLabel != null)
			{
				m_PresidentLabel.text = hasHolder && msg.presidentInfo != null ? msg.presidentInfo.name : string.Empty;
			}
			int win = msg == null ? 0 : msg.continuousWin & 0xffff;
			int endWin = msg == null ? 0 : (msg.continuousWin & 0x3fff0000) >> 16;
			if (m_WinTimesLabel != null)
			{
				m_WinTimesLabel.text = win.ToString();
			}
			if (m_EndWinTimesLabel != null)
			{
				m_EndWinTimesLabel.text = endWin.ToString();
			}
		}

		public void OnClickSalary()
		{
			GuildMgr.GetInstance().v_net.ReqGuildStageHomeReceiveDailySalaryMessage();
		}
	}
}
