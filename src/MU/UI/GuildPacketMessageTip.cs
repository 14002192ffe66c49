/*
 * Shows or hides a guild packet tip based on the guild packet model. The list, open and change
 * events all lead to Refresh, which asks F_PontTips whether to show the tip. Start makes no
 * refresh call itself, so visibility stays as set until the first event.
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

    public class GuildPacketMessageTip : Core.MVC.View
    {
        void Start()
        {
            Init(MU.Guild.GuildMgr.GetInstance().v_model);

            BindModel(EM_GuildModelMsg.GuildPacketList, OnGuildPacketList);
            BindModel(EM_GuildModelMsg.GuildPacketOpen, OnGuildPacketOpen);
            BindModel(EM_GuildModelMsg.GuildPacketChange, OnGuildPacketChange);
        }

        void OnGuildPacketOpen(params object[] args)
        {
            Refresh();
        }
        
        void OnGuildPacketList(params object[] args)
        {
            Refresh();
        }

        private void OnGuildPacketChange(params object[] args)
        {
            Refresh();
        }

        void Refresh()
        {
            // Visibility follows only F_PontTips; this tip shows no count.
            if (MU.Guild.GuildMgr.GetInstance().v_model.V_GuildPacket.F_PontTips())
            {
                gameObject.SetActive(true);
            }
            else
            {
                gameObject.SetActive(false);
            }
        }

        private void OnClick()
        {
            // Opens the packet window only when F_PacketOpen returns true, but hides the tip in
            // every case.
            if (MU.Guild.GuildMgr.GetInstance().v_model.V_GuildPacket.F_PacketOpen())
            {
                Core.Panel.UIManager.GetInstance().F_ShowWin(EM_WinType.WinGuildPacket, true, null, true, false, false);
            }
            gameObject.SetActive(false);
        }
    }
}
