using System.Collections.Generic;
using Core.Panel;
using MU.Common;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using MU.Tool;
using UnityEngine;

namespace MU.UI.activity
{
	/// <summary>
	/// One event card of an activity list (daily, timed or holiday events): the event's name,
	/// icon, level and open days, its progress and activity points from the model's
	/// CActivityData, and a finished or locked mark. Clicking the card opens the event's tip
	/// window; the go button jumps to the event's screen (q_open_ui).
	/// </summary>
	public class ActivityItemView : BaseMonoBehaviour
	{
		[SerializeField]
		private UILabel m_NameLabel;
		[SerializeField]
		private UISprite m_Icon;
		[SerializeField]
		private UILabel m_LevelLabel;
		[SerializeField]
		private UILabel m_TimeLabel;
		[SerializeField]
		private UILabel m_ProgressLabel;
		[SerializeField]
		private UILabel m_ActiveValLabel;
		[SerializeField]
		private GameObject m_FinishMark;
		[SerializeField]
		private GameObject m_LockMark;
		[SerializeField]
		private GameObject m_RedDot;
		[SerializeField]
		private GameObject m_ChooseMark;
		[SerializeField]
		private GameObject m_GuideEffect;
		[SerializeField]
		private UIButton m_GoBtn;

		private PanelActivityBase m_Parent;
		private bool m_IsGuide;
		private CActiveEvent m_Cfg;
		private EM_ActivityStyle m_Style;

		public CActiveEvent V_Cfg
		{
			get { return m_Cfg; }
		}

		void Start()
		{
			if (m_GoBtn != null)
			{
				EventDelegate.Set(m_GoBtn.onClick, OnClickGo);
			}
		}

		public void F_SetParent(PanelActivityBase parent)
		{
			m_Parent = parent;
		}

		public void F_SetIsGuide(bool isGuide)
		{
			m_IsGuide = isGuide;
		}

		public void F_Refresh(CActiveEvent cfg, EM_ActivityStyle style)
		{
			m_Cfg = cfg;
			m_Style = style;
			if (cfg == null)
			{
				return;
			}
			if (m_NameLabel != null)
			{
				m_NameLabel.text = cfg.q_name;
			}
			if (m_Icon != null && !string.IsNullOrEmpty(cfg.q_icon))
			{
				string iconPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.BagItemIcon, cfg.q_icon);
				AtlasHelper.GetInstance().F_ChangeImageAtlas(m_Icon, iconPath, false, cfg.q_icon);
			}
			if (m_LevelLabel != null)
			{
				m_LevelLabel.text = cfg.q_level.ToString();
			}
			if (m_TimeLabel != null)
			{
				m_TimeLabel.text = GetOpenDaysText(cfg);
			}
			// A list opened to point at one event flashes it afterwards (F_ShowGuideEffect);
			// otherwise no card flashes.
			if (!m_IsGuide)
			{
				F_ShowGuideEffect(false);
			}
			F_RefreshData();
		}

		/// <summary>
		/// Progress, activity points and the finished / locked marks, from the model's data.
		/// </summary>
		public void F_RefreshData()
		{
			if (m_Cfg == null)
			{
				return;
			}
			CActivityData data = ActivityMgr.GetInstance().V_Model.F_GetActivityData(m_Cfg.q_id);
			bool isOpen = data != null && data.V_IsOpen;
			bool isFinish = data != null && data.V_IsFinish && !ActivityConfigDB.IsCanHelp(m_Cfg.q_can_help);
			if (m_ProgressLabel != null)
			{
				int progress = data == null ? 0 : data.V_Progress;
				int total = data == null ? 0 : data.V_TotalCnt;
				m_ProgressLabel.gameObject.SetActive(total > 0);
				m_ProgressLabel.text = string.Format("{0}/{1}", progress, total);
			}
			if (m_ActiveValLabel != null)
			{
				int val = data == null ? 0 : data.V_ActiveVal;
				int total = data == null ? 0 : data.V_totalActiveVal;
				m_ActiveValLabel.gameObject.SetActive(total > 0);
				m_ActiveValLabel.text = string.Format("{0}/{1}", val, total);
			}
			if (m_FinishMark != null)
			{
				m_FinishMark.SetActive(isOpen && isFinish);
			}
			if (m_LockMark != null)
			{
				m_LockMark.SetActive(!isOpen);
			}
			if (m_GoBtn != null)
			{
				m_GoBtn.gameObject.SetActive(isOpen && !isFinish);
			}
			if (m_RedDot != null)
			{
				m_RedDot.SetActive(data != null && data.V_IsShowDot);
			}
		}

