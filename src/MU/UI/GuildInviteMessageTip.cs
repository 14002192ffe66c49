/*
 * Shows the number of pending guild invitations and hides itself when there are none; clicking
 * opens the guild invite window.
 */
namespace MU.UI
{
    using MU.Common;
    using MU.Data.Net;
    using MU.Define;
    using MU.Guild;
    using MU.Scence;
    using MU.Scence.Battle;
    using MU.UI.Puppet;
    using Core.MVC;
    using Core.Panel;
    using UnityEngine;

    public class GuildInviteMessageTip : Core.MVC.View
    {
        [UnityEngine.SerializeField]
        private UILabel m_NumLabel;

        void Start()
        {
            Init(MU.Guild.GuildMgr.GetInstance().v_model);

            BindModel(EM_GuildModelMsg.GuildInviteChange, F_GuildInviteChange);
            // Binding before this direct call keeps the tip in step with the invite list from the
            // start.
            F_GuildInviteChange();
        }

        void F_GuildInviteChange(params object[] args)
        {
            // A null list is treated like an empty one, so the tip hides instead of reading Count.
            if (MU.Guild.GuildMgr.GetInstance().v_model.V_InviteJoinGuildList == null || MU.Guild.GuildMgr.GetInstance().v_model.V_InviteJoinGuildList.Count == 0)
            {
                gameObject.SetActive(false);
            }
            else
            {
                gameObject.SetActive(true);
                m_NumLabel.text = MU.Guild.GuildMgr.GetInstance().v_model.V_InviteJoinGuildList.Count.ToString();
            }
        }

        private void OnClick()
        {
            Core.Panel.UIManager.GetInstance().F_ShowWin(EM_WinType.WinGuildInvite, true, null, true, false, false);
        }
    }
}
