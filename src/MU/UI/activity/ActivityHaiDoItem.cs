using MU.Data.Config;
using MU.Data.Net;
using MU.Manager;
using UnityEngine;

namespace MU.UI.activity
{
	/// <summary>
	/// One daily score task of the ceremony tab: the task's name, the score gained today
	/// against the task's limit (CMagicianAtivity.q_num_limit), and a done mark once the
	/// limit is reached.
	/// </summary>
	public class ActivityHaiDoItem : BaseMonoBehaviour
	{
		[SerializeField]
		private UILabel m_NameLabel;
		[SerializeField]
		private UILabel m_ScoreLabel;
		[SerializeField]
		private UISlider m_Progress;
		[SerializeField]
		private GameObject m_FinishMark;

		private ScoreGainInfo m_Info;

		public ScoreGainInfo V_Info
		{
			get { return m_Info; }
		}

		public void F_SetData(ScoreGainInfo info)
		{
			m_Info = info;
			if (info == null)
			{
				return;
			}
			CMagicianAtivity cfg = DBMgr.GetInstance().V_MageActivityDB.F_GetMageConfigInfo(info.type);
			int limit = cfg == null ? 0 : cfg.q_num_limit;
			if (m_NameLabel != null)
			{
				// The task names are texts of the localization table, one per task type.
				m_NameLabel.text = Localization.Get("design_mage_task_" + info.type);
			}
			if (m_ScoreLabel != null)
			{
				m_ScoreLabel.text = limit > 0 ? string.Format("{0}/{1}", info.gainedScore, limit) : info.gainedScore.ToString();
			}
			if (m_Progress != null)
			{
				m_Progress.value = limit > 0 ? Mathf.Clamp01((float)info.gainedScore / limit) : 0f;
			}
			if (m_FinishMark != null)
			{
				m_FinishMark.SetActive(limit > 0 && info.gainedScore >= limit);
			}
		}
	}
}
