using MU.Common;
using MU.Data.Net;
using MU.Define;
using MU.Scence.Battle;

namespace MU.UI.kaifu
{
	/// <summary>
	/// Reward entry of a server-opening ranking (fight power, gems, ...), the same entry format
	/// as the mount and level rankings: "welfare_items" (a welfare line for everyone), or
	/// "condition|items" where a condition "a-b" is a rank band (rankAward) and "v" or "v&amp;w"
	/// is a reached value (normalAward). Items are ';'-separated "modelId_num[_bind_job]".
	/// States (1 claimable, 2 claimed, else not reached) show once the event has ended.
	/// The subclasses give the title texts.
	/// </summary>
	public abstract class KaiFuRankItemView : KaiFuItemViewBase
	{
		/// <summary>Title of a welfare entry.</summary>
		protected abstract string WelfareTitleKey { get; }
		/// <summary>Title of a rank band, formatted with the band.</summary>
		protected abstract string RankTitleKey { get; }
		/// <summary>Title of a reached value, formatted with the value.</summary>
		protected abstract string ValueTitleKey { get; }

		public void F_Refresh(string txt, ResActivityAwardPanelMessage data)
		{
			if (string.IsNullOrEmpty(txt) || data == null)
			{
				return;
			}
			if (txt.IndexOf("welfare_") > -1)
			{
				CreateItems(txt.Replace("welfare_", string.Empty).Split(';'));
				m_TitleLabel.text = Localization.Get(WelfareTitleKey);
				return;
			}
			string[] cont = txt.Split('|');
			if (cont.Length < 2)
			{
				return;
			}
			bool ended = data.endTimestamp <= BattleMgr.V_ServerTime;
			string[] rankCon = cont[0].Split('-');
			if (rankCon.Length > 1)
			{
				m_RewardType = EM_KaiFuRewardType.Rank;
				int minRank = int.Parse(rankCon[0]);
				int maxRank = int.Parse(rankCon[1]);
				m_TitleLabel.text = string.Format(Localization.Get(RankTitleKey), minRank == maxRank ? minRank.ToString() : cont[0]);
				if (ended)
				{
					ShowState(data.myRank >= minRank && data.myRank <= maxRank, data.rankAward);
				}
			}
			else
			{
				m_RewardType = EM_KaiFuRewardType.Normal;
				string[] valueCon = cont[0].Split('&');
				int minValue = int.Parse(valueCon[0]);
				bool reached = data.myRankValue >= minValue;
				if (valueCon.Length > 1)
				{
					reached = reached && data.myRankValue <= int.Parse(valueCon[1]);
				}
				m_TitleLabel.text = string.Format(Localization.Get(ValueTitleKey), minValue);
				if (ended)
				{
					ShowState(reached, data.normalAward);
				}
			}
			CreateItems(cont[1].Split(';'));
		}

		/// <summary>
		/// 1 claimable, 2 claimed; anything else, or a condition not met, is not reached.
		/// </summary>
		protected void ShowState(bool condition, byte award)
		{
			if (condition && award == 1)
			{
				SetCanGet(true);
			}
			else if (condition && award == 2)
			{
				m_HasGetMark.SetActive(true);
			}
			else
			{
				m_NotReachMark.SetActive(true);
			}
		}

		/// <summary>
		/// One icon per item that fits the player's job.
		/// </summary>
		protected void CreateItems(string[] items)
		{
			int job = BattleMgr.GetInstance().V_UserModel.V_Job;
			for (int i = 0; i < items.Length; i++)
			{
				string[] contents = items[i].Split('_');
				if (contents.Length > 3 && !UtilJob.F_JudgeCurJobProfession(contents[3], job))
				{
					continue;
				}
				if (contents.Length > 1)
				{
					CreateItem(int.Parse(contents[0]), int.Parse(contents[1]));
				}
			}
			m_Grid.Reposition();
		}
	}
}