		/// <summary>
		/// The "always show this event's icon" choice of the player.
		/// </summary>
		public void F_RefreshState(bool isChoose)
		{
			if (m_ChooseMark != null)
			{
				m_ChooseMark.SetActive(isChoose);
			}
			UIToggle tog = GetComponentInChildren<UIToggle>();
			if (tog != null)
			{
				tog.value = isChoose;
			}
		}

		public void F_ShowGuideEffect(bool show)
		{
			if (m_GuideEffect != null)
			{
				m_GuideEffect.SetActive(show);
			}
		}

		/// <summary>
		/// Makes the go button (or the card) the target of the given guide.
		/// </summary>
		public void F_AddGuide(EM_GuideType guideType)
		{
			GameObject target = m_GoBtn != null ? m_GoBtn.gameObject : gameObject;
			UIGuideView guide = target.GetComponent<UIGuideView>();
			if (guide == null)
			{
				guide = target.AddComponent<UIGuideView>();
			}
			if (!guide.V_GuildId.Contains((int)guideType))
			{
				guide.V_GuildId.Add((int)guideType);
			}
		}

		void OnClick()
		{
			if (m_Cfg == null)
			{
				return;
			}
			CActiveEvent cfg = m_Cfg;
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinActivityTips, false, delegate (BaseWindow win)
			{
				WinActivityTips tips = win as WinActivityTips;
				if (tips != null)
				{
					tips.F_Refresh(cfg);
				}
			});
		}

		void OnClickGo()
		{
			if (m_Cfg == null || string.IsNullOrEmpty(m_Cfg.q_open_ui))
			{
				return;
			}
			if (m_Cfg.q_close_ui == 1)
			{
				UIManager.GetInstance().F_CloseWin(EM_WinType.WinActivity);
			}
			Util.F_FastToOtherPanel(m_Cfg.q_open_ui);
		}

		/// <summary>
		/// "-1" is every day; otherwise the localized open days joined.
		/// </summary>
		static string GetOpenDaysText(CActiveEvent cfg)
		{
			if (string.IsNullOrEmpty(cfg.q_open_time) || cfg.q_open_time == "-1")
			{
				return Localization.Get("Activity_AllDay");
			}
			Dictionary<int, string> times = GetOpenTimes(cfg);
			if (times.ContainsKey(-1))
			{
				return Localization.Get("Activity_AllDay");
			}
			List<int> keys = new List<int>(times.Keys);
			keys.Sort();
			List<string> days = new List<string>();
			for (int i = 0; i < keys.Count; i++)
			{
				days.Add(Localization.Get("Activity_Day_" + keys[i]));
			}
			return string.Join(",", days.ToArray());
		}

		/// <summary>
		/// The open days of an event and each day's time text, from q_open_time: "day_time"
		/// entries joined by '|' (a day of -1 is every day, a repeated day keeps the last time);
		/// "base@id#alt" uses alt while the cross-server activity id is open. "-1" or an empty
		/// field gives day -1 with no time.
		/// </summary>
		public static Dictionary<int, string> GetOpenTimes(CActiveEvent cfg)
		{
			Dictionary<int, string> ret = new Dictionary<int, string>();
			if (cfg == null)
			{
				return ret;
			}
			string total = cfg.q_open_time;
			if (string.IsNullOrEmpty(total) || total == "-1")
			{
				ret[-1] = string.Empty;
				return ret;
			}
			string[] parts = total.Split('@');
			if (parts.Length > 1)
			{
				total = parts[0];
				string[] grps = parts[1].Split('#');
				int crossId;
				if (grps.Length > 1 && int.TryParse(grps[0], out crossId)
					&& ActivityMgr.GetInstance().V_Model.F_IsCrossServerActivityOpened(crossId))
				{
					total = grps[1];
				}
			}
			string[] entries = total.Split('|');
			for (int i = 0; i < entries.Length; i++)
			{
				if (string.IsNullOrEmpty(entries[i]))
				{
					continue;
				}
				string[] tt = entries[i].Split('_');
				int day;
				if (!int.TryParse(tt[0], out day))
				{
					continue;
				}
				ret[day] = tt.Length > 1 ? tt[1] : string.Empty;
			}
			return ret;
		}
	}
}
