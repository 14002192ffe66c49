using System;
using MU.Common;
using MU.Scence.Battle;
using UnityEngine;

namespace MU.UI.activity
{
	/// <summary>
	/// One score tier of a ranking-reward list. The tier text is "min|rewards" (open-ended) or
	/// "min-max|rewards"; rewards are ';'-separated "itemId_count_bind_job" entries, of which
	/// only those for the player's class get a cell. The selected look marks the player's tier.
	/// </summary>
	public class MageScoreCell : BaseMonoBehaviour
	{
		[SerializeField]
		private UILabel m_ScoreLabel;
		[SerializeField]
		private UIGrid m_Grid;
		[SerializeField]
		private GameObject m_ItemCell;
		[SerializeField]
		private GameObject m_SelectObj;

		private int m_Index;
		private string m_Data;

		public int V_Index
		{
			get { return m_Index; }
		}

		public void F_Refresh(string pStr, int pIndex)
		{
			m_Index = pIndex;
			if (string.IsNullOrEmpty(pStr))
			{
				return;
			}
			string[] nodes = pStr.Split('|');
			string[] bounds = nodes[0].Split('-');
			if (m_ScoreLabel != null)
			{
				m_ScoreLabel.text = bounds.Length > 1
					? string.Format("{0}-{1}", bounds[0], bounds[1])
					: string.Format("{0}+", bounds[0]);
			}
			// A reused scroll cell keeps its reward cells while it shows the same tier.
			if (pStr == m_Data)
			{
				return;
			}
			m_Data = pStr;
			if (m_Grid == null || m_ItemCell == null)
			{
				return;
			}
			for (int i = m_Grid.transform.childCount - 1; i >= 0; i--)
			{
				GameObject child = m_Grid.transform.GetChild(i).gameObject;
				if (child != m_ItemCell)
				{
					Destroy(child);
					child.transform.parent = null;
				}
			}
			m_ItemCell.SetActive(false);
			if (nodes.Length < 2)
			{
				return;
			}
			int job = BattleMgr.GetInstance().V_UserModel.V_Job;
			string[] rewards = nodes[1].Split(';');
			for (int i = 0; i < rewards.Length; i++)
			{
				string[] reward = rewards[i].Split('_');
				if (reward.Length < 3)
				{
					continue;
				}
				if (reward.Length > 3 && !UtilJob.F_JudgeCurJobProfession(reward[3], job))
				{
					continue;
				}
				GameObject go = Instantiate(m_ItemCell);
				go.transform.parent = m_Grid.transform;
				go.transform.localScale = Vector3.one;
				go.transform.localPosition = Vector3.zero;
				go.SetActive(true);
				GeniusRewardItem item = go.GetComponent<GeniusRewardItem>();
				if (item != null)
				{
					item.F_Refresh(Int32.Parse(reward[0]));
					item.F_SetBind(int.Parse(reward[2]) == 1);
					item.F_SetNum(int.Parse(reward[1]));
				}
			}
			m_Grid.Reposition();
		}

		public void F_SetSelectObjActive(bool active)
		{
			if (m_SelectObj != null)
			{
				m_SelectObj.SetActive(active);
			}
		}
	}
}
