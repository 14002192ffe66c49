/*
 * Fills one row of a season-end reward table from a ladder or titans award config. Either setter
 * stores the config id and hands the name, row index and reward list to Refresh, which sets the
 * label, picks the background by index parity and lays out job-fitting icons through
 * RewardIconUtil.
 */
using System.Collections.Generic;
using UnityEngine;
using MU.Data.Config;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using MU.UI.Base;

namespace MU.UI.Ring
{
	/// <summary>
	/// One row of a season-end reward table (cross-server ladder, or the titans war): the rank
	/// band's name and the rewards of the player's job; rows alternate their background.
	/// </summary>
	public class SeasonRewardItemShow : BaseMonoBehaviour
	{
		private const string BG_EVEN = "tongyong_0061";
		private const string BG_ODD = "tongyong_0062";

		[SerializeField]
		private UILabel m_NameLabel;
		[SerializeField]
		private UIGrid m_RewardGrid;
		[SerializeField]
		private GameObject m_RewardTemplate;
		[SerializeField]
		private UISprite m_BgSprite;

		/// <summary>
		/// Kept across refreshes: RewardIconUtil hides every icon, then reactivates and reuses as
		/// many as the new rewards need.
		/// </summary>
		private List<ItemIconBase> m_RewardIcons = new List<ItemIconBase>();
		private int m_Id;

		public int V_Id
		{
			get { return m_Id; }
		}

		public void F_SetData(CLadderSeasonAwards pData, int pIndex)
		{
			// A null config leaves the row's id and display unchanged.
			if (pData == null)
			{
				return;
			}
			m_Id = pData.q_id;
			Refresh(pData.q_name, pIndex, CrossServerMgr.GetInstance().V_Model.F_GetSeasonShowRewardList(pData));
		}

		public void F_SetTitansData(CTitansSeasonAwards pData, int pIndex)
		{
			if (pData == null)
			{
				return;
			}
			m_Id = pData.q_id;
			Refresh(pData.q_name, pIndex, TitansWarMgr.GetInstance().V_Model.F_GetSeasonRewardList(pData));
		}

		private void Refresh(string pName, int pIndex, List<SeasonRewardItemConfig> pRewards)
		{
			if (m_NameLabel != null)
			{
				m_NameLabel.text = pName;
			}
			if (m_BgSprite != null)
			{
				// Index 0 or 2 gives BG_EVEN and index 3 gives BG_ODD; a negative odd index yields
				// -1, which also falls to BG_ODD.
				m_BgSprite.spriteName = pIndex % 2 == 0 ? BG_EVEN : BG_ODD;
			}
			RewardIconUtil.F_ShowRewards(pRewards, m_RewardTemplate, m_RewardGrid, m_RewardIcons);
		}
	}
}
