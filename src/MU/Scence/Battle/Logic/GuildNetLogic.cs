/*
 * Connects the guild features to the server. F_Init registers a handler with the shared
 * MessagePool for each incoming guild, alliance, honor, red-packet, guild-store, fortress,
 * guild-king and gathering message it lists. The public Req methods build request messages and
 * send them through SocketManager. Most handlers write the received data into the singleton guild
 * model reached through GuildMgr, raise an EM_GuildModelMsg event and call F_RefeshPoint so views
 * and reminder markers redraw; the rest open or refresh windows through UIManager. Only one
 * instance field exists, DestroyGather, which links the stop-occupy handler to the asynchronous
 * gather-window open in the start-gather handler.
 */
using System;
using System.Collections.Generic;
using Core.Net.Sockets;
using Core.Panel;
using MU.Base.Guild;
using MU.Data.Config;
using MU.Data.Net;
using MU.Entity;
using MU.Manager;
using MU.Relation;
using MU.Scence;
using MU.Scence.Battle.EntityView;
using MU.Scence.GameResDownLoad;
using MU.Scence.GameResDownLoad.Model;
using MU.Task;
using MU.UI;
using MU.UI.Chat;
using MU.UI.Guild;
using MU.Bag;
using UnityEngine;

namespace MU.Scence.Battle.Logic
{
    /// <summary>
    /// Keeps almost no state of its own. Guild data lives in GuildMgr's model, player data in
    /// BattleMgr's user model, and screens in UIManager, so every handler and request here works
    /// against those singletons.
    /// </summary>
    public class GuildNetLogic
    {
        /// <summary>
        /// Set true when the server stops the local player's occupation and cleared just before a
        /// new gather window is opened. The WinGather open callback reads it, so a stop that lands
        /// before that callback runs closes the window again instead of showing progress.
        /// </summary>
        private bool DestroyGather;

        public GuildNetLogic()
        {
        }

        /// <summary>
        /// Pairs each numeric message id with a response type and a handler. Each handler casts its
        /// Message argument to the type given here, so an id, its type and its handler must be
        /// changed together. Responses only reach this class for ids registered here.
        /// </summary>
        public void F_Init()
        {
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(730348, typeof(ResApproveApplyMessage), F_ResApproveApplyMessage);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(730302, typeof(ResGuildInfoMessage), F_ResGuildInfoMessage);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(730301, typeof(ResGetGuildListMessage), F_ResGetGuildListMessage);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(730303, typeof(ResGetMemberListMessage), F_ResGetMemberListMessage);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(730340, typeof(ResGuildBulletinChangedMessage), F_ResGuildBulletinChangedMessage);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(730314, typeof(ResQuitGuildMessage), F_ResQuitGuildMessage);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(730345, typeof(ResExpelledMessage), F_ResExpelledMessage);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(730347, typeof(ResJoinedGuildMessage), F_ResJoinedGuildMessage);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(730342, typeof(ResMemberInfoChangedMessage), F_ResMemberInfoChangedMessage);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(730343, typeof(ResMemberJoinMessage), F_ResMemberJoinMessage);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(730344, typeof(ResMemberLeaveMessage), F_ResMemberLeaveMessage);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(730319, typeof(ResGuildTecInfoMessage), F_ResGuildTecInfoMessage);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(730316, typeof(ResUpgradeGuildMessage), F_ResUpgradeGuildMessage);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(730321, typeof(ResBannerBossInfoMessage), F_ResBannerBossInfoMessage);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(730352, typeof(ResGuildChangeBroadcastMessage), F_ResGuildChangeBroadcastMessage);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(730353, typeof(ResApplyRemovedMessage), F_ResApplyRemovedMessage);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(730354, typeof(ResSummonCountdownMessage), F_ResSummonCountdownMessage);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(730341, typeof(ResGuildContributionChangeMessage), F_ResGuildContributionChangeMessage);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(730355, typeof(ResGuildCreateResultMessage), F_ResGuildCreateResultMessage);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(730317, typeof(ResBannerBossCurrentHp), F_ResBannerBossCurrentHpMessage);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(700084, typeof(ResDungeonStartTimeMessage), F_ResDungeonStartTimeMessage);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(700033, typeof(ResGuildStatusMessage), F_ResGuildStatusMessage);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(730326, typeof(ResFortressPanelMessage), F_ResFortressPanelMessage);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(730360, typeof(ResGSItemInfosMessage), F_ResGSItemInfosMessage);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(730363, typeof(ResGSItemAddMessage), F_ResGSItemAddMessage);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(730361, typeof(ResGSItemChangeMessage), F_ResGSItemChangeMessage);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(730362, typeof(ResGSItemRemoveMessage), F_ResGSItemRemoveMessage);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(730364, typeof(ResGSLogListMessage), F_ResGSLogListMessage);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(730365, typeof(ResGSLogAppendMessage), F_ResGSLogAppendMessage);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(730308, typeof(ResInviteJoinGuildMessage), F_ResInviteJoinGuildMessage);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(700076, typeof(ResGuildFortDungeonResultMessage), MyResGuildFortDungeonResult);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(700078, typeof(ResGuildFortLeftInfoMessage), MyResGuildFortLeftInfo);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(700077, typeof(ResGuildFortBannerInfoMessage), MyResGuildFortBannerInfo);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(120115, typeof(ResStopOccupyMessage), MyResStopOccupyMessage);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(120114, typeof(ResOccupyFlagMessage), MyResOccupyFlagMessage);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(511015, typeof(ResGuildGroupChangedMessage), MyResGuildGroupChangedMessage);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(120117, typeof(ResStartGatherCrystalMessage), ResStartGatherCrystalMessage);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(752200, typeof(ResGuildAssociationPanelMessage), ResGuildAssociationPanelMessage);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(752201, typeof(ResGuildStageHomeAwardsDeliveringPanelMessage), ResGuildStageHomeAwardsDeliveringPanelMessage);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(752202, typeof(ResGuildStageHomePanelMessage), ResGuildStageHomePanelMessage);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(730366, typeof(ResGuildQuestionMessage), OnGuildQuestion);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(752203, typeof(ResGuildStageHomeDotMessage), ResGuildStageHomeDotMessage);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(752204, typeof(ResGuildStageHomeAwardsContinuouseWinListPanelMessage), ResGuildStageHomeAwardsContinuouseWinListPanelMessage);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(752205, typeof(ResGuildStageHomeAwardsTerminatePanelMessage), ResGuildStageHomeAwardsTerminatePanelMessage);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(730368, typeof(ResOpenRadPacketResultMessage), F_ResOpenRadPacketResultMessage);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(730369, typeof(ResRadPacketDataChangeMessage), F_ResRadPacketDataChangeMessage);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(730367, typeof(ResRadPacketInfoListMessage), F_ResRadPacketInfoListMessage);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(730370, typeof(ResRadPacketLogListMessage), F_ResRadPacketLogListMessage);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(730371, typeof(ResRadPacketLogAppendMessage), F_ResRadPacketLogAppendMessage);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(730372, typeof(ResRadPacketExtraInfoMessage), F_ResRadPacketExtraInfoMessage);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(730373, typeof(ResGuildTecNewMessage), F_ResGuildTecNewMessage);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(730381, typeof(ResAllianceApplyRemovedMessage), F_ResAllianceApplyRemovedMessage);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(730382, typeof(ResGetAllianceGuildListMessage), F_ResGetAllianceGuildListMessage);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(730358, typeof(ResInviteAllianceMessage), F_ResInviteAllianceMessage);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(730384, typeof(ResGetAllianceMemberListMessage), F_ResGetAllianceMemberListMessage);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(730385, typeof(ResGetAlliancePresidentMessage), F_ResGetAlliancePresidentMessage);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(730386, typeof(ResAllianceGuildUpdateMessage), F_ResAllianceGuildUpdateMessage);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(730374, typeof(ResGuildAllianceChangedMessage), F_ResGuildAllianceChangedMessage);
            // Runs between two groups of registrations. The honor registrations below are added
            // only after this call returns.
            GuildText.F_Localization();

            // The three honor handlers use method names that match their message type names. The
            // type argument and the handler are still separate things: the first is the type, the
            // second is the method group.
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(600111, typeof(ResHonorRankList), ResHonorRankList);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(600112, typeof(ResHonorReward), ResHonorReward);
            Core.Net.Sockets.MessagePool.GetInstance().F_Register(600113, typeof(ResHonorRewardPanelInfo), ResHonorRewardPanelInfo);
        }
        #region 荣耀
        /// <summary>
        /// Stores the whole rank-list message on the model before opening the guild window. The
        /// data is therefore already in place when the open callback selects tab 15 and the tab
        /// draws.
        /// </summary>
        private void ResHonorRankList(Message info)
        {
            ResHonorRankList msg = (ResHonorRankList)info;
            Guild.GuildMgr.GetInstance().v_model.V_HonorRankList = msg;
            Core.Panel.UIManager.GetInstance().F_ShowWin(Define.EM_WinType.Guild, true, delegate (BaseWindow baseWin)
            {
                WinGuildView win = baseWin as WinGuildView;
                // Uses the window type's implicit bool conversion, so a failed `as` cast leaves
                // the tab unchanged instead of throwing.
                if (win)
                {
                    win.F_SetTabValue(15);
                }
            });
        }

        /// <summary>
        /// Copies the three reward states onto the model, then sets the guild button's operate tip
        /// from them.
        /// </summary>
        private void ResHonorReward(Message info)
        {
            ResHonorReward msg = (ResHonorReward)info;
            Guild.GuildMgr.GetInstance().v_model.V_GuildAwardGet = msg.guildHonorReward;
            Guild.GuildMgr.GetInstance().v_model.V_MemberAwardGet = msg.playerHonorReward;
            Guild.GuildMgr.GetInstance().v_model.V_DailyAwardGet = msg.dailyHonorReward;

            // The tip is on when any one of the three states equals 2. Example: states 1, 2, 0
            // turn the tip on; states 1, 1, 0 turn it off.
            bool value = false;
            if (msg.guildHonorReward == 2 || msg.playerHonorReward == 2 || msg.dailyHonorReward == 2)
            {
                value = true;
            }
            FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(Define.EM_FunctionType.Guild_Button, value);
        }

