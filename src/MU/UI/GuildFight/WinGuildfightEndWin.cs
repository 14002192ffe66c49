using Core.Panel;
using MU.Common;
using MU.Data.Net;
using MU.Define;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI.Boss
{
	/// <summary>
	/// Award for ending another guild's winning streak (752205): the message's "itemId_num;…"
	/// awards as icons, or the empty mark when there are none.
	/// </summary>
	public class WinGuildfightEndWin : BaseWindow
	{
		/// <summary>Copied once per award item.</summary>
		[SerializeField]
		private ItemIconBase m_ItemTemplate;
		[SerializeField]
		private GameObject m_NoAwardMark;

		private string m_Awards = string.Empty;

		public string V_Awards
		{
			get { return m_Awards; }
		}

		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinGuildfightEndWin;
		}

		public override bool F_CheckCanOpen()
		{
			ShowSecondLevelWindowEffect();
			return true;
		}

		public void Refresh(ResGuildStageHomeAwardsTerminatePanelMessage msg)
		{
			m_Awards = msg != null && msg.awards != null ? msg.awards : string.Empty;
			System.Collections.Generic.Dictionary<int, int> items = UtilItem.ParseIntPairs(m_Awards);
			WinGuildfightAward.F_FillIcons(m_ItemTemplate, items);
			if (m_NoAwardMark != null)
			{
				m_NoAwardMark.SetActive(items.Count == 0);
			}
		}
	}
}
