/*
 * F_Init takes one server task record, looks up its config by info.config and falls back to
 * info.qid, then fills every widget from the pair. The config it caches is what OnClickGo later
 * reads, so the go button does nothing before F_Init has run or when neither id resolves a config.
 */
using MU.Common;
using MU.Data.Config;
using MU.Data.Net;
using MU.Manager;
using UnityEngine;

namespace MU.UI.activity
{
	/// <summary>
	/// One blessing task of the spring-festival tab (SpringFestivalEventBean, config
	/// CBlessActivities): its icon, times done against the task's q_num, the blessing each
	/// time gives, a done mark, and a go button opening the task's screen (q_ui).
	/// </summary>
	public class SpringFesActivityDoItem : BaseMonoBehaviour
	{
		[SerializeField]
		private UISprite m_Icon;
		[SerializeField]
		private UILabel m_NameLabel;
		[SerializeField]
		private UILabel m_ProgressLabel;
		[SerializeField]
		private UILabel m_BlessLabel;
		[SerializeField]
		private GameObject m_FinishMark;
		[SerializeField]
		private UIButton m_GoBtn;

		private SpringFestivalEventBean m_Event;
		private CBlessActivities m_Cfg;

		void Start()
		{
			if (m_GoBtn != null)
			{
				EventDelegate.Set(m_GoBtn.onClick, OnClickGo);
			}
		}

		public void F_Init(SpringFestivalEventBean info)
		{
			m_Event = info;
			if (info == null)
			{
				return;
			}
			CSpringFesActivityConfigDB db = DBMgr.GetInstance().V_SpringFestivalCfgDB;
			m_Cfg = db.F_GetActivityConfig(info.config);
			if (m_Cfg == null)
			{
				// A failed lookup by config is retried by qid; if both fail, m_Cfg stays null and
				// the row still shows the server's progress and blessing.
				m_Cfg = db.F_GetActivityConfig(info.qid);
			}
			// With no config or a q_num of 0, max is 0, so the task never counts as done.
			int max = m_Cfg != null ? m_Cfg.q_num : 0;
			bool finish = max > 0 && info.progress >= max;
			if (m_Icon != null && m_Cfg != null && !string.IsNullOrEmpty(m_Cfg.q_icon))
			{
				m_Icon.spriteName = m_Cfg.q_icon;
			}
			if (m_NameLabel != null && m_Cfg != null)
			{
				m_NameLabel.text = m_Cfg.q_function;
			}
			if (m_ProgressLabel != null)
			{
				// Progress is not clamped: q_num 5 with progress 7 shows "7/5"; with no target,
				// progress 3 shows just "3".
				m_ProgressLabel.text = max > 0 ? string.Format("{0}/{1}", info.progress, max) : info.progress.ToString();
			}
			if (m_BlessLabel != null)
			{
				m_BlessLabel.text = info.bless.ToString();
			}
			if (m_FinishMark != null)
			{
				m_FinishMark.SetActive(finish);
			}
			if (m_GoBtn != null)
			{
				m_GoBtn.gameObject.SetActive(!finish && m_Cfg != null && !string.IsNullOrEmpty(m_Cfg.q_ui));
			}
		}

		void OnClickGo()
		{
			if (m_Cfg != null && !string.IsNullOrEmpty(m_Cfg.q_ui))
			{
				Util.F_FastToOtherPanel(m_Cfg.q_ui);
			}
		}
	}
}
