/*
 * Displays one guild's fortress bid ranking row: rank, filtered guild name and weekly
 * contribution. A null info leaves the labels as they were.
 */
using MU.Data.Net;
using UnityEngine;

namespace MU.UI.Guild
{
	public class GuildAuctionItem : BaseMonoBehaviour
	{
		[SerializeField]
		private UILabel m_GuildOrder;

		[SerializeField]
		private UILabel m_GuildName;

		[SerializeField]
		private UILabel m_WeekContribute;

		private bool m_bVisible;

		public bool V_Visible
		{
			get
			{
				return this.m_bVisible;
			}
			set
			{
				this.m_bVisible = value;
                // The setter keeps the flag and the GameObject's active state together.
                base.gameObject.SetActive(this.m_bVisible);
			}
		}

		public void F_Refresh(FortressBidInfo Info)
		{
			if (Info != null)
			{
				this.m_GuildOrder.text = string.Empty + Info.rank;
				this.m_GuildName.text = GuildStrParser.F_FilterName(Info.guildName);
				this.m_WeekContribute.text = string.Empty + Info.weekGuildContribution;
			}
		}
	}
}
