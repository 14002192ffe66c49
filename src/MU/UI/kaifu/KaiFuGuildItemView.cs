using MU.Data.Net;
using MU.Define;
using MU.Scence.Battle;

namespace MU.UI.kaifu
{
	/// <summary>
	/// Reward entry of the server-opening guild race. The entries come in the order of the
	/// guild awards of the activity info (as the merge-league rewards do): the leader's reward,
	/// the members' reward, then the reward for every joined player; each entry is
	/// "condition|items" (or "welfare_items") as in the other rankings. The state comes from
	/// presidentAward / memberAward / enterAward (1 claimable, 2 claimed).
	/// </summary>
	public class KaiFuGuildItemView : KaiFuRankItemView
	{
		protected override string WelfareTitleKey
		{
			get { return "design_kaifu_welfare_guild"; }
		}

		protected override string RankTitleKey
		{
			get { return "kaifu_Guild_Tip1"; }
		}

		protected override string ValueTitleKey
		{
			get { return "kaifu_Guild_Tip2"; }
		}

		public new void F_Refresh(string txt, ResActivityAwardPanelMessage data)
		{
			if (string.IsNullOrEmpty(txt) || data == null)
			{
				return;
			}
			// Entries are created one after another under the grid, so the sibling index is the
			// entry's place in the config list.
			int idx = transform.GetSiblingIndex();
			byte award;
			switch (idx)
			{
				case 0:
					m_RewardType = EM_KaiFuRewardType.Guild_Leader;
					award = data.presidentAward;
					break;
				case 1:
					m_RewardType = EM_KaiFuRewardType.Guild_Member;
					award = data.memberAward;
					break;
				default:
					m_RewardType = EM_KaiFuRewardType.Guild_Enter;
					award = data.enterAward;
					break;
			}
			string[] cont = txt.Replace("welfare_", string.Empty).Split('|');
			m_TitleLabel.text = Localization.Get("kaifu_Guild_Tip" + (idx < 2 ? idx + 1 : 3));
			if (data.endTimestamp <= BattleMgr.V_ServerTime)
			{
				// Any award the server marks for this player means the condition is met.
				ShowState(award == 1 || award == 2, award);
			}
			CreateItems(cont[cont.Length - 1].Split(';'));
		}
	}
}
