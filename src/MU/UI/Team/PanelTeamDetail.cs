using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using UnityEngine;

namespace MU.UI
{
    /// <summary>
    /// The team part of the main-UI / dungeon side panels: the member count and the create / leave
    /// buttons. TeamModel calls the static refreshteamBtn whenever the member list changes; it
    /// refreshes the panels that are currently enabled.
    /// </summary>
    public class PanelTeamDetail : MonoBehaviour
    {
        private static readonly System.Collections.Generic.List<PanelTeamDetail> s_Panels = new System.Collections.Generic.List<PanelTeamDetail>();

        [SerializeField]
        private GameObject m_CreateBtn;
        [SerializeField]
        private GameObject m_LeaveBtn;
        [SerializeField]
        private UILabel m_NumLabel;

        void OnEnable()
        {
            if (!s_Panels.Contains(this))
            {
                s_Panels.Add(this);
            }
            F_RefreshBtn();
        }

        void OnDisable()
        {
            s_Panels.Remove(this);
        }

        public static void refreshteamBtn()
        {
            for (int i = s_Panels.Count - 1; i >= 0; i--)
            {
                if (s_Panels[i] == null)
                {
                    s_Panels.RemoveAt(i);
                    continue;
                }
                s_Panels[i].F_RefreshBtn();
            }
        }

        public void F_RefreshBtn()
        {
            TeamModel model = TeamMgr.GetInstance().V_Model;
            bool haveTeam = model.F_HaveTeam();
            if (m_CreateBtn != null)
            {
                m_CreateBtn.SetActive(!haveTeam);
            }
            if (m_LeaveBtn != null)
            {
                m_LeaveBtn.SetActive(haveTeam);
            }
            if (m_NumLabel != null)
            {
                m_NumLabel.text = model.F_GetTeamMemberCount() + "/" + TeamModel.V_TeamMemberMax;
            }
        }
    }
}
