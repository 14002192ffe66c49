/*
 * Lists the nearby players that can be invited, once in Start through F_Refresh; this code does
 * not rebuild the list later. F_GetInvitablePlayers filters the entity model's near players. Each
 * row is a clone of a hidden template label, and its click sends an invite for that player's id.
 */
using System.Collections.Generic;
using Core.Panel;
using MU.Define;
using MU.Entity;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using UnityEngine;

namespace MU.UI
{
    /// <summary>
    /// 附近玩家 window (EM_WinType.WinTeamNearPlayer): the players around the user (the entity
    /// model's near players, less the user and the teammates); a click on one invites them to the
    /// team (TeamNetLogic.F_ReqInvitePlayer).
    /// </summary>
    public class WinTeamNearPlayer : BaseWindow
    {
        [SerializeField]
        private UIGrid m_Grid;
        [SerializeField]
        private UILabel m_ItemTemplate;
        [SerializeField]
        private UILabel m_EmptyLabel;

        /// <summary>
        /// Clones from the last F_Refresh, destroyed at the start of the next one.
        /// </summary>
        private List<GameObject> m_ItemObjs = new List<GameObject>();

        protected override void Start()
        {
            base.Start();
            if (m_ItemTemplate != null)
            {
                m_ItemTemplate.gameObject.SetActive(false);
            }
            F_Refresh();
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinTeamNearPlayer;
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        /// <summary>
        /// The near players that can be invited: not the user, not already in the team.
        /// </summary>
        public static List<Player> F_GetInvitablePlayers()
        {
            List<Player> list = new List<Player>();
            long userId = BattleMgr.GetInstance().V_UserModel.V_ID;
            TeamModel team = TeamMgr.GetInstance().V_Model;
            foreach (KeyValuePair<long, Player> pair in BattleMgr.GetInstance().V_EntityModel.V_NearPlayer)
            {
                // Skips the user, null entries and current teammates. Example: near players {user,
                // teammate, stranger} leave only the stranger.
                if (pair.Key == userId || pair.Value == null || team.F_IsTeammate(pair.Key))
                {
                    continue;
                }
                list.Add(pair.Value);
            }
            return list;
        }

        public void F_Refresh()
        {
            // Old rows go first, so a second refresh never doubles the list.
            for (int i = 0; i < m_ItemObjs.Count; i++)
            {
                Destroy(m_ItemObjs[i]);
            }
            m_ItemObjs.Clear();
            List<Player> players = F_GetInvitablePlayers();
            if (m_EmptyLabel != null)
            {
                // The empty note depends only on the count, so it still shows even when no
                // template exists.
                m_EmptyLabel.gameObject.SetActive(players.Count == 0);
            }
            if (m_ItemTemplate == null)
            {
                return;
            }
            // Without a grid, the rows go under the template's parent.
            GameObject parent = m_Grid != null ? m_Grid.gameObject : m_ItemTemplate.transform.parent.gameObject;
            for (int i = 0; i < players.Count; i++)
            {
                Player player = players[i];
                GameObject go = NGUITools.AddChild(parent, m_ItemTemplate.gameObject);
                go.name = "item" + i;
                go.SetActive(true);
                go.GetComponent<UILabel>().text = player.V_Name + "  Lv." + player.V_Level;
                // The id is copied per loop pass so each row's click invites its own player.
                long id = player.V_ID;
                UIEventListener.Get(go).onClick = delegate (GameObject g)
                {
                    TeamMgr.GetInstance().V_NetLogic.F_ReqInvitePlayer(id, 0);
                };
                m_ItemObjs.Add(go);
            }
            if (m_Grid != null)
            {
                m_Grid.Reposition();
            }
        }
    }
}
