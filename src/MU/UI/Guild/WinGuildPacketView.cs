/*
 * Shows the guild's packet list in a scrolling window and decides whether the player
 * packet-sending window may open. On Awake the window binds to the guild model, so each
 * GuildPacketChange message reruns F_Refresh; Start then prepares the scroll list once and does a
 * first refresh. F_Refresh reads m_PacketList from the guild model and resizes the scroll list,
 * and OnInitItem fills each loaded row from the same list by index. m_iItemNum keeps the count
 * from the previous refresh so that a shrinking list can be detected.
 */
using static Core.MVC.Notifier;
using Core.Panel;
using MU.Base.Guild;
using MU.Data.Config;
using MU.Define;
using MU.Guild;
using MU.Manager;
using MU.Scence.Battle;
using MU.UI.Base;
using System;
using UnityEngine;

namespace MU.UI.Guild
{
    public class WinGuildPacketView : BaseWindow
    {
        [SerializeField] private ScrollItemList m_ScrollItemList;

        /// <summary>
        /// Packet count seen at the last F_Refresh. It is compared with the new count to hide
        /// surplus rows and scroll back.
        /// </summary>
        int m_iItemNum = 0;

        protected override void Awake()
        {
            base.Awake();
            this.Init(MU.Guild.GuildMgr.GetInstance().v_model);
            BindModel(EM_GuildModelMsg.GuildPacketChange, ResGuildPacketChange);
        }

        protected override void Start()
        {
            base.Start();
            F_Init();
            F_Refresh();
        }

        override public EM_WinType F_GetWinType()
        {
            return EM_WinType.WinGuildPacket;
        }
        override public bool F_CheckCanOpen()
        {
            this.ShowSecondLevelWindowEffect();
            return true;
        }

        private void ResGuildPacketChange(params object[] obj)
        {
            F_Refresh();
        }

        #region 界面接口
        public void F_Init()
        {
            m_ScrollItemList.F_Init();
            m_ScrollItemList.F_UpdateItemList();
            m_ScrollItemList.F_SetItemLoadCallBack(OnInitItem);
            // F_Init runs only from Start, so this flag is cleared once each time the window
            // starts, not on later refreshes.
            MU.Guild.GuildMgr.GetInstance().v_model.V_GuildPacket.F_ClearPointFlag();
        }
        public void F_Refresh()
        {
            GuildPacket guildpacket = MU.Guild.GuildMgr.GetInstance().v_model.V_GuildPacket;
            // Every index below the current packet count is reset as a shown row.
            for (int i = 0; i < guildpacket.m_PacketList.Count; i++)
            {
                m_ScrollItemList.F_ResetItem(i, true);
            }
            // When the list shrank, for example from 5 to 3, index 3 is reset as hidden. That is
            // the first slot past the new end.
            if (guildpacket.m_PacketList.Count < m_iItemNum)
            {
                int lastindex = guildpacket.m_PacketList.Count;
                for (int i = guildpacket.m_PacketList.Count; i < m_iItemNum; i++)
                {
                    m_ScrollItemList.F_ResetItem(lastindex, false);
                }
            }
            m_ScrollItemList.F_UpdateItemList();
            // After a shrink the list jumps back to index 0, so the view starts again at the first
            // row.
            if (m_iItemNum > guildpacket.m_PacketList.Count)
            {
                m_ScrollItemList.F_ChangeIndex(0);
            }

            m_iItemNum = guildpacket.m_PacketList.Count;
        }
        private void OnInitItem(GameObject Obj, int iIndex)
        {
            GuildPacketItem item = Obj.GetComponent<GuildPacketItem>();
            GuildPacket model = MU.Guild.GuildMgr.GetInstance().v_model.V_GuildPacket;
            // Rows that the scroll list loads at or beyond the packet count keep their previous
            // content.
            if (iIndex < model.m_PacketList.Count)
            {
                item.F_Init(model.m_PacketList[iIndex]);
            }
        }
        #endregion

        #region 界面Action
        public void F_OpenExplain()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinGuildPacketExplain);
        }
        public void F_OpenPlayerSendRedPacket()
        {
            // The player's VIP level must reach the int value of global config 884. Otherwise
            // message 205016 is shown as a system tip, if that config exists, and nothing opens.
            int viplv = (int)MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.VIPLevel);
            int vipLimittLv = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(884).q_int_value;
            if (viplv < vipLimittLv)
            {
                CSystemmessage messCfg = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(205016);
                if (messCfg != null)
                {
                    object[] objs = { messCfg.q_system_message };
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, objs);
                }
                return;
            }
            // Opening also requires F_IsVipOverdue to return true. When it returns false, message
            // 205018 is shown instead and the method stops.
            if (!BattleMgr.GetInstance().V_VipNetLogic.V_Model.F_IsVipOverdue())
            {
                CSystemmessage systemInfo0 = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(205018);
                if (systemInfo0 != null)
                {
                    object[] objs = { systemInfo0.q_system_message };
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, objs);
                }
                return;
            }

            UIManager.GetInstance().F_ShowWin(EM_WinType.WinGuildPlayerPacketSend);
        }
        #endregion
    }
}
