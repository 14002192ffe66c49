using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using UnityEngine;

/// <summary>
/// One row of a season ranking list (cross-server ladder, rank type 1, or titans war, rank
/// type 2), filled from the rank service's CrossServerRankInfo: place (top three by medal
/// sprite), name, server, level, fight power, wins and losses, and the season score. The
/// player's own row is highlighted. V_SessionId is the season the list was asked for; a touch on a
/// row shows that player's worn equipment of that season.
/// </summary>
public class CrossServerRankInfoItem : BaseMonoBehaviour
{
	/// <summary>Season of the rank list being shown; -1 when no list is open.</summary>
	public static int V_SessionId = -1;

	[SerializeField]
	private UILabel m_RankLabel;
	[SerializeField]
	private UISprite m_RankSprite;
	[SerializeField]
	private UILabel m_NameLabel;
	[SerializeField]
	private UILabel m_ServerLabel;
	[SerializeField]
	private UILabel m_LevelLabel;
	[SerializeField]
	private UILabel m_PowerLabel;
	[SerializeField]
	private UILabel m_WinLoseLabel;
	[SerializeField]
	private UILabel m_ScoreLabel;
	[SerializeField]
	private GameObject m_SelfMark;

	private CrossServerRankInfo m_Info;

	public CrossServerRankInfo V_Info
	{
		get { return m_Info; }
	}

	public void F_MsgIn(CrossServerRankInfo info, int rankType)
	{
		m_Info = info;
		if (info == null)
		{
			return;
		}
		bool medal = info.rank >= 1 && info.rank <= 3;
		if (m_RankSprite != null)
		{
			m_RankSprite.gameObject.SetActive(medal);
			if (medal)
			{
				m_RankSprite.spriteName = "paiming_0" + info.rank;
			}
		}
		if (m_RankLabel != null)
		{
			m_RankLabel.gameObject.SetActive(!medal);
			m_RankLabel.text = info.rank.ToString();
		}
		if (m_NameLabel != null)
		{
			m_NameLabel.text = info.name;
		}
		if (m_ServerLabel != null)
		{
			m_ServerLabel.text = string.IsNullOrEmpty(info.pidname) ? info.serverName : info.pidname + " " + info.serverName;
		}
		if (m_LevelLabel != null)
		{
			m_LevelLabel.text = info.level.ToString();
		}
		if (m_PowerLabel != null)
		{
			m_PowerLabel.text = info.power.ToString();
		}
		if (m_WinLoseLabel != null)
		{
			m_WinLoseLabel.text = string.Format("{0}/{1}", info.victory, info.lose);
		}
		if (m_ScoreLabel != null)
		{
			// The ladder ranks by ladder score; the titans war by its points.
			m_ScoreLabel.text = rankType == 1 ? info.ladderScore.ToString() : info.ladderPoint.ToString();
		}
		if (m_SelfMark != null)
		{
			m_SelfMark.SetActive(info.personId == BattleMgr.GetInstance().V_UserModel.V_ID);
		}
	}

	/// <summary>
	/// A touch on the row asks the rank service for that player's worn equipment in the list's season
	/// (V_SessionId); its answer opens WinOtherBagEquip (CrossServerModel.F_InitOtherPlayerInfo).
	/// </summary>
	private void OnClick()
	{
		if (m_Info != null)
		{
			TitansWarMgr.GetInstance().V_NetLogic.F_ToReqOtherPlayerInfo(V_SessionId, m_Info.personId);
		}
	}
}
