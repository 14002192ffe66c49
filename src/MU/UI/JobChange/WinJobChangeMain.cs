using System;
using System.Collections.Generic;
using Core.Panel;
using MU.Common;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using UnityEngine;

namespace MU.UI.JobChange
{
	/// <summary>
	/// Class change by a change card (JobChangeMgr.F_ShowJobChangeWin): lists the jobs the card's
	/// q_role_convert row allows (q_role, job ids), the player's own job marked; choosing one shows
	/// its model (q_show of the card's q_convert_show row for the current job, one model id per
	/// listed job, in order) and the confirm button sends the change with the card.
	/// </summary>
	public class WinJobChangeMain : BaseWindow
	{
		[SerializeField]
		private ItemJobChoose m_JobTemplate;
		[SerializeField]
		private UIGrid m_JobGrid;
		[SerializeField]
		private JobChangePreview m_Preview;
		[SerializeField]
		private UILabel m_SelJobLabel;
		[SerializeField]
		private UIButton m_ConfirmBtn;

		private CRoleConvert m_Convert;
		private long m_ItemId;
		private List<int> m_Jobs = new List<int>();
		private List<ItemJobChoose> m_Items = new List<ItemJobChoose>();
		private int m_SelJob = -1;

		public int V_SelJob
		{
			get { return m_SelJob; }
		}

		public List<int> V_Jobs
		{
			get { return m_Jobs; }
		}

		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinJobChange;
		}

		public override bool F_CheckCanOpen()
		{
			ShowTopWindowEffect();
			return true;
		}

		protected override void Start()
		{
			base.Start();
			if (m_ConfirmBtn != null)
			{
				EventDelegate.Add(m_ConfirmBtn.onClick, F_OnClickConfirm);
			}
			RefreshConfirm();
		}

		/// <summary>The card's convert row and the card (bag item id).</summary>
		public void F_SetJobChangeInfo(CRoleConvert pConvert, long pItemId)
		{
			m_Convert = pConvert;
			m_ItemId = pItemId;
			m_Jobs = ParseIds(pConvert != null ? pConvert.q_role : null);
			m_SelJob = -1;
			for (int i = 0; i < m_Items.Count; i++)
			{
				Destroy(m_Items[i].gameObject);
			}
			m_Items.Clear();
			int curJob = BattleMgr.GetInstance().V_UserModel.V_Job;
			if (m_JobTemplate != null)
			{
				m_JobTemplate.gameObject.SetActive(false);
				GameObject parent = m_JobGrid != null ? m_JobGrid.gameObject : m_JobTemplate.transform.parent.gameObject;
				for (int i = 0; i < m_Jobs.Count; i++)
				{
					GameObject go = NGUITools.AddChild(parent, m_JobTemplate.gameObject);
					go.SetActive(true);
					ItemJobChoose item = go.GetComponent<ItemJobChoose>();
					item.SetData(m_Jobs[i], UtilJob.GetJobNameByJobIdx(m_Jobs[i]), m_Jobs[i] == curJob);
					item.SetClickCallBack(OnChooseJob);
					m_Items.Add(item);
				}
				if (m_JobGrid != null)
				{
					m_JobGrid.Reposition();
				}
			}
			// The first job that is not the current one is chosen to start with.
			for (int i = 0; i < m_Jobs.Count; i++)
			{
				if (m_Jobs[i] != curJob)
				{
					F_SelectJob(m_Jobs[i]);
					break;
				}
			}
			RefreshConfirm();
		}

		/// <summary>Chooses a listed job other than the player's own.</summary>
		public void F_SelectJob(int pJob)
		{
			int idx = m_Jobs.IndexOf(pJob);
			if (idx < 0 || pJob == BattleMgr.GetInstance().V_UserModel.V_Job)
			{
				return;
			}
			m_SelJob = pJob;
			for (int i = 0; i < m_Items.Count; i++)
			{
				m_Items[i].BeSelected(i == idx);
			}
			if (m_SelJobLabel != null)
			{
				m_SelJobLabel.text = UtilJob.GetJobNameByJobIdx(pJob);
			}
			ShowModel(idx);
			RefreshConfirm();
		}

		/// <summary>Sends the change to the chosen job with the card; nothing before a job is chosen.</summary>
		public void F_OnClickConfirm()
		{
			if (m_SelJob < 0 || m_ItemId == 0)
			{
				return;
			}
			JobChangeMgr.GetInstance().V_NetLogic.F_ReqChangeJob(m_SelJob, m_ItemId);
		}

		private void OnChooseJob(int pJob, string pName, GameObject pGo)
		{
			F_SelectJob(pJob);
		}

		private void ShowModel(int pIdx)
		{
			if (m_Preview == null || m_Convert == null)
			{
				return;
			}
			int curJob = BattleMgr.GetInstance().V_UserModel.V_Job;
			CConvertShow show = DBMgr.GetInstance().V_JobConvertDB.F_GetShowByItemAndJob(m_Convert.q_itemid, curJob.ToString());
			List<int> models = ParseIds(show != null ? show.q_show : null);
			if (pIdx < 0 || pIdx >= models.Count)
			{
				return;
			}
			CConvertModel model = DBMgr.GetInstance().V_JobConvertDB.F_GetRoleConvertModelPreview(models[pIdx]);
			if (model != null)
			{
				m_Preview.CreateModel(model);
			}
		}

		private void RefreshConfirm()
		{
			if (m_ConfirmBtn != null)
			{
				m_ConfirmBtn.isEnabled = m_SelJob >= 0;
			}
		}

		/// <summary>Ids of a list written with ';', ',', '|' or '_' between them; others are skipped.</summary>
		private static List<int> ParseIds(string pStr)
		{
			List<int> ids = new List<int>();
			if (string.IsNullOrEmpty(pStr))
			{
				return ids;
			}
			string[] parts = pStr.Split(new char[] { ';', ',', '|', '_' }, StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < parts.Length; i++)
			{
				int id;
				if (int.TryParse(parts[i].Trim(), out id))
				{
					ids.Add(id);
				}
			}
			return ids;
		}
	}
}
