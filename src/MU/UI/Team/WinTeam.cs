/*
 * Builds the team window from TeamModel and keeps it in step with the model's member-list event.
 * F_ShowMyTeamTab switches between the two tab objects, and passing false is how the pre-team tab
 * is shown. Both lists go through FillList, which destroys the clones it made last time and copies
 * a hidden template label once per text line. m_MemberObjs and m_QuickTeamObjs each belong to one
 * list. The quick-team tab first draws whatever list the net logic already holds, then asks for a
 * fresh one.
 */
using System.Collections.Generic;
using Core.Panel;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using UnityEngine;

namespace MU.UI
{
    /// <summary>
    /// 组队 window (EM_WinType.WinTeam). Two tabs: my team (the members of TeamModel, captain
    /// first, with create / leave / nearby-players buttons; shown on opening) and the pre-team tab with the quick-team
    /// list from the server (a click on a team applies to join it). It follows TeamModel's
    /// RefreshMemberList event; TeamNetLogic refreshes the quick-team list when the server's list
    /// arrives.
    /// </summary>
    public class WinTeam : BaseWindow
    {
        /// <summary>
        /// 队伍人数上限
        /// </summary>
        public static int V_MAXTeamMember
        {
            // Read from TeamModel on every call, so every "n/max" label in this window uses the
            // model's current limit.
            get { return TeamModel.V_TeamMemberMax; }
        }

        [SerializeField]
        private GameObject m_MyTeamTab;
        [SerializeField]
        private GameObject m_PreTeamTab;
        [SerializeField]
        private UIGrid m_MemberGrid;
        [SerializeField]
        private UILabel m_MemberTemplate;
        [SerializeField]
        private UIGrid m_QuickTeamGrid;
        [SerializeField]
        private UILabel m_QuickTeamTemplate;
        [SerializeField]
        private UILabel m_TeamNumLabel;
        [SerializeField]
        private UIButton m_CreateBtn;
        [SerializeField]
        private UIButton m_LeaveBtn;
        [SerializeField]
        private UIButton m_NearBtn;
        [SerializeField]
        private UIButton m_QuickTeamBtn;
        [SerializeField]
        private UIButton m_MyTeamBtn;

        /// <summary>
        /// Rows cloned by FillList, kept per list so that refilling one list never destroys the
        /// other's rows.
        /// </summary>
        private List<GameObject> m_MemberObjs = new List<GameObject>();
        private List<GameObject> m_QuickTeamObjs = new List<GameObject>();

        /// <summary>
        /// Looked up through TeamMgr on every use instead of being cached in a field.
        /// </summary>
        private TeamModel V_Model { get { return TeamMgr.GetInstance().V_Model; } }

        /// <summary>
        /// A team member counts as near when it is on the map the player is on.
        /// </summary>
        public static bool IsNearTeammate(TeamMemberInfo pInfo)
        {
            // A map id of 0 never counts, even if the current map id were also 0. Example: member
            // on map 1001 while the player is on 1001 gives true; a member with map id 0 gives
            // false.
            return pInfo != null && pInfo.membermapid != 0 && pInfo.membermapid == SceneMgr.GetInstance().V_CurrentMapId;
        }

        protected override void Start()
        {
            base.Start();
            Init(V_Model);
            BindModel(EM_Team.RefreshMemberList, OnRefreshMemberList);
            AddClick(m_CreateBtn, F_OnClickCreate);
            AddClick(m_LeaveBtn, F_OnClickLeave);
            AddClick(m_NearBtn, F_OnClickNear);
            AddClick(m_QuickTeamBtn, ShowPreTeam);
            AddClick(m_MyTeamBtn, delegate { F_ShowMyTeamTab(true); });
            // The templates are only sources for clones; FillList activates each copy it makes, so
            // hiding the originals keeps them out of the lists.
            if (m_MemberTemplate != null)
            {
                m_MemberTemplate.gameObject.SetActive(false);
            }
            if (m_QuickTeamTemplate != null)
            {
                m_QuickTeamTemplate.gameObject.SetActive(false);
            }
            // The window opens on the my-team tab, and this call also fills in the members.
            F_ShowMyTeamTab(true);
        }

