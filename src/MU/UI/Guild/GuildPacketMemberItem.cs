/*
 * Fills one row from a GetPacketMember entry: a portrait sprite built from the job, the filtered
 * name, the amount, an optimal marker, and an icon chosen by whether the player sent the packet.
 */
namespace MU.UI.Guild
{
	using MU.Base.Guild;
	using UnityEngine;

	public class GuildPacketMemberItem : BaseMonoBehaviour
	{
		[SerializeField]
		private UISprite m_PlayerIcon;
		[SerializeField]
		private UILabel m_PlayerName;
		[SerializeField]
		private UISprite m_Icon;
		[SerializeField]
		private UILabel m_Num;
		[SerializeField]
		private GameObject m_Optimal;
		private bool m_bVisible;

		public void F_Init(GetPacketMember Info, bool isPlayerSend)
		{
			// The sprite name is "tx_" followed by the job value, so job 2 gives "tx_2".
			this.m_PlayerIcon.spriteName = string.Format("tx_{0}", Info.m_Job);
			this.m_PlayerName.text = GuildStrParser.F_FilterName(Info.m_Name);
			this.m_Num.text = string.Empty + Info.m_Num;
			this.m_Optimal.SetActive(Info.m_Optimal);
			if (isPlayerSend)
			{
				this.m_Icon.spriteName = "tongyong_0035";
			}
			else
			{
				this.m_Icon.spriteName = "tongyong_0101";
			}
		}

		public void F_SetBack(bool bSet)
		{
		}

		public bool V_Visible
		{
			get
			{
				return this.m_bVisible;
			}
			set
			{
				this.m_bVisible = value;
				// Visibility is the GameObject's active state, which the list views toggle when
				// reusing pooled rows.
				base.gameObject.SetActive(this.m_bVisible);
			}
		}
	}
}
