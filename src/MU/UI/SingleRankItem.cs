using MU.Common;
using MU.Scence.Battle.Model;
using UnityEngine;

namespace MU.UI
{
	/// <summary>
	/// One row of a ranking list (WinSingleRank, PanelRank): place, name, class and value of a
	/// MyRankInfo. The first three places show a medal instead of the number. Names of other
	/// servers come as "S2.Name"; only the name is shown.
	/// </summary>
	public class SingleRankItem : BaseMonoBehaviour
	{
		[SerializeField]
		private UILabel m_rankLabel;
		[SerializeField]
		private UISprite m_medalSprite;
		[SerializeField]
		private UILabel m_nameLabel;
		[SerializeField]
		private UILabel m_jobLabel;
		[SerializeField]
		private UILabel m_valueLabel;

		private static readonly string[] s_Medals = { "tongyong_0299", "tongyong_0300", "tongyong_0301" };

		private MyRankInfo m_Info;

		public MyRankInfo V_Info
		{
			get { return m_Info; }
		}

		public void F_MsgIn(MyRankInfo pInfo)
		{
			m_Info = pInfo;
			// V_Rank is the 1-based place (ActivityModel.F_SetRankInfo).
			int place = pInfo.V_Rank;
			bool medal = place >= 1 && place <= s_Medals.Length;
			if (m_medalSprite != null)
			{
				m_medalSprite.gameObject.SetActive(medal);
				if (medal)
				{
					m_medalSprite.spriteName = s_Medals[place - 1];
				}
			}
			m_rankLabel.text = medal ? string.Empty : place.ToString();
			string name = pInfo.V_Name ?? string.Empty;
			m_nameLabel.text = name.Substring(name.IndexOf('.') + 1);
			if (m_jobLabel != null)
			{
				m_jobLabel.text = UtilJob.F_GetJosDec(pInfo.V_Job);
			}
			m_valueLabel.text = pInfo.V_Value.ToString();
		}
	}
}