        private static void AddClick(UIButton pBtn, EventDelegate.Callback pCall)
        {
            if (pBtn != null)
            {
                EventDelegate.Add(pBtn.onClick, pCall);
            }
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinTeam;
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        private void OnRefreshMemberList(params object[] args)
        {
            // Rebuilds only while the my-team tab is up, or when there is no tab object. A member
            // change during the pre-team tab does not switch tabs back.
            if (m_MyTeamTab == null || m_MyTeamTab.activeSelf)
            {
                F_ShowMyTeamTab(true);
            }
        }

        /// <summary>
        /// Shows (or hides) the my-team tab with the current members.
        /// </summary>
        public void F_ShowMyTeamTab(bool pShow)
        {
            if (m_MyTeamTab != null)
            {
                m_MyTeamTab.SetActive(pShow);
            }
            if (m_PreTeamTab != null)
            {
                m_PreTeamTab.SetActive(!pShow);
            }
            // Hiding returns before the member list is rebuilt, so its old rows stay until the tab
            // is shown again.
            if (!pShow)
            {
                return;
            }
            List<TeamMemberInfo> members = V_Model.V_TeamMember;
            List<string> lines = new List<string>();
            for (int i = 0; i < members.Count; i++)
            {
                TeamMemberInfo info = members[i];
                string line = info.membername + "  Lv." + info.memberlevel;
                // The first entry of V_TeamMember is the one marked as captain, so the model's
                // order decides the mark. Example: "Ann  Lv.50" becomes "[captain text] Ann
                // Lv.50".
                if (i == 0)
                {
                    line = "[" + Localization.Get("design_team_captain") + "] " + line;
                }
                // Only isonline == 0 adds the offline note; every other value shows nothing.
                if (info.isonline == 0)
                {
                    line += "  (" + Localization.Get("design_team_offline") + ")";
                }
                lines.Add(line);
            }
            FillList(m_MemberGrid, m_MemberTemplate, m_MemberObjs, lines, null);
            if (m_TeamNumLabel != null)
            {
                // Example: 3 members with a limit of 5 shows "3/5".
                m_TeamNumLabel.text = members.Count + "/" + V_MAXTeamMember;
            }
            // Create and leave are shown one at a time, so only the action that fits the current
            // state can be clicked.
            bool haveTeam = V_Model.F_HaveTeam();
            if (m_CreateBtn != null)
            {
                m_CreateBtn.gameObject.SetActive(!haveTeam);
            }
            if (m_LeaveBtn != null)
            {
                m_LeaveBtn.gameObject.SetActive(haveTeam);
            }
        }

        /// <summary>
        /// The pre-team tab: asks the server for the quick-team list; F_RefreshQuickTeamList shows
        /// it when it comes.
        /// </summary>
        public void ShowPreTeam()
        {
            // The cached list is drawn at once so the tab is not blank while the request is out.
            F_ShowMyTeamTab(false);
            F_RefreshQuickTeamList();
            TeamMgr.GetInstance().V_NetLogic.F_ReqQuickTeamList();
        }

        public void F_RefreshQuickTeamList()
        {
            ResGetQuickTeamListMessage list = TeamMgr.GetInstance().V_NetLogic.V_QuickTeamList;
            List<string> lines = new List<string>();
            List<long> ids = new List<long>();
            // With no list received yet, the grid is simply emptied.
            if (list != null)
            {
                for (int i = 0; i < list.quickTeams.Count; i++)
                {
                    QuickTeam team = list.quickTeams[i];
                    // Example line: a team "Ann", level 50, 2 members, limit 5 reads "Ann  Lv.50
                    // 2/5".
                    lines.Add(team.name + "  Lv." + team.level + "  " + team.teamSize + "/" + V_MAXTeamMember);
                    ids.Add(team.id);
                }
            }
            FillList(m_QuickTeamGrid, m_QuickTeamTemplate, m_QuickTeamObjs, lines, ids);
        }

        /// <summary>
        /// One copy of the template label per line; with ids, a click on a line applies to that team.
        /// </summary>
        private void FillList(UIGrid pGrid, UILabel pTemplate, List<GameObject> pObjs, List<string> pLines, List<long> pIds)
        {
            // Previous clones go first, so calling this again never doubles the rows.
            for (int i = 0; i < pObjs.Count; i++)
            {
                Destroy(pObjs[i]);
            }
            pObjs.Clear();
            // Without a template the old rows are still removed, but nothing new is built.
            if (pTemplate == null)
            {
                return;
            }
            // Without a grid, the clones are placed beside the template under its parent.
            GameObject parent = pGrid != null ? pGrid.gameObject : pTemplate.transform.parent.gameObject;
            for (int i = 0; i < pLines.Count; i++)
            {
                GameObject go = NGUITools.AddChild(parent, pTemplate.gameObject);
                go.name = "item" + i;
                go.SetActive(true);
                go.GetComponent<UILabel>().text = pLines[i];
                // pIds is indexed in step with pLines, so it must hold at least as many entries.
                if (pIds != null)
                {
                    // Copied into a local inside the loop so each row's click handler keeps its
                    // own team id instead of sharing one variable.
                    long teamId = pIds[i];
                    UIEventListener.Get(go).onClick = delegate (GameObject g)
                    {
                        TeamMgr.GetInstance().V_NetLogic.F_ReqApplyJoinTeam(teamId);
                    };
                }
                pObjs.Add(go);
            }
            if (pGrid != null)
            {
                pGrid.Reposition();
            }
        }

        public void F_OnClickCreate()
        {
            // Create is ignored when already in a team, and leave is ignored without one, matching
            // which button F_ShowMyTeamTab shows.
            if (V_Model.F_HaveTeam())
            {
                return;
            }
            // The model flag is set before the create request is sent.
            V_Model.V_IsCreatTeamOpenUI = true;
            TeamMgr.GetInstance().V_NetLogic.F_ReqCreateTeam(0);
        }

        public void F_OnClickLeave()
        {
            if (!V_Model.F_HaveTeam())
            {
                return;
            }
            // Sends the user's own id to leave the team.
            TeamMgr.GetInstance().V_NetLogic.F_ReqToleaveTeam(BattleMgr.GetInstance().V_UserModel.V_ID, 1);
        }

        public void F_OnClickNear()
        {
            // Opens the nearby-players window on top of this one.
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinTeamNearPlayer, false, null, true, false, false);
        }
    }
}
