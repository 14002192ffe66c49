using UnityEngine;
using MU.Scence.Battle;

namespace MU.UI.Boss
{
	/// <summary>
	/// One row of a boss loot log (PanelBossDropLogs, PanelBossDropLogs2): the log line already filled in by
	/// BossNetLogic.ToDropInfo, and the mark of a pinned ("top") line.
	/// </summary>
	public class BossDropLogItemView : MonoBehaviour
	{
		[SerializeField]
		private UILabel m_LblLog;
		[SerializeField]
		private GameObject m_TopMark;

		private CBossDropInfo m_Info;

		public CBossDropInfo V_Info
		{
			get { return m_Info; }
		}

		public void F_Refresh(CBossDropInfo info)
		{
			m_Info = info;
			if (m_LblLog != null)
			{
				m_LblLog.text = info == null ? string.Empty : info.V_Log;
			}
			if (m_TopMark != null)
			{
				m_TopMark.SetActive(info != null && info.V_IsTop);
			}
		}
	}
}
