using System.Collections.Generic;
using Core.Panel;
using MU.Common;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using UnityEngine;

namespace MU.UI.activity
{
	/// <summary>
	/// One carnival task row: its text and icon, times done against the count the current floor
	/// asks (q_frequency, "floor_count" pairs), the tickets it gives (q_number), a done mark,
	/// and a go button that opens the task's screen (q_open_ui).
	/// </summary>
	public class CarnivalTaskItem : BaseMonoBehaviour
	{
		[SerializeField]
		private UILabel m_DescLabel;
		[SerializeField]
		private UISprite m_Icon;
		[SerializeField]
		private UILabel m_ProgressLabel;
		[SerializeField]
		private UILabel m_TicketLabel;
		[SerializeField]
		private GameObject m_FinishMark;
		[SerializeField]
		private UIButton m_GoBtn;

		private CCarnivalTask m_Cfg;
		private int m_Index;

		void Start()
		{
			if (m_GoBtn != null)
			{
				EventDelegate.Set(m_GoBtn.onClick, OnClickGo);
			}
		}

		public void F_SetData(int floor, int times, CCarnivalTask cfg, int index)
		{
			m_Cfg = cfg;
			m_Index = index;
			if (cfg == null)
			{
				return;
			}
			int need = F_GetFrequency(floor, cfg.q_frequency);
			bool finish = need > 0 && times >= need;
			if (m_DescLabel != null)
			{
				m_DescLabel.text = cfg.q_txt;
			}
			if (m_Icon != null && !string.IsNullOrEmpty(cfg.q_icon))
			{
				m_Icon.spriteName = cfg.q_icon;
			}
			if (m_ProgressLabel != null)
			{
				m_ProgressLabel.text = string.Format("{0}{1}/{2}[-]", finish ? "[1eff00]" : "[ff0000]", Mathf.Min(times, need), need);
			}
			if (m_TicketLabel != null)
			{
				m_TicketLabel.text = cfg.q_number.ToString();
			}
			if (m_FinishMark != null)
			{
				m_FinishMark.SetActive(finish);
			}
			if (m_GoBtn != null)
			{
				m_GoBtn.gameObject.SetActive(!finish && !string.IsNullOrEmpty(cfg.q_open_ui));
			}
		}

		/// <summary>
		/// The count of the highest listed floor not above floor ("1_3;5_6" gives 3 at floor 4,
		/// 6 at floor 7); 0 below the lowest one.
		/// </summary>
		public static int F_GetFrequency(int floor, string frequency)
		{
			if (string.IsNullOrEmpty(frequency))
			{
				return 0;
			}
			int bestFloor = 0;
			int count = 0;
			string[] pairs = frequency.Split(';');
			for (int i = 0; i < pairs.Length; i++)
			{
				string[] kv = pairs[i].Split('_');
				int f, c;
				if (kv.Length < 2 || !int.TryParse(kv[0], out f) || !int.TryParse(kv[1], out c))
				{
					continue;
				}
				if (f <= floor && f > bestFloor)
				{
					bestFloor = f;
					count = c;
				}
			}
			return count;
		}

		void OnClickGo()
		{
			if (m_Cfg == null || string.IsNullOrEmpty(m_Cfg.q_open_ui))
			{
				return;
			}
			Util.F_FastToOtherPanel(m_Cfg.q_open_ui);
		}
	}
}
