using System.Collections.Generic;
using Core.Panel;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using UnityEngine;

namespace MU.UI.TitansWar
{
	/// <summary>
	/// Titans-war (moba) tasks, one row per task the server lists (ResLoadMobaTaskMessage, turned
	/// into LadderTask rows by TitansWarModel): the task text (q_des of q_titans_task), progress
	/// and reward (q_reward), and a claim button. Status 2 is claimable (the button asks for the
	/// reward), 3 already claimed; any other status is still running.
	/// A row's children are found by name: "des", "progress", "reward" (UILabels), a UISlider and
	/// a UIButton ("Label" its text, "redicon" the claimable dot).
	/// </summary>
	public class WinCrossServerTask : BaseWindow
	{
		public const int STATUS_CAN_GET = 2;
		public const int STATUS_GOT = 3;

		[SerializeField]
		private GameObject m_RowTemplate;
		[SerializeField]
		private UIGrid m_RowGrid;

		private List<GameObject> m_Rows = new List<GameObject>();
		private List<LadderTask> m_Tasks = new List<LadderTask>();

		public List<LadderTask> V_Tasks
		{
			get { return m_Tasks; }
		}

		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinCrossServerTask;
		}

		public override bool F_CheckCanOpen()
		{
			ShowSecondLevelWindowEffect();
			return true;
		}

		public void Refresh(List<LadderTask> tasks)
		{
			m_Tasks = tasks != null ? tasks : new List<LadderTask>();
			for (int i = 0; i < m_Rows.Count; i++)
			{
				Destroy(m_Rows[i]);
			}
			m_Rows.Clear();
			if (m_RowTemplate == null)
			{
				return;
			}
			m_RowTemplate.SetActive(false);
			GameObject parent = m_RowGrid != null ? m_RowGrid.gameObject : m_RowTemplate.transform.parent.gameObject;
			for (int i = 0; i < m_Tasks.Count; i++)
			{
				GameObject row = NGUITools.AddChild(parent, m_RowTemplate);
				row.name = string.Format("{0:D2}", i);
				row.SetActive(true);
				m_Rows.Add(row);
				FillRow(row, m_Tasks[i]);
			}
			if (m_RowGrid != null)
			{
				m_RowGrid.Reposition();
			}
		}

		/// <summary>Asks for a claimable task's reward; other tasks are ignored.</summary>
		public void F_GetReward(LadderTask pTask)
		{
			if (pTask != null && pTask.status == STATUS_CAN_GET)
			{
				TitansWarMgr.GetInstance().V_NetLogic.F_ReqMobaTaskRewardMessage(pTask.qid);
			}
		}

		private void FillRow(GameObject pRow, LadderTask pTask)
		{
			CTitansTask cfg = DBMgr.GetInstance().V_TitansWarDB.getTask(pTask.qid);
			SetLabel(pRow, "des", cfg != null ? cfg.q_des : pTask.qid.ToString());
			SetLabel(pRow, "progress", string.Format("{0}/{1}", pTask.progress, pTask.totality));
			SetLabel(pRow, "reward", cfg != null ? cfg.q_reward.ToString() : string.Empty);
			UISlider slider = pRow.GetComponentInChildren<UISlider>(true);
			if (slider != null)
			{
				slider.value = pTask.totality > 0 ? Mathf.Clamp01((float)pTask.progress / pTask.totality) : 0f;
			}
			UIButton btn = pRow.GetComponentInChildren<UIButton>(true);
			if (btn != null)
			{
				btn.onClick.Clear();
				EventDelegate.Add(btn.onClick, () => F_GetReward(pTask));
				btn.isEnabled = pTask.status == STATUS_CAN_GET;
				SetLabel(btn.gameObject, "Label", Localization.Get(pTask.status == STATUS_GOT ? "design_CrossServer_6" : "design_CrossServer_7"));
				Transform dot = FindDeep(btn.transform, "redicon");
				if (dot != null)
				{
					dot.gameObject.SetActive(pTask.status == STATUS_CAN_GET);
				}
			}
		}

		private static void SetLabel(GameObject pRoot, string pName, string pText)
		{
			Transform t = FindDeep(pRoot.transform, pName);
			UILabel label = t != null ? t.GetComponent<UILabel>() : null;
			if (label != null)
			{
				label.text = pText;
			}
		}

		private static Transform FindDeep(Transform pRoot, string pName)
		{
			if (pRoot.name == pName)
			{
				return pRoot;
			}
			for (int i = 0; i < pRoot.childCount; i++)
			{
				Transform found = FindDeep(pRoot.GetChild(i), pName);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}
	}
}
