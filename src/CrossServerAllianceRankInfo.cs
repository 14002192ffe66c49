/*
 * Fills one row of the guild war ranking list from a GuildWarRank record. It colours all four
 * labels green for the local player's own row and white for any other row, then writes rank, name,
 * kill count and mcount.
 */
using MU;
using MU.Scence.Battle;
using MU.Data;
using MU.Data.Net;

public class CrossServerAllianceRankInfo : UnityEngine.MonoBehaviour
{

    [UnityEngine.SerializeField]
    UILabel m_RankL;
    [UnityEngine.SerializeField]
    UILabel m_PlayerNameL;
    [UnityEngine.SerializeField]
    UILabel m_KillNumL;
    [UnityEngine.SerializeField]
    UILabel m_ContinueNumL;

    GuildWarRank m_info = null;

    /// <summary>
    /// A null record is stored as null and the labels keep whatever they showed before.
    /// </summary>
    public void F_SetData(GuildWarRank info)
    {
        m_info = info;
        if(m_info != null)
        {
            if(BattleMgr.GetInstance().V_UserModel.V_ID == m_info.playerId)
            {
                m_RankL.color = UnityEngine.Color.green;
                m_PlayerNameL.color = UnityEngine.Color.green;
                m_KillNumL.color = UnityEngine.Color.green;
                m_ContinueNumL.color = UnityEngine.Color.green;
            }
            else
            {
                m_RankL.color = UnityEngine.Color.white;
                m_PlayerNameL.color = UnityEngine.Color.white;
                m_KillNumL.color = UnityEngine.Color.white;
                m_ContinueNumL.color = UnityEngine.Color.white;
            }
            m_RankL.text = m_info.rank.ToString();
            // With a '.' in the name, only the second segment is shown: "s1.Name" gives "Name" and
            // "a.b.c" gives "b". A name without a dot is shown whole.
            m_PlayerNameL.text = m_info.name.Split('.').Length > 1 ? m_info.name.Split('.')[1] : m_info.name;
            m_KillNumL.text = m_info.count.ToString();
            m_ContinueNumL.text = m_info.mcount.ToString();
        }
    }
}
