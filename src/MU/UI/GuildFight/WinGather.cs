using Core.Panel;
using MU.Define;
using UnityEngine;

namespace MU.UI
{
	/// <summary>
	/// Gather (crystal / flag occupy) progress: F_SetProcessTime starts the bar, which fills over
	/// the needed duration in milliseconds, with the time left beside it. The server ends the
	/// gather (a stop message closes the window through GuildNetLogic); the bar only shows it.
	/// </summary>
	public class WinGather : BaseWindow
	{
		[SerializeField]
		private UIProgressBar m_ProcessBar;
		[SerializeField]
		private UILabel m_TimeLabel;
		[SerializeField]
		private UILabel m_HeadLabel;

		private float m_StartTime;
		private float m_Duration;
		private bool m_Running;

		/// <summary>Part of the gather done, 0 to 1.</summary>
		public float V_Progress
		{
			get
			{
				if (m_Duration <= 0f)
				{
					return m_Running ? 1f : 0f;
				}
				return Mathf.Clamp01((Time.realtimeSinceStartup - m_StartTime) / m_Duration);
			}
		}

		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinGather;
		}

		public override bool F_CheckCanOpen()
		{
			return true;
		}

		/// <summary>Starts the bar from empty; pNeedDuration in milliseconds.</summary>
		public void F_SetProcessTime(int pNeedDuration)
		{
			m_Duration = Mathf.Max(0, pNeedDuration) / 1000f;
			m_StartTime = Time.realtimeSinceStartup;
			m_Running = true;
			RefreshBar();
		}

		/// <summary>Header over the bar (the NPC's description for crystal NPCs).</summary>
		public void SetHeadText(string pText)
		{
			if (m_HeadLabel != null)
			{
				m_HeadLabel.text = pText;
				m_HeadLabel.gameObject.SetActive(!string.IsNullOrEmpty(pText));
			}
		}

		private void Update()
		{
			if (m_Running)
			{
				RefreshBar();
			}
		}

		private void RefreshBar()
		{
			float progress = V_Progress;
			if (m_ProcessBar != null)
			{
				m_ProcessBar.value = progress;
			}
			if (m_TimeLabel != null)
			{
				float left = m_Duration * (1f - progress);
				m_TimeLabel.text = string.Format("{0:0.0}s", left);
			}
		}
	}
}
