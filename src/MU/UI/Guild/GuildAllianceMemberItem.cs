/*
 * Fills one row of a guild alliance member list from a MemberInfo: filtered name, level, a
 * position text looked up from the power-level enum, and a battle value. F_Init only stores the
 * info, while F_Refresh stores it, writes every label and sets the row background.
 */
using MU.Data.Net;
using MU.Define;
using UnityEngine;

namespace MU.UI.Guild
{
	public class GuildAllianceMemberItem : BaseMonoBehaviour
	{
		[SerializeField]
		private UILabel m_MemberName;

		[SerializeField]
		private UILabel m_Place;

		[SerializeField]
		private UILabel m_Level;

		[SerializeField]
		private UILabel m_Power;

		[SerializeField]
		private UISprite m_Back;

		private MemberInfo m_Info;

		public void F_Init(MemberInfo Info)
		{
			this.m_Info = Info;
		}

		public void F_Refresh(MemberInfo Info, int iIndex)
		{
			if (Info != null)
			{
				this.m_Info = Info;
				this.m_MemberName.text = GuildStrParser.F_FilterName(Info.playerName);
				this.m_Level.text = string.Empty + Info.playerLevel;
				this.m_Place.text = GuildStrParser.F_GetPowerLevelById((EM_GuildPowerLevel)Info.guildPowerLevel);
				// A battle value of zero or less shows a localized text instead of the number.
				if (Info.associationBattle > 0)
				{
					this.m_Power.text = string.Empty + Info.associationBattle;
				}
				else
				{
					this.m_Power.text = Localization.Get("design_cross_server_alliance_dateOut");
				}
				// Even indexes get one background sprite and odd ones the other, e.g. index 3
				// gives 3 % 2 == 1, so false.
				this.F_SetBack(iIndex % 2 == 0);
			}
		}

		public void F_SetBack(bool bDouble)
		{
			if (bDouble)
			{
				this.m_Back.spriteName = "tongyong_0062";
			}
			else
			{
				this.m_Back.spriteName = "tongyong_0061";
			}
		}
	}
}