        /// <summary>
        /// Does not touch the model. The message is captured by the callback and handed straight to
        /// the award window once it is shown.
        /// </summary>
        private void ResHonorRewardPanelInfo(Message info)
        {
            ResHonorRewardPanelInfo msg = (ResHonorRewardPanelInfo)info;
            Core.Panel.UIManager.GetInstance().F_ShowWin(Define.EM_WinType.WinGuildHonorAward, true, delegate (BaseWindow baseWin)
            {
                WinGuildHonorAward win = baseWin as WinGuildHonorAward;
                if (win)
                {
                    win.F_RefreshReward(msg);
                }
            });
        }

        /// <summary>
        /// The three honor requests differ only in message type. Each forwards the caller's type
        /// value unchanged, and the replies come back through the three handlers registered at the
        /// end of F_Init.
        /// </summary>
        public void ReqHonorRankList(int type)
        {
            ReqHonorRankList msg = new ReqHonorRankList();
            msg.type = type;
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        public void ReqHonorReward(int type)
        {
            ReqHonorReward msg = new ReqHonorReward();
            msg.type = type;
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        public void ReqHonorRewardPanelInfo(int type)
        {
            ReqHonorRewardPanelInfo msg = new ReqHonorRewardPanelInfo();
            msg.type = type;
            SocketManager.GetInstance().F_SendMsg(msg);
        }
        #endregion

        /// <summary>
        /// A request with no payload. Its reply is
        /// ResGuildStageHomeAwardsContinuouseWinListPanelMessage, handled below.
        /// </summary>
        public void ReqGuildStageHomeAwardsContinuousWinListPanelMessage()
        {
            Core.Net.Sockets.SocketManager.GetInstance().F_SendMsg(new ReqGuildStageHomeAwardsContinuousWinListPanelMessage ());
        }

        /// <summary>
        /// A request with no payload. Its reply opens WinGuildfightEndWin through
        /// ResGuildStageHomeAwardsTerminatePanelMessage.
        /// </summary>
        public void ReqGuildStageHomeAwardsTerminatePanelMessage()
        {
            Core.Net.Sockets.SocketManager.GetInstance().F_SendMsg(new ReqGuildStageHomeAwardsTerminatePanelMessage());
        }

        /// <summary>
        /// Refreshes the award window only if UIManager already holds one. Unlike the neighbouring
        /// panel handlers it never opens the window, so a reply that arrives after the window has
        /// closed has no effect.
        /// </summary>
        private void ResGuildStageHomeAwardsContinuouseWinListPanelMessage(Message info)
        {
            ResGuildStageHomeAwardsContinuouseWinListPanelMessage msg = (ResGuildStageHomeAwardsContinuouseWinListPanelMessage)info;
            UI.WinGuildfightAward win = Core.Panel.UIManager.GetInstance().F_GetWindowByType(Define.EM_WinType.WinGuildfightAward) as UI.WinGuildfightAward;
            if (win != null)
            {
                win.refresh(msg);
            }
        }

        /// <summary>
        /// Casts the shown window directly rather than with `as`. The window registered for
        /// WinGuildfightEndWin must be a WinGuildfightEndWin, or the cast throws inside the
        /// callback.
        /// </summary>
        private void ResGuildStageHomeAwardsTerminatePanelMessage(Message info)
        {
            ResGuildStageHomeAwardsTerminatePanelMessage msg = (ResGuildStageHomeAwardsTerminatePanelMessage)info;
            UIManager.GetInstance().F_ShowWin(Define.EM_WinType.WinGuildfightEndWin, true, delegate (BaseWindow v)
            {
                ((UI.Boss.WinGuildfightEndWin)v).Refresh(msg);
            });
        }

        /// <summary>
        /// The server's dot flag is applied as-is to the guild-king button's operate tip, with no
        /// model update.
        /// </summary>
        private void ResGuildStageHomeDotMessage(Message info)
        {
            ResGuildStageHomeDotMessage msg = (ResGuildStageHomeDotMessage)info;
            FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(MU.Define.EM_FunctionType.Btn_GuildKing, msg.dot);
        }

        /// <summary>
        /// This handler and the two after it follow an open-or-refresh pattern. If the window
        /// already exists it is refreshed now; otherwise it is shown and refreshed in the show
        /// callback, so the message is applied in both cases.
        /// </summary>
        private void ResGuildAssociationPanelMessage(Message Info)
        {
            ResGuildAssociationPanelMessage msg = (ResGuildAssociationPanelMessage)Info;
            WinGuildView win = Core.Panel.UIManager.GetInstance().F_GetWindowByType(Define.EM_WinType.Guild) as WinGuildView;
            if (win)
            {
                win.refreshGuildAssociationPanel(msg);
            }
            else
            {
                Core.Panel.UIManager.GetInstance().F_ShowWin(Define.EM_WinType.Guild, true, (BaseWindow view) =>
                {
                    WinGuildView wv = view as WinGuildView;
                    wv.refreshGuildAssociationPanel(msg);
                });
            }
        }

        /// <summary>
        /// Same open-or-refresh pattern as the association panel, applied to the award-allot
        /// window.
        /// </summary>
        private void ResGuildStageHomeAwardsDeliveringPanelMessage(Message Info)
        {
            ResGuildStageHomeAwardsDeliveringPanelMessage msg = (ResGuildStageHomeAwardsDeliveringPanelMessage)Info;
            WinGuildfightAwardAllot win = Core.Panel.UIManager.GetInstance().F_GetWindowByType(Define.EM_WinType.WinGuildfightAwardAllot) as WinGuildfightAwardAllot;
            if (win)
            {
                win.refresh(msg);
            }
            else
            {
                Core.Panel.UIManager.GetInstance().F_ShowWin(Define.EM_WinType.WinGuildfightAwardAllot, true, (BaseWindow view) =>
                {
                    WinGuildfightAwardAllot wv = view as WinGuildfightAwardAllot;
                    wv.refresh(msg);
                });
            }
        }

        /// <summary>
        /// Writes the two win counters onto the user model first, then refreshes or opens the
        /// guild-king window. The window therefore sees the new property values either way.
        /// </summary>
        private void ResGuildStageHomePanelMessage(Message Info)
        {
            ResGuildStageHomePanelMessage msg = (ResGuildStageHomePanelMessage)Info;
            // continuousWin packs two counts. The low 16 bits go to GUILDWINTIMES, and bits 16 to
            // 29, shifted down, go to GUILDENDWINTIMES. Example: 0x00030005 gives 5 and 3. Bits 30
            // and 31 are masked out of both values.
            BattleMgr.GetInstance().V_UserModel.F_SetPropertyAndNotify(Define.EM_Property.GUILDWINTIMES, msg.continuousWin & 0xffff);
            BattleMgr.GetInstance().V_UserModel.F_SetPropertyAndNotify(Define.EM_Property.GUILDENDWINTIMES, (msg.continuousWin & 0x3fff0000) >> 16);
            UI.Boss.WinGuildKing win = Core.Panel.UIManager.GetInstance().F_GetWindowByType(Define.EM_WinType.WinGuildKing) as UI.Boss.WinGuildKing;
            if (win)
            {
                win.refreh(msg);
            }
            else
            {
                Core.Panel.UIManager.GetInstance().F_ShowWin(Define.EM_WinType.WinGuildKing, true, (BaseWindow view) =>
                {
                    UI.Boss.WinGuildKing wv = view as UI.Boss.WinGuildKing;
                    wv.refreh(msg);
                });
            }
        }

        /// <summary>
        /// Requests the association panel. The reply refreshes or opens the guild window through
        /// ResGuildAssociationPanelMessage.
        /// </summary>
        public void ReqGuildAssociationPanelMessage()
        {
            ReqGuildAssociationPanelMessage msg = new ReqGuildAssociationPanelMessage();
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        /// <summary>
        /// Requests the award-allot panel. The reply goes to
        /// ResGuildStageHomeAwardsDeliveringPanelMessage.
        /// </summary>
        public void ReqGuildStageHomeAwardsDeliveringPanelMessage()
        {
            ReqGuildStageHomeAwardsDeliveringPanelMessage msg = new ReqGuildStageHomeAwardsDeliveringPanelMessage();
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        /// <summary>
        /// Requests the guild-king panel. The reply updates the win counters and the WinGuildKing
        /// window.
        /// </summary>
        public void ReqGuildStageHomePanelMessage()
        {
            ReqGuildStageHomePanelMessage msg = new ReqGuildStageHomePanelMessage();
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        public void ReqGuildStageHomeReceiveDailySalaryMessage()
        {
            Core.Net.Sockets.SocketManager.GetInstance().F_SendMsg(new ReqGuildStageHomeReceiveDailySalaryMessage());
        }

        /// <summary>
        /// Sends the item id and the target player id unchanged. Note that the player parameter
        /// fills the message's playerId field.
        /// </summary>
        public void ReqGuildStageHomeAwardDeliverMessage(long itemId, long player)
        {
            ReqGuildStageHomeAwardDeliverMessage msg = new ReqGuildStageHomeAwardDeliverMessage();
            msg.itemId = itemId;
            msg.playerId = player;
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        public void F_Clear()
        {
        }

        /// <summary>
        /// The reply is F_ResGuildInfoMessage, which replaces the model's guild info and guild id.
        /// </summary>
        public void F_ReqGuildInfoMessage()
        {
            ReqGuildInfoMessage msg = new ReqGuildInfoMessage();
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        /// <summary>
        /// Sends the chosen guild id. Once the server accepts, F_ResJoinedGuildMessage installs the
        /// new guild.
        /// </summary>
        public void F_ReqApplyJoinGuildMessage(long guildId)
        {
            ReqApplyJoinGuildMessage msg = new ReqApplyJoinGuildMessage();
            msg.guildId = guildId;
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        /// <summary>
        /// The flag goes out as a byte: true becomes 1 and false becomes 0.
        /// </summary>
        public void F_ReqChangeGuildAutoJoinFlagMessage(bool bAuto)
        {
            ReqChangeGuildAutoJoinFlagMessage msg = new ReqChangeGuildAutoJoinFlagMessage();
            msg.autoJoinFlag = (byte)(bAuto ? 1 : 0);
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        public void F_ReqChangeGuildBulletinMessage(string guildBulletin)
        {
            ReqChangeGuildBulletinMessage msg = new ReqChangeGuildBulletinMessage();
            msg.guildBulletin = guildBulletin;
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        /// <summary>
        /// PowerLevel is narrowed to a byte. In C#'s default unchecked context, values above 255
        /// wrap, so 256 would be sent as 0.
        /// </summary>
        public void F_ReqChangeGuildPowerLevelMessage(long playerId, int PowerLevel)
        {
            ReqChangeGuildPowerLevelMessage msg = new ReqChangeGuildPowerLevelMessage();
            msg.playerId = playerId;
            msg.newPowerLevel = (byte)PowerLevel;
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        /// <summary>
        /// Sends only the name. The outcome arrives in F_ResGuildCreateResultMessage.
        /// </summary>
        public void F_ReqCreateGuildMessage(string guildName)
        {
            ReqCreateGuildMessage msg = new ReqCreateGuildMessage();
            msg.guildName = guildName;
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        /// <summary>
        /// The page is narrowed to a byte, so 257 would be sent as 1. The reply lands in
        /// F_ResGetGuildListMessage, which stores it as a search result or as a page depending on
        /// V_bFindGuildList.
        /// </summary>
        public void F_ReqGetGuildListMessage(int iPage, string strName)
        {
            ReqGetGuildListMessage msg = new ReqGetGuildListMessage();
            msg.page = (byte)iPage;
            msg.name = strName;
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        public void F_ReqGetMemberListMessage()
        {
            ReqGetMemberListMessage msg = new ReqGetMemberListMessage();
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        /// <summary>
        /// agree is cast to a byte in the same way as the other numeric flags, so values outside 0
        /// to 255 wrap.
        /// </summary>
        public void F_ReqProcessApplyMessage(long applyId, int agree)
        {
            ReqProcessApplyMessage msg = new ReqProcessApplyMessage();
            msg.applyId = applyId;
            msg.agree = (byte)agree;
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        /// <summary>
        /// The reply is F_ResQuitGuildMessage, which clears local guild state only when success is
        /// above 0.
        /// </summary>
        public void F_ReqQuitGuildMessage()
        {
            ReqQuitGuildMessage msg = new ReqQuitGuildMessage();
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        /// <summary>
        /// F_ResUpgradeGuildMessage raises its event only when the reply's success is exactly 1.
        /// </summary>
        public void F_ReqUpgradeGuildMessage()
        {
            ReqUpgradeGuildMessage msg = new ReqUpgradeGuildMessage();
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        public void F_ReqExpelMemberMessage(long playerId)
        {
            ReqExpelMemberMessage msg = new ReqExpelMemberMessage();
            msg.playerId = playerId;
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        /// <summary>
        /// The reply replaces V_TecInfo through F_ResGuildTecInfoMessage.
        /// </summary>
        public void F_ReqGuildTecInfoMessage()
        {
            ReqGuildTecInfoMessage msg = new ReqGuildTecInfoMessage();
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        /// <summary>
        /// The skill type is narrowed to a byte before sending.
        /// </summary>
        public void F_ReqStudyGuildTecMessage(int guildSkillType)
        {
            ReqStudyGuildTecMessage msg = new ReqStudyGuildTecMessage();
            msg.guildSkillType = (byte)guildSkillType;
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        /// <summary>
        /// The reply reloads the boss through F_ResBannerBossInfoMessage.
        /// </summary>
        public void F_ReqBannerBossInfoMessage()
        {
            ReqBannerBossInfoMessage msg = new ReqBannerBossInfoMessage();
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        /// <summary>
        /// When late resources are missing, a download tip is shown and nothing is sent. Callers
        /// therefore get no server reply in that case.
        /// </summary>
        public void F_ReqStartBannerDungeonMessage()
        {
            //判断是否下载完毕，若没有则弹出强制下载提示
            if(GameResDownLoadModel.F_IsDownedLateRes() == false)
            {
                GameResDownLoadMgr.F_ShowDownResTip();
                return;
            }
            ReqStartBannerDungeonMessage msg = new ReqStartBannerDungeonMessage();
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        /// <summary>
        /// Sends the model id as an int, without narrowing.
        /// </summary>
        public void F_ReqSubmitFeedMessage(int modelId)
        {
            ReqSubmitFeedMessage msg = new ReqSubmitFeedMessage();
            msg.modelId = modelId;
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        public void F_ReqSummonMemberMessage()
        {
            ReqSummonMemberMessage msg = new ReqSummonMemberMessage();
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        /// <summary>
        /// The reply updates only the boss's current blood, through
        /// F_ResBannerBossCurrentHpMessage.
        /// </summary>
        public void F_ReqBannerBossCurrentHpMessage()
        {
            ReqBannerBossCurrentHp msg = new ReqBannerBossCurrentHp();
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        public void F_ReqFastJoinGuildMessage()
        {
            ReqFastJoinGuildMessage msg = new ReqFastJoinGuildMessage();
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        public void F_ReqFortressBidMessage(int priceId)
        {
        }

        public void F_ReqFortressPanelMessage()
        {
        }

        /// <summary>
        /// The reply reaches MyResGuildFortBannerInfo, which ignores it unless
        /// WinGuildBattleMap.V_Open is set.
        /// </summary>
        public void F_ReqGuildFortBannerInfo()
        {
            ReqGuildFortBannerInfoMessage msg = new ReqGuildFortBannerInfoMessage();
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        /// <summary>
        /// The flag id is sent in the message's npcId field.
        /// </summary>
        public void F_ReqOccupyFlagMessage(long pFlagId)
        {
            ReqOccupyFlagMessage msg = new ReqOccupyFlagMessage();
            msg.npcId = pFlagId;
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        public void F_ReqGuildFortBuffMessage()
        {
            ReqGuildFortBuffMessage msg = new ReqGuildFortBuffMessage();
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        /// <summary>
        /// Sends the donation, then raises DonateItemMessage with the item id right away, without
        /// waiting for a reply. The event fires only while the bag is not locked; with the bag
        /// locked the request still goes out but listeners are not told.
        /// </summary>
        public void F_ReqDonateItemMessage(long itemId)
        {
            ReqDonateItemMessage msg = new ReqDonateItemMessage();
            msg.itemId = itemId;
            SocketManager.GetInstance().F_SendMsg(msg);
            if (BagMgr.GetInstance().V_BagModel.V_LockState == false)
            {
                Guild.GuildMgr.GetInstance().v_model.F_RefreshEvent(Define.EM_GuildModelMsg.DonateItemMessage, itemId);
            }
        }

        /// <summary>
        /// All chosen item ids travel in a single request.
        /// </summary>
        public void F_ReqDestroyItemMessage(List<long> itemList)
        {
            ReqDestroyItemMessage msg = new ReqDestroyItemMessage();
            msg.itemIdList = itemList;
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        /// <summary>
        /// Sends the item id with the requested count as an int.
        /// </summary>
        public void F_ReqExchangeItemMessage(long itemId, int iNum)
        {
            ReqExchangeItemMessage msg = new ReqExchangeItemMessage();
            msg.itemId = itemId;
            msg.num = iNum;
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        public void F_ReqDrawBannerSalaryMessage()
        {
            ReqDrawBannerSalaryMessage msg = new ReqDrawBannerSalaryMessage();
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        /// <summary>
        /// agree is sent as a bool here, unlike the byte-typed agree in F_ReqProcessApplyMessage.
        /// Both the invite id and the guild id go out unchanged.
        /// </summary>
        public void F_ReqProcessGuildInviteMessage(long inviteid, long guildid, bool agree)
        {
            ReqProcessGuildInviteMessage msg = new ReqProcessGuildInviteMessage();
            msg.inviteId = inviteid;
            msg.guildId = guildid;
            msg.agree = agree;
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        /// <summary>
        /// Sends the packet id and the number of parts it is split into.
        /// </summary>
        public void F_ReqhandOutRedPacketMessage(long id, int partNum)
        {
            ReqhandOutRedPacketMessage msg = new ReqhandOutRedPacketMessage();
            msg.id = id;
            msg.partNum = partNum;
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        /// <summary>
        /// Sends the money, the part count and the message text exactly as given.
        /// </summary>
        public void F_ReqCreatRedPacketMessage(int money, int partNum, string message)
        {
            ReqCreateRedPacketMessage msg = new ReqCreateRedPacketMessage();
            msg.money = money;
            msg.partNum = partNum;
            msg.message = message;
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        /// <summary>
        /// The result arrives in F_ResOpenRadPacketResultMessage, which updates V_GuildPacket and
        /// its point tips.
        /// </summary>
        public void F_ReqOpenRedPacketMessage(long id)
        {
            ReqOpenRedPacketMessage msg = new ReqOpenRedPacketMessage();
            msg.id = id;
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        /// <summary>
        /// The reply rebuilds the packet list through F_ResRadPacketInfoListMessage.
        /// </summary>
        public void F_ReqRadPacketInfoListMessage()
        {
            ReqRadPacketInfoListMessage msg = new ReqRadPacketInfoListMessage();
            SocketManager.GetInstance().F_SendMsg(msg);
        }


        public void F_ReqRedPacketExtraInfoMessage()
        {
            ReqRedPacketExtraInfoMessage msg = new ReqRedPacketExtraInfoMessage();
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        public void F_ReqDismissAllianceMessage()
        {
            ReqDismissAllianceMessage msg = new ReqDismissAllianceMessage();
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        /// <summary>
        /// The name is sent as given. The reply is F_ResGetAllianceGuildListMessage, which shows a
        /// system tip when the returned list is empty.
        /// </summary>
        public void F_ReqGetAllianceListMessage(string name = "")
        {
            ReqGetAllianceListMessage msg = new ReqGetAllianceListMessage();
            msg.name = name;
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        /// <summary>
        /// Sends the target guild id. An alliance invite received from another guild comes through
        /// F_ResInviteAllianceMessage.
        /// </summary>
        public void F_ReqMakeAllianceMessage(long guildId)
        {
            ReqMakeAllianceMessage msg = new ReqMakeAllianceMessage();
            msg.guildId = guildId;
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        /// <summary>
        /// bAgree goes out as a bool together with the inviting guild's id.
        /// </summary>
        public void F_ReqProcessAllianceInviteMessage(long guildId, bool bAgree)
        {
            ReqProcessAllianceInviteMessage msg = new ReqProcessAllianceInviteMessage();
            msg.guildId = guildId;
            msg.agree = bAgree;
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        /// <summary>
        /// The reply refreshes the model and opens WinGuildAllianceInfo.
        /// </summary>
        public void F_ReqGetAllianceMemberListMessage(long guildId)
        {
            ReqGetAllianceMemberListMessage msg = new ReqGetAllianceMemberListMessage();
            msg.guildId = guildId;
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        /// <summary>
        /// The reply opens a private chat and the mail window addressed to the president.
        /// </summary>
        public void F_ReqGetAlliancePresidentMessage(long guildId)
        {
            ReqGetAlliancePresidentMessage msg = new ReqGetAlliancePresidentMessage();
            msg.guildId = guildId;
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        /// <summary>
        /// The group, victory and beans values are read inside the callback from the captured
        /// message, so they are the values from the message that triggered the open.
        /// </summary>
        private void MyResGuildFortDungeonResult(Message Info)
        {
            ResGuildFortDungeonResultMessage msg = Info as ResGuildFortDungeonResultMessage;
            Core.Panel.UIManager.GetInstance().F_ShowWin(Define.EM_WinType.WinGuildBattleDone, true, delegate (BaseWindow baseWin)
            {
                WinGuildBattleDone win = baseWin as WinGuildBattleDone;
                if (win != null)
                {
                    win.F_RefreshResult(msg.group, msg.victory, msg.beans);
                }
            });
        }

        /// <summary>
        /// Delegates to RefreshGuildBattleDetail, which can retry itself until the main UI exists.
        /// </summary>
        private void MyResGuildFortLeftInfo(Message Info)
        {
            ResGuildFortLeftInfoMessage msg = Info as ResGuildFortLeftInfoMessage;
            RefreshGuildBattleDetail(msg);
        }

        /// <summary>
        /// If MainUIView is not available yet, schedules another attempt through TimerHeap with the
        /// same message. A left-info message that arrives before the main UI exists is therefore
        /// shown once the view appears.
        /// </summary>
        private void RefreshGuildBattleDetail(ResGuildFortLeftInfoMessage msg)
        {
            MainUIView win = Core.Panel.UIManager.GetInstance().F_GetWindowByType(Define.EM_WinType.MainUIView) as MainUIView;
            if (win != null)
            {
                // The detail panel is activated before it is refreshed, so it becomes visible even
                // if it was hidden.
                win.V_DungeonDetail.gameObject.SetActive(true);
                win.V_DungeonDetail.F_RefreshGuildBattleDetail(msg);
            }
            else
            {
                Core.Timer.TimerHeap.AddTimer(100, 0, RefreshGuildBattleDetail, msg);
            }
        }

        /// <summary>
        /// Ignored unless WinGuildBattleMap.V_Open is set. When the flag is set but UIManager holds
        /// no instance, the map is shown and the battle state is applied in the callback.
        /// </summary>
        private void MyResGuildFortBannerInfo(Message Info)
        {
            ResGuildFortBannerInfoMessage msg = Info as ResGuildFortBannerInfoMessage;
            if (!UI.WinGuildBattleMap.V_Open)
            {
                return;
            }
            WinGuildBattleMap win = Core.Panel.UIManager.GetInstance().F_GetWindowByType(Define.EM_WinType.WinGuildBattleMap) as WinGuildBattleMap;
            if (win != null)
            {
                win.F_RefreshBattleState(msg.group, msg.list);
            }
            else
            {
                Core.Panel.UIManager.GetInstance().F_ShowWin(Define.EM_WinType.WinGuildBattleMap, true, delegate (BaseWindow baseWin)
                {
                    WinGuildBattleMap win1 = baseWin as WinGuildBattleMap;
                    if (win1 != null)
                    {
                        win1.F_RefreshBattleState(msg.group, msg.list);
                    }
                });
            }
        }

        /// <summary>
        /// Branches on whose occupation stopped. For the local player it sets DestroyGather and
        /// closes the gather window; for anyone else it only clears that player's gather state in
        /// the entity model.
        /// </summary>
        private void MyResStopOccupyMessage(Message pInfo)
        {
            ResStopOccupyMessage msg = pInfo as ResStopOccupyMessage;
            if (msg.playerId == BattleMgr.GetInstance().V_UserModel.V_ID)
            {
                // Set before StopOccupy, so a WinGather open still pending from
                // ResStartGatherCrystalMessage sees the flag in its callback and closes itself.
                DestroyGather = true;
                StopOccupy();
            }
            else
            {
                BattleMgr.GetInstance().V_EntityModel.F_ChangePlayerGatherState(msg.playerId, false);
            }
        }

        /// <summary>
        /// Closes WinGather through UIManager, then destroys a scene object named WinGather(Clone),
        /// the name Unity gives an instantiated prefab copy. A copy that is still found by that
        /// name after the close is removed too.
        /// </summary>
        private void StopOccupy()
        {
            Core.Panel.UIManager.GetInstance().F_CloseWin(Define.EM_WinType.WinGather);
            // GameObject.Find returns only one active object with that name, so each call removes
            // at most one copy.
            if (GameObject.Find("WinGather(Clone)") != null)
            {
                UnityEngine.Object.Destroy(GameObject.Find("WinGather(Clone)"));
            }
        }

        private void MyResGuildGroupChangedMessage(Message pInfo)
        {
            ResGuildGroupChangedMessage msg = pInfo as ResGuildGroupChangedMessage;
            BattleMgr.GetInstance().V_UserModel.F_SetPropertyAndNotify(Define.EM_Property.GUILDGROUP, msg.guildGroup);
        }

        /// <summary>
        /// For the local player, any earlier gather window is closed, DestroyGather is cleared and
        /// a new window is opened. Its callback sets the progress time from needDuration and, when
        /// the target NPC's q_function is "22" or "24", shows that NPC's description as the head
        /// text. For other players only their gather state is marked true.
        /// </summary>
        private void ResStartGatherCrystalMessage(Message info)
        {
            ResStartGatherCrystalMessage msg = info as ResStartGatherCrystalMessage;
            if (msg.playerId == BattleMgr.GetInstance().V_UserModel.V_ID)
            {
                StopOccupy();
                // Cleared after StopOccupy and before the open, so only a stop received from this
                // point on cancels the new window.
                DestroyGather = false;
                Core.Panel.UIManager.GetInstance().F_ShowWin(Define.EM_WinType.WinGather, false, delegate (BaseWindow baseWin)
                {
                    // A stop for this player arrived while the window was opening. The window is
                    // closed again instead of showing progress.
                    if (DestroyGather)
                    {
                        StopOccupy();
                        return;
                    }
                    WinGather win = baseWin as WinGather;
                    if (win != null)
                    {
                        win.F_SetProcessTime(msg.needDuration);
                        // The NPC is looked up by msg.target when the callback runs. If it is no
                        // longer in the entity model, the head text is simply left unset.
                        Entity.Npc npc = BattleMgr.GetInstance().V_EntityModel.F_GetNpcInfo(msg.target);
                        if (npc != null)
                        { 
                            if (npc.V_NpcConfigInfo.q_function == "22" || npc.V_NpcConfigInfo.q_function == "24")
                            {
                                win.SetHeadText(npc.V_NpcConfigInfo.q_npc_desc);
                            }
                        }
                    }
                });
            }
            else
            {
                BattleMgr.GetInstance().V_EntityModel.F_ChangePlayerGatherState(msg.playerId, true);
            }
        }

        /// <summary>
        /// When auto-fight is on, sets AutoFightMove and calls PreChangeState10 on the auto-fight
        /// view before anything is sent. The request type then depends on LightSocket's
        /// cross-server state: the cross variant when it is true, the normal one otherwise, both
        /// carrying the npc id.
        /// </summary>
        public void ReqStartGatherCrystalMessage(long id)
        {

            if(BattleMgr.GetInstance().V_UserModel.V_AutoFightState)
            {
                BattleMgr.GetInstance().V_AllViewMgr.V_UserView.AutoFightMove = true;
                BattleMgr.GetInstance().V_AllViewMgr.V_UserView.V_AutoFightView.PreChangeState10();
            }

            bool group = Core.Net.Sockets.LightSocket.F_GetInstance().V_CrossServerState;
            if (group)
            {
                ReqStartGatherCrossCrystalMessage msg = new ReqStartGatherCrossCrystalMessage();
                msg.npcId = id;
                SocketManager.GetInstance().F_SendMsg(msg);
            }
            else
            {
                ReqStartGatherCrystalMessage msg = new ReqStartGatherCrystalMessage();
                msg.npcId = id;
                SocketManager.GetInstance().F_SendMsg(msg);
            }
        }

        /// <summary>
        /// Prepares auto-fight in the same way but always sends the cross variant, without checking
        /// LightSocket's cross-server state.
        /// </summary>
        public void ReqStartGatherCrossCrystalMessage(long id)
        {
            if (BattleMgr.GetInstance().V_UserModel.V_AutoFightState)
            {
                BattleMgr.GetInstance().V_AllViewMgr.V_UserView.AutoFightMove = true;
                BattleMgr.GetInstance().V_AllViewMgr.V_UserView.V_AutoFightView.PreChangeState10();
            }

            ReqStartGatherCrossCrystalMessage msg = new ReqStartGatherCrossCrystalMessage();
            msg.npcId = id;
            SocketManager.GetInstance().F_SendMsg(msg);
        }
        

        /// <summary>
        /// Only the local player gets a gather window, with its progress time taken from
        /// needDuration. Messages about other players are ignored here.
        /// </summary>
        private void MyResOccupyFlagMessage(Message pInfo)
        {
            ResOccupyFlagMessage msg = pInfo as ResOccupyFlagMessage;
            if (msg.playerId == BattleMgr.GetInstance().V_UserModel.V_ID)
            {
                Core.Panel.UIManager.GetInstance().F_ShowWin(Define.EM_WinType.WinGather, false, delegate (BaseWindow baseWin)
                {
                    WinGather win = baseWin as WinGather;
                    if (win != null)
                    {
                        win.F_SetProcessTime(msg.needDuration);
                    }
                });
            }
        }

        /// <summary>
        /// Merges incoming applications into the model. The first message becomes V_ApplyList
        /// itself; later messages append only entries whose applyId is not already present.
        /// Example: with stored ids 1 and 2 and incoming ids 2 and 3, only 3 is added. Each
        /// incoming entry is checked with a linear scan.
        /// </summary>
        private void F_ResApproveApplyMessage(Message Info)
        {
            if (Info != null)
            {
                ResApproveApplyMessage msg = (ResApproveApplyMessage)Info;
                if (Guild.GuildMgr.GetInstance().v_model.V_ApplyList == null)
                {
                    Guild.GuildMgr.GetInstance().v_model.V_ApplyList = msg;
                }
                else
                {
                    for (int n = 0; n < msg.applyList.Count; n++)
                    {
                        bool exist = false;
                        for (int i = 0; i < Guild.GuildMgr.GetInstance().v_model.V_ApplyList.applyList.Count; i++)
                        {
                            if (Guild.GuildMgr.GetInstance().v_model.V_ApplyList.applyList[i].applyId == msg.applyList[n].applyId)
                            {
                                exist = true;
                                break;
                            }
                        }
                        if (!exist)
                        {
                            Guild.GuildMgr.GetInstance().v_model.V_ApplyList.applyList.Add(msg.applyList[n]);
                        }
                    }
                }
                // Reminders are refreshed even when nothing new was added.
                Guild.GuildMgr.GetInstance().v_model.F_RefeshPoint();
            }
        }

        /// <summary>
        /// Replaces the guild info and guild id, raises both the guild-info and user-change events,
        /// and sets the player's guild name. It then reloads the shop, boss, study and fortress
        /// open levels from the guild config DB and finally refreshes reminders.
        /// </summary>
        private void F_ResGuildInfoMessage(Message Info)
        {
            if (Info != null)
            {
                ResGuildInfoMessage msg = (ResGuildInfoMessage)Info;
                Guild.GuildMgr.GetInstance().v_model.V_UserGuildInfo = msg.guildInfo;
                Guild.GuildMgr.GetInstance().v_model.V_GuildId = msg.guildInfo.guildId;
                Guild.GuildMgr.GetInstance().v_model.F_RefreshEvent(Define.EM_GuildModelMsg.ResGuildInfoMessage, new object[0]);
                Guild.GuildMgr.GetInstance().v_model.F_RefreshEvent(Define.EM_GuildModelMsg.ResUserChangeMessage, new object[0]);
                BattleMgr.GetInstance().V_UserModel.V_GuildName = msg.guildInfo.guildName;
                Guild.GuildMgr.GetInstance().v_model.V_ShopOpenLevel = DBMgr.GetInstance().V_GuildConfigDB.F_GetShopOpenLevel();
                Guild.GuildMgr.GetInstance().v_model.V_BossOpenLevel = DBMgr.GetInstance().V_GuildConfigDB.F_GetBossOpenLevel();
                Guild.GuildMgr.GetInstance().v_model.V_StudyOpenLevel = DBMgr.GetInstance().V_GuildConfigDB.F_GetStudyOpenLevel();
                Guild.GuildMgr.GetInstance().v_model.V_FortressOpenLevel = DBMgr.GetInstance().V_GuildConfigDB.F_GetFortressOpenLevel();
                Guild.GuildMgr.GetInstance().v_model.F_RefeshPoint();
            }
        }

        /// <summary>
        /// V_bFindGuildList picks the store. When it is set, the reply replaces the search result;
        /// otherwise its page is added to the paged list.
        /// </summary>
        private void F_ResGetGuildListMessage(Message Info)
        {
            if (Info != null)
            {
                ResGetGuildListMessage msg = (ResGetGuildListMessage)Info;
                if (Guild.GuildMgr.GetInstance().v_model.V_bFindGuildList)
                {
                    Guild.GuildMgr.GetInstance().v_model.V_FindGuildList = msg;
                }
                else
                {
                    // A totalPage of 0 is passed on as 1, so an empty result still counts as one
                    // page. Example: 0 becomes 1, while 4 stays 4.
                    byte iTotalPage = msg.totalPage == 0 ? (byte)1 : msg.totalPage;
                    Guild.GuildMgr.GetInstance().v_model.F_AddGuildList(msg.guildList, msg.page, iTotalPage);
                }
                Guild.GuildMgr.GetInstance().v_model.F_RefeshPoint();
                Guild.GuildMgr.GetInstance().v_model.F_RefreshEvent(Define.EM_GuildModelMsg.ResGetGuildListMessage, new object[0]);
            }
        }

        /// <summary>
        /// Public entry point for shop data, not tied to any registered message id. It initialises
        /// the guild shop with the shop model id and its items, then raises ResShopChangeMessage.
        /// </summary>
        public void F_InitShop(int pShopModelId, List<ShopItemInfo> pListItems)
        {
            Guild.GuildMgr.GetInstance().v_model.V_GuildShop.F_Init(pShopModelId, pListItems);
            Guild.GuildMgr.GetInstance().v_model.F_RefreshEvent(Define.EM_GuildModelMsg.ResShopChangeMessage, new object[0]);
        }

        /// <summary>
        /// Replaces the whole member list through F_InitMemberList, unlike the single-member join,
        /// leave and change handlers below.
        /// </summary>
        private void F_ResGetMemberListMessage(Message Info)
        {
            if (Info != null)
            {
                ResGetMemberListMessage msg = (ResGetMemberListMessage)Info;
                Guild.GuildMgr.GetInstance().v_model.F_InitMemberList(msg.memberList);
                Guild.GuildMgr.GetInstance().v_model.F_RefreshEvent(Define.EM_GuildModelMsg.ResGetMemberListMessage, new object[0]);
            }
        }

        /// <summary>
        /// Ignored while the player has no guild info loaded. Otherwise it writes the bulletin text
        /// and the remaining free change count, then raises the bulletin event.
        /// </summary>
        private void F_ResGuildBulletinChangedMessage(Message Info)
        {
            if (Info != null)
            {
                ResGuildBulletinChangedMessage msg = (ResGuildBulletinChangedMessage)Info;
                if (Guild.GuildMgr.GetInstance().v_model.V_UserGuildInfo != null)
                {
                    Guild.GuildMgr.GetInstance().v_model.V_UserGuildInfo.guildBulletin = msg.guildBulletin;
                    Guild.GuildMgr.GetInstance().v_model.V_UserGuildInfo.bulletinFreeChangeCount = msg.bulletinFreeChangeCount;
                    Guild.GuildMgr.GetInstance().v_model.F_RefreshEvent(Define.EM_GuildModelMsg.ResGuildBulletinChangedMessage, new object[0]);
                }
            }
        }

        /// <summary>
        /// Raises QuitGuildMessage with the raw message on every reply, success or not. Local state
        /// is cleared only when success is above 0: the id is set to 0, user and boss data are
        /// reset, guild tasks are cleaned, the guild name is emptied, an open guild window switches
        /// to tab 13, reminders refresh and guild-task auto-run stops.
        /// </summary>
        private void F_ResQuitGuildMessage(Message Info)
        {
            if (Info != null)
            {
                ResQuitGuildMessage msg = (ResQuitGuildMessage)Info;
                EventMgr.GetInstance().RaiseEvent(Define.EM_EventType.QuitGuildMessage.ToString(), new object[]
                {
                Info
                });
                if (msg.success > 0)
                {
                    Guild.GuildMgr.GetInstance().v_model.V_GuildId = 0L;
                    Guild.GuildMgr.GetInstance().v_model.F_ClearUser();
                    // Passing null to F_InitBoss resets the boss data when leaving the guild.
                    Guild.GuildMgr.GetInstance().v_model.F_InitBoss(null);
                    Guild.GuildMgr.GetInstance().v_model.F_RefreshEvent(Define.EM_GuildModelMsg.ResQuitGuildMessage, new object[0]);
                    TaskMgr.GetInstance().v_model.F_CleanGuildTaskInfo();
                    BattleMgr.GetInstance().V_UserModel.V_GuildName = string.Empty;
                    BaseWindow win = Core.Panel.UIManager.GetInstance().F_GetWindowByType(Define.EM_WinType.Guild);
                    if (win != null)
                    {
                        WinGuildView view = (WinGuildView)win;
                        view.F_ShowIndexTab(13);
                    }
                    Guild.GuildMgr.GetInstance().v_model.F_RefeshPoint();
                    Guild.GuildMgr.GetInstance().v_model.V_GuildPacket.F_RefPontTips();
                    TaskMgr.GetInstance().v_model.V_GuildTaskAutoRun = false;
                }
            }
        }

        /// <summary>
        /// Expulsion carries no success field, so any non-null message clears local guild state
        /// much as a successful quit does. It also closes each listed guild sub-window and all tips
        /// before switching an open guild window to tab 13.
        /// </summary>
        private void F_ResExpelledMessage(Message Info)
        {
            if (Info != null)
            {
                Guild.GuildMgr.GetInstance().v_model.V_GuildId = 0L;
                Guild.GuildMgr.GetInstance().v_model.F_ClearUser();
                Guild.GuildMgr.GetInstance().v_model.F_RefreshEvent(Define.EM_GuildModelMsg.ResExpelledMessage, new object[0]);
                TaskMgr.GetInstance().v_model.F_CleanGuildTaskInfo();
                UIManager.GetInstance().F_CloseWin(Define.EM_WinType.GuildApply);
                UIManager.GetInstance().F_CloseWin(Define.EM_WinType.GuildBoss);
                UIManager.GetInstance().F_CloseWin(Define.EM_WinType.GuildChange);
                UIManager.GetInstance().F_CloseWin(Define.EM_WinType.GuildHall);
                UIManager.GetInstance().F_CloseWin(Define.EM_WinType.GuildPost);
                UIManager.GetInstance().F_CloseWin(Define.EM_WinType.GuildTask);
                UIManager.GetInstance().F_CloseWin(Define.EM_WinType.WinGuildBossReward);
                UIManager.GetInstance().F_CloseWin(Define.EM_WinType.WinGuildFortress);
                UIManager.GetInstance().F_CloseWin(Define.EM_WinType.WinGuildRule);
                UIManager.GetInstance().F_CloseWin(Define.EM_WinType.WinGuildShop);
                UIManager.GetInstance().F_CloseWin(Define.EM_WinType.WinGuildStudy);
                UIManager.GetInstance().F_CloseWin(Define.EM_WinType.WinGuildStore);
                UIManager.GetInstance().F_CloseWin(Define.EM_WinType.WinGuildDonate);
                UtilTip.F_CloseAllTip();
                BaseWindow win = UIManager.GetInstance().F_GetWindowByType(Define.EM_WinType.Guild);
                if (win != null)
                {
                    WinGuildView view = (WinGuildView)win;
                    view.F_ShowIndexTab(13);
                }
                BattleMgr.GetInstance().V_UserModel.V_GuildName = string.Empty;
                Guild.GuildMgr.GetInstance().v_model.F_RefeshPoint();
                Guild.GuildMgr.GetInstance().v_model.V_GuildPacket.F_RefPontTips();
                TaskMgr.GetInstance().v_model.V_GuildTaskAutoRun = false;
            }
        }

        /// <summary>
        /// Installs the new guild's info, member list and id. Clearing V_bFindGuildList sends later
        /// list replies back to the paged store in F_ResGetGuildListMessage. An open guild window
        /// then switches to tab 11.
        /// </summary>
        private void F_ResJoinedGuildMessage(Message Info)
        {
            if (Info != null)
            {
                ResJoinedGuildMessage msg = (ResJoinedGuildMessage)Info;
                Guild.GuildMgr.GetInstance().v_model.V_UserGuildInfo = msg.guildInfo;
                Guild.GuildMgr.GetInstance().v_model.F_InitMemberList(msg.memberList);
                Guild.GuildMgr.GetInstance().v_model.V_GuildId = msg.guildInfo.guildId;
                Guild.GuildMgr.GetInstance().v_model.V_bFindGuildList = false;
                Guild.GuildMgr.GetInstance().v_model.F_RefreshEvent(Define.EM_GuildModelMsg.ResJoinedGuildMessage, new object[0]);
                BaseWindow win = UIManager.GetInstance().F_GetWindowByType(Define.EM_WinType.Guild);
                if (win != null)
                {
                    WinGuildView view = (WinGuildView)win;
                    view.F_ShowIndexTab(11);
                }
                Guild.GuildMgr.GetInstance().v_model.F_RefeshPoint();
            }
        }

        /// <summary>
        /// Updates one member in place. The extra ResUserChangeMessage is raised only when the
        /// changed member is the local player, so views tied to the player's own entry refresh too.
        /// </summary>
        private void F_ResMemberInfoChangedMessage(Message Info)
        {
            if (Info != null)
            {
                ResMemberInfoChangedMessage msg = (ResMemberInfoChangedMessage)Info;
                Guild.GuildMgr.GetInstance().v_model.F_ModifyMember(msg.memberInfo);
                Guild.GuildMgr.GetInstance().v_model.F_RefreshEvent(Define.EM_GuildModelMsg.ResMemberInfoChangedMessage, new object[0]);
                long PlayerId = BattleMgr.GetInstance().V_UserModel.V_ID;
                if (msg.memberInfo.playerId == PlayerId)
                {
                    Guild.GuildMgr.GetInstance().v_model.F_RefreshEvent(Define.EM_GuildModelMsg.ResUserChangeMessage, new object[0]);
                }
            }
        }

        /// <summary>
        /// Adds the single joining member and raises the join event, without rebuilding the list.
        /// </summary>
        private void F_ResMemberJoinMessage(Message Info)
        {
            if (Info != null)
            {
                ResMemberJoinMessage msg = (ResMemberJoinMessage)Info;
                Guild.GuildMgr.GetInstance().v_model.F_AddMember(msg.memberInfo);
                Guild.GuildMgr.GetInstance().v_model.F_RefreshEvent(Define.EM_GuildModelMsg.ResMemberJoinMessage, new object[0]);
            }
        }

        /// <summary>
        /// Removes the member by player id and raises the leave event.
        /// </summary>
        private void F_ResMemberLeaveMessage(Message Info)
        {
            if (Info != null)
            {
                ResMemberLeaveMessage msg = (ResMemberLeaveMessage)Info;
                Guild.GuildMgr.GetInstance().v_model.F_DelMember(msg.playerId);
                Guild.GuildMgr.GetInstance().v_model.F_RefreshEvent(Define.EM_GuildModelMsg.ResMemberLeaveMessage, new object[0]);
            }
        }

        /// <summary>
        /// Stores the whole tech-info message on the model, raises its event, then refreshes
        /// reminders.
        /// </summary>
        private void F_ResGuildTecInfoMessage(Message Info)
        {
            if (Info != null)
            {
                ResGuildTecInfoMessage msg = (ResGuildTecInfoMessage)Info;
                Guild.GuildMgr.GetInstance().v_model.V_TecInfo = msg;
                Guild.GuildMgr.GetInstance().v_model.F_RefreshEvent(Define.EM_GuildModelMsg.ResGuildTecInfoMessage, new object[0]);
                Guild.GuildMgr.GetInstance().v_model.F_RefeshPoint();
            }
        }

        /// <summary>
        /// Only a success value of exactly 1 raises the upgrade event; any other value passes with
        /// no event.
        /// </summary>
        private void F_ResUpgradeGuildMessage(Message Info)
        {
            if (Info != null)
            {
                ResUpgradeGuildMessage msg = (ResUpgradeGuildMessage)Info;
                if (msg.success == 1)
                {
                    Guild.GuildMgr.GetInstance().v_model.F_RefreshEvent(Define.EM_GuildModelMsg.ResUpgradeGuildMessage, new object[0]);
                }
            }
        }

        /// <summary>
        /// After loading boss info, an open SystemSpecialAlert is closed when dungeonOpen is 0 or
        /// less. Example: dungeonOpen 0 with the alert showing closes it; dungeonOpen 1 leaves it
        /// open.
        /// </summary>
        private void F_ResBannerBossInfoMessage(Message Info)
        {
            if (Info != null)
            {
                ResBannerBossInfoMessage msg = (ResBannerBossInfoMessage)Info;
                Guild.GuildMgr.GetInstance().v_model.F_InitBoss(msg);
                Guild.GuildMgr.GetInstance().v_model.F_RefreshEvent(Define.EM_GuildModelMsg.ResBannerBossInfoMessage, new object[0]);
                if(Guild.GuildMgr.GetInstance().v_model.V_GuildBoss.V_Info != null)
                {
                    if (Guild.GuildMgr.GetInstance().v_model.V_GuildBoss.V_Info.dungeonOpen <= 0 && Core.Panel.UIManager.GetInstance().F_GetAlertByType(Define.EM_AlertType.SystemSpecialAlert) != null)
                    {
                        Core.Panel.UIManager.GetInstance().F_CloseAlertType(Define.EM_AlertType.SystemSpecialAlert);
                    }
                }
                Guild.GuildMgr.GetInstance().v_model.F_RefeshPoint();
            }
        }

        /// <summary>
        /// Applies another player's guild change only when that player is currently in the battle
        /// view as a Player entity. Players who are not in view get no update from this message.
        /// </summary>
        private void F_ResGuildChangeBroadcastMessage(Message Info)
        {
            if (Info != null)
            {
                ResGuildChangeBroadcastMessage msg = (ResGuildChangeBroadcastMessage)Info;
                EntityFightView fight = BattleMgr.GetInstance().V_AllViewMgr.F_GetEntityFightInBattleView(msg.playerId);
                if (fight != null && fight.F_GetType() == Define.EM_EntityType.Player)
                {
                    PlayerView player = (PlayerView)fight;
                    Player playerModel = player.F_GetPlayerModel();
                    if (playerModel != null)
                    {
                        playerModel.V_GuildName = msg.guildName;
                        playerModel.F_SetPropertyAndNotify(Define.EM_Property.GUILDID, msg.guildId);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the first application with a matching applyId and stops. The break right after
        /// Remove keeps the loop from running on over indices that have just shifted. Nothing
        /// happens when V_ApplyList is null or the id is absent, and reminders refresh only after
        /// an actual removal.
        /// </summary>
        private void F_ResApplyRemovedMessage(Message Info)
        {
            if (Info != null)
            {
                ResApplyRemovedMessage msg = (ResApplyRemovedMessage)Info;
                if (Guild.GuildMgr.GetInstance().v_model.V_ApplyList != null)
                {
                    for (int i = 0; i < Guild.GuildMgr.GetInstance().v_model.V_ApplyList.applyList.Count; i++)
                    {
                        ApplyInfo info = Guild.GuildMgr.GetInstance().v_model.V_ApplyList.applyList[i];
                        if (info.applyId == msg.applyId)
                        {
                            Guild.GuildMgr.GetInstance().v_model.V_ApplyList.applyList.Remove(info);
                            Guild.GuildMgr.GetInstance().v_model.F_RefeshPoint();
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the countdown seconds onto the GuildBoss object held by the model, then raises
        /// the countdown event.
        /// </summary>
        private void F_ResSummonCountdownMessage(Message Info)
        {
            if (Info != null)
            {
                ResSummonCountdownMessage msg = (ResSummonCountdownMessage)Info;
                GuildBoss boss = Guild.GuildMgr.GetInstance().v_model.V_GuildBoss;
                boss.V_DareCountdown = msg.seconds;
                Guild.GuildMgr.GetInstance().v_model.F_RefreshEvent(Define.EM_GuildModelMsg.ResSummonCountdownMessage, new object[0]);
            }
        }

        /// <summary>
        /// The stored contribution is replaced with msg.currentContribution, not added to.
        /// </summary>
        private void F_ResGuildContributionChangeMessage(Message Info)
        {
            if (Info != null)
            {
                ResGuildContributionChangeMessage msg = (ResGuildContributionChangeMessage)Info;
                Guild.GuildMgr.GetInstance().v_model.V_UserContribution = msg.currentContribution;
                Guild.GuildMgr.GetInstance().v_model.F_RefreshEvent(Define.EM_GuildModelMsg.ResGuildContributionChangeMessage, new object[0]);
                Guild.GuildMgr.GetInstance().v_model.F_RefeshPoint();
            }
        }

        /// <summary>
        /// Passes msg.success as the event argument on every reply. Only a success value above 0
        /// schedules the delayed tab switch in F_DelayChangePage.
        /// </summary>
        private void F_ResGuildCreateResultMessage(Message Info)
        {
            if (Info != null)
            {
                ResGuildCreateResultMessage msg = (ResGuildCreateResultMessage)Info;
                Guild.GuildMgr.GetInstance().v_model.F_RefreshEvent(Define.EM_GuildModelMsg.ResGuildCreateResultMessage, new object[]
                {
                msg.success
                });
                if (msg.success > 0)
                {
                    this.F_DelayChangePage();
                }
            }
        }

        /// <summary>
        /// Updates only the boss's current blood and raises ResGuildBossBloodMessage. Other boss
        /// fields keep the values last set by F_ResBannerBossInfoMessage.
        /// </summary>
        private void F_ResBannerBossCurrentHpMessage(Message Info)
        {
            if (Info != null)
            {
                ResBannerBossCurrentHp msg = (ResBannerBossCurrentHp)Info;
                Guild.GuildMgr.GetInstance().v_model.V_GuildBoss.V_CurBlood = msg.currentBossHp;
                Guild.GuildMgr.GetInstance().v_model.F_RefreshEvent(Define.EM_GuildModelMsg.ResGuildBossBloodMessage, new object[0]);
            }
        }

        /// <summary>
        /// Stores the challenge start time on the guild boss and raises its event.
        /// </summary>
        private void F_ResDungeonStartTimeMessage(Message Info)
        {
            if (Info != null)
            {
                ResDungeonStartTimeMessage msg = (ResDungeonStartTimeMessage)Info;
                Guild.GuildMgr.GetInstance().v_model.V_GuildBoss.V_DareStartTime = msg.startTime;
                Guild.GuildMgr.GetInstance().v_model.F_RefreshEvent(Define.EM_GuildModelMsg.ResDungeonStartTimeMessage, new object[0]);
            }
        }

        /// <summary>
        /// The guild boss challenge's end: its result goes to the guild boss, which opens the result
        /// window when the challenge failed.
        /// </summary>
        private void F_ResGuildStatusMessage(Message Info)
        {
            if (Info != null)
            {
                ResGuildStatusMessage msg = (ResGuildStatusMessage)Info;
                // The whole message is handed over. This handler adds no event or reminder refresh
                // of its own.
                Guild.GuildMgr.GetInstance().v_model.V_GuildBoss.F_DungeonOver(msg);
            }
        }

        /// <summary>
        /// Rebuilds the fortress data from the panel message, then raises the fortress event.
        /// </summary>
        private void F_ResFortressPanelMessage(Message Info)
        {
            if (Info != null)
            {
                ResFortressPanelMessage msg = (ResFortressPanelMessage)Info;
                Guild.GuildMgr.GetInstance().v_model.F_InitFortress(msg);
                Guild.GuildMgr.GetInstance().v_model.F_RefreshEvent(Define.EM_GuildModelMsg.ResFortressPanelMessage, new object[0]);
            }
        }

        /// <summary>
        /// Each guild-store handler delegates to one V_GuildStore method and raises a matching
        /// event. Infos loads the full item list, Add, Change and Remove apply single-item changes,
        /// and the log pair below loads or appends daily entries.
        /// </summary>
        private void F_ResGSItemInfosMessage(Message Info)
        {
            if (Info != null)
            {
                ResGSItemInfosMessage msg = (ResGSItemInfosMessage)Info;
                Guild.GuildMgr.GetInstance().v_model.V_GuildStore.F_InitStoreItemList(msg);
                Guild.GuildMgr.GetInstance().v_model.F_RefreshEvent(Define.EM_GuildModelMsg.ResGSItemInfosMessage, new object[0]);
            }
        }

        /// <summary>
        /// Adds a single store item; the other items are left as they are.
        /// </summary>
        private void F_ResGSItemAddMessage(Message Info)
        {
            if (Info != null)
            {
                ResGSItemAddMessage msg = (ResGSItemAddMessage)Info;
                Guild.GuildMgr.GetInstance().v_model.V_GuildStore.F_AddStoreItem(msg);
                Guild.GuildMgr.GetInstance().v_model.F_RefreshEvent(Define.EM_GuildModelMsg.ResGSItemAddMessage, new object[0]);
            }
        }

        /// <summary>
        /// Changes one existing store item as described by the message.
        /// </summary>
        private void F_ResGSItemChangeMessage(Message Info)
        {
            if (Info != null)
            {
                ResGSItemChangeMessage msg = (ResGSItemChangeMessage)Info;
                Guild.GuildMgr.GetInstance().v_model.V_GuildStore.F_ChangeStoreItem(msg);
                Guild.GuildMgr.GetInstance().v_model.F_RefreshEvent(Define.EM_GuildModelMsg.ResGSItemChangeMessage, new object[0]);
            }
        }

        /// <summary>
        /// Removes the item named by the message from the store.
        /// </summary>
        private void F_ResGSItemRemoveMessage(Message Info)
        {
            if (Info != null)
            {
                ResGSItemRemoveMessage msg = (ResGSItemRemoveMessage)Info;
                Guild.GuildMgr.GetInstance().v_model.V_GuildStore.F_DelStoreItem(msg);
                Guild.GuildMgr.GetInstance().v_model.F_RefreshEvent(Define.EM_GuildModelMsg.ResGSItemRemoveMessage, new object[0]);
            }
        }

        /// <summary>
        /// Loads the full daily log list from the message.
        /// </summary>
        private void F_ResGSLogListMessage(Message Info)
        {
            if (Info != null)
            {
                ResGSLogListMessage msg = (ResGSLogListMessage)Info;
                Guild.GuildMgr.GetInstance().v_model.V_GuildStore.F_InitDailyItemList(msg);
                Guild.GuildMgr.GetInstance().v_model.F_RefreshEvent(Define.EM_GuildModelMsg.ResGSLogListMessage, new object[0]);
            }
        }

        /// <summary>
        /// Appends one daily log entry without reloading the list.
        /// </summary>
        private void F_ResGSLogAppendMessage(Message Info)
        {
            if (Info != null)
            {
                ResGSLogAppendMessage msg = (ResGSLogAppendMessage)Info;
                Guild.GuildMgr.GetInstance().v_model.V_GuildStore.F_AddDailyItem(msg);
                Guild.GuildMgr.GetInstance().v_model.F_RefreshEvent(Define.EM_GuildModelMsg.ResGSLogAppendMessage, new object[0]);
            }
        }

        /// <summary>
        /// Always stores the invite. A guild-invite tip keyed by guildId is queued only when the
        /// main UI and its queue tip both exist; otherwise the invite is stored with no tip.
        /// </summary>
        private void F_ResInviteJoinGuildMessage(Message Info)
        {
            if (Info != null)
            {
                ResInviteJoinGuildMessage msg = (ResInviteJoinGuildMessage)Info;
                Guild.GuildMgr.GetInstance().v_model.F_AddInviteGuild(msg);
                MainUIView mainView = UIManager.GetInstance().F_GetWindowByType(Define.EM_WinType.MainUIView) as MainUIView;
                if (mainView != null && mainView.V_QueueTip != null)
                {
                    mainView.V_QueueTip.F_InsertTip(Define.EM_QueueTip.GuildInviteMsg, new object[]
                    {
                    msg.guildId
                    });
                }
            }
        }

        #region 公会红包

        /// <summary>
        /// Every red-packet handler that changes packets updates V_GuildPacket, then refreshes both
        /// the model reminders and the packet's own point tips.
        /// </summary>
        private void F_ResOpenRadPacketResultMessage(Message Info)
        {
            if (Info != null)
            {
                ResOpenRadPacketResultMessage msg = (ResOpenRadPacketResultMessage)Info;
                Guild.GuildMgr.GetInstance().v_model.V_GuildPacket.F_PacketOpen(msg.info);
                Guild.GuildMgr.GetInstance().v_model.F_RefeshPoint();
                Guild.GuildMgr.GetInstance().v_model.V_GuildPacket.F_RefPontTips();
            }
        }

        /// <summary>
        /// operationType and the packet info are passed to F_PacketChange, which applies the
        /// change.
        /// </summary>
        private void F_ResRadPacketDataChangeMessage(Message Info)
        {
            if (Info != null)
            {
                ResRadPacketDataChangeMessage msg = (ResRadPacketDataChangeMessage)Info;
                Guild.GuildMgr.GetInstance().v_model.V_GuildPacket.F_PacketChange(msg.operationType, msg.info);
                Guild.GuildMgr.GetInstance().v_model.F_RefeshPoint();
                Guild.GuildMgr.GetInstance().v_model.V_GuildPacket.F_RefPontTips();

            }
        }

        /// <summary>
        /// Reinitialises the packet list from the full message.
        /// </summary>
        private void F_ResRadPacketInfoListMessage(Message Info)
        {
            if (Info != null)
            {
                ResRadPacketInfoListMessage msg = (ResRadPacketInfoListMessage)Info;
                Guild.GuildMgr.GetInstance().v_model.V_GuildPacket.F_Init(msg);
                Guild.GuildMgr.GetInstance().v_model.F_RefeshPoint();
                Guild.GuildMgr.GetInstance().v_model.V_GuildPacket.F_RefPontTips();

            }
        }

        /// <summary>
        /// Replaces the log. m_MaxLog is stored first and the list is cleared, then entries are
        /// added in message order through AddPacketDaily, which therefore sees the new maximum.
        /// </summary>
        private void F_ResRadPacketLogListMessage(Message Info)
        {
            if (Info != null)
            {
                ResRadPacketLogListMessage msg = (ResRadPacketLogListMessage)Info;
                Guild.GuildMgr.GetInstance().v_model.V_GuildPacket.m_MaxLog = msg.maxLogSize;
                Guild.GuildMgr.GetInstance().v_model.V_GuildPacket.m_PacketDailyList.Clear();
                for (int i = 0; i < msg.logList.Count; i++)
                {
                    Guild.GuildMgr.GetInstance().v_model.V_GuildPacket.AddPacketDaily(msg.logList[i]);
                }
                Guild.GuildMgr.GetInstance().v_model.F_RefreshEvent(Define.EM_GuildModelMsg.GuildPacketLogList, new object[0]);
            }
        }

        /// <summary>
        /// Appends a single log entry and raises GuildPacketLogAdd, unlike the full reload above.
        /// </summary>
        private void F_ResRadPacketLogAppendMessage(Message Info)
        {
            if (Info != null)
            {
                ResRadPacketLogAppendMessage msg = (ResRadPacketLogAppendMessage)Info;
                Guild.GuildMgr.GetInstance().v_model.V_GuildPacket.AddPacketDaily(msg.log);
                Guild.GuildMgr.GetInstance().v_model.F_RefreshEvent(Define.EM_GuildModelMsg.GuildPacketLogAdd, new object[0]);
            }
        }

        /// <summary>
        /// Hands the extra info to V_GuildPacket without raising an event or refreshing reminders.
        /// </summary>
        private void F_ResRadPacketExtraInfoMessage(Message Info)
        {
            if (Info != null)
            {
                ResRadPacketExtraInfoMessage msg = (ResRadPacketExtraInfoMessage)Info;
                Guild.GuildMgr.GetInstance().v_model.V_GuildPacket.RadPacketExtraInfo(msg);
            }
        }
        #endregion

        /// <summary>
        /// An `as` cast yields null for a different type, so these handlers check msg instead of
        /// Info.
        /// </summary>
        private void F_ResGuildTecNewMessage(Message info)
        {
            ResGuildTecNewMessage msg = info as ResGuildTecNewMessage;
            if(msg != null)
            {
                Guild.GuildMgr.GetInstance().v_model.F_ResGuildTecNewList(msg);
            }
        }

        /// <summary>
        /// Drops the alliance application for the given guild id, then refreshes reminders.
        /// </summary>
        private void F_ResAllianceApplyRemovedMessage(Message info)
        {
            ResAllianceApplyRemovedMessage msg = info as ResAllianceApplyRemovedMessage;
            if(msg != null)
            {
                Guild.GuildMgr.GetInstance().v_model.F_AllianceApplyRemoved(msg.guildId);
                Guild.GuildMgr.GetInstance().v_model.F_RefeshPoint();
            }
        }

        /// <summary>
        /// Stores the reply. When its guild list is empty, system tip 101040 is shown first; the
        /// list event is raised either way, so views refresh even on an empty result.
        /// </summary>
        private void F_ResGetAllianceGuildListMessage(Message info)
        {
            ResGetAllianceGuildListMessage msg = info as ResGetAllianceGuildListMessage;
            if(msg != null)
            {
                Guild.GuildMgr.GetInstance().v_model.V_AllianceGuildList = msg;
                if(msg.guildList.Count == 0)
                {
                    UIManager.GetInstance().F_ShowSystemTips(101040);
                }
                Guild.GuildMgr.GetInstance().v_model.F_RefreshEvent(Define.EM_GuildModelMsg.ResGetAllianceGuildListMessage);
            }
        }

        /// <summary>
        /// Raises ResGetAllianceGuildListMessage rather than a separate invite event, so
        /// alliance-list listeners also redraw when an invite arrives.
        /// </summary>
        private void F_ResInviteAllianceMessage(Message info)
        {
            ResInviteAllianceMessage msg = info as ResInviteAllianceMessage;
            if(msg != null)
            {
                Guild.GuildMgr.GetInstance().v_model.F_AddInviteAlliance(msg);
                Guild.GuildMgr.GetInstance().v_model.F_RefreshEvent(Define.EM_GuildModelMsg.ResGetAllianceGuildListMessage);
                Guild.GuildMgr.GetInstance().v_model.F_RefeshPoint();
            }
        }

        /// <summary>
        /// Refreshes the alliance member list in the model, then opens WinGuildAllianceInfo, which
        /// redraws from that model in its callback.
        /// </summary>
        private void F_ResGetAllianceMemberListMessage(Message info)
        {
            ResGetAllianceMemberListMessage msg = info as ResGetAllianceMemberListMessage;
            if(msg != null)
            {
                Guild.GuildMgr.GetInstance().v_model.F_RefreshAllianceMemberList(msg);
                UIManager.GetInstance().F_ShowWin(Define.EM_WinType.WinGuildAllianceInfo, true, delegate (BaseWindow view) {
                    WinGuildAllianceInfoView ui = view as WinGuildAllianceInfoView;
                    if(ui != null)
                    {
                        ui.F_Refresh();
                    }
                });
            }
        }

        /// <summary>
        /// Sets up a private chat with the alliance president. The filtered name becomes the ROLE
        /// chat target and is added to recent contacts, then the mail window opens on tab 11. A
        /// lastOnlineTime of 0 is passed as true in the recent-contact call.
        /// </summary>
        private void F_ResGetAlliancePresidentMessage(Message info)
        {
            ResGetAlliancePresidentMessage msg = info as ResGetAlliancePresidentMessage;
            if(msg != null)
            {
                string name = GuildStrParser.F_FilterName(msg.president.playerName);
                ChatManager.GetInstance().V_ChatModel.F_ChangeChatType(Define.EM_ChatType.ROLE, name);
                // True when the president's server name differs from the player's real server
                // name. Example: the same name gives false, and any other name gives true.
                bool serverName = msg.serverName != BattleMgr.GetInstance().V_UserModel.V_RealServerName;
                RelationMgr.GetInstance().v_model.F_AddRecent(msg.president.playerId, name, msg.president.job, msg.president.playerLevel, msg.president.newTitleId, msg.president.lastOnlineTime == 0, serverName, msg.serverName);
                UIManager.GetInstance().F_ShowWin(Define.EM_WinType.WinMail, true, delegate (BaseWindow view) {
                    view.F_ShowIndexTab(11);
                });
            }
        }

        private void F_ResAllianceGuildUpdateMessage(Message info)
        {
            ResAllianceGuildUpdateMessage msg = info as ResAllianceGuildUpdateMessage;
            if(msg != null)
            {
                // Passes the updated guild info to the model without raising an event.
                Guild.GuildMgr.GetInstance().v_model.F_UpdateAllianceGuildInfo(msg.info);
            }
        }

        private void F_ResGuildAllianceChangedMessage(Message info)
        {
            ResGuildAllianceChangedMessage msg = info as ResGuildAllianceChangedMessage;
            if (msg!=null)
            {
                // Passes the new alliance guild id to the model without raising an event.
                Guild.GuildMgr.GetInstance().v_model.F_ChangeGuildAlliance(msg.allianceGuildId);
            }
        }

        /// <summary>
        /// Public wrapper that raises a model event with an empty argument array.
        /// </summary>
        public void F_RefreshEvent(Define.EM_GuildModelMsg Msg)
        {
            Guild.GuildMgr.GetInstance().v_model.F_RefreshEvent(Msg, new object[0]);
        }

        /// <summary>
        /// Switches the guild window to tab 11 after a timer delay. The window is looked up when
        /// the timer fires, so a window closed in the meantime is skipped. The returned timer id
        /// stays in a local variable.
        /// </summary>
        public void F_DelayChangePage()
        {
            uint forceMsgID = Core.Timer.TimerHeap.AddTimer(300, 0, () =>
            {
                BaseWindow win = Core.Panel.UIManager.GetInstance().F_GetWindowByType(Define.EM_WinType.Guild);
                if (win != null)
                {
                    MU.UI.Guild.WinGuildView view = (MU.UI.Guild.WinGuildView)win;
                    view.F_ShowIndexTab(11);
                }
            });
        }

        /// <summary>
        /// Looks up the question by questionId in the guild config DB and posts its text to GROUP
        /// chat, wrapped in the markers shown. An id with no config entry posts nothing.
        /// </summary>
        private void OnGuildQuestion(Message pInfo)
        {
            ResGuildQuestionMessage msg = pInfo as ResGuildQuestionMessage;
            CBannerQuestion q = DBMgr.GetInstance().V_GuildConfigDB.F_GetQuestionInfo(msg.questionId);
            if(q != null)
            {
                ChatInfo chatInfo = new ChatInfo();
                chatInfo.V_chattype = Define.EM_ChatType.GROUP;
                chatInfo.V_condition = "[fffffe]" + q.q_question + "[-]";
                MU.UI.Chat.ChatManager.GetInstance().V_ChatModel.SetChatInfo(chatInfo);
            }
        }
    }
}
