/*
 * Connects the network layer to the titans-war model. The constructor registers a handler for each
 * incoming message id with the message pool. Each handler converts the generic Message to its
 * concrete type and hands it to the TitansWarMgr model, except the reconnect handler, which feeds
 * the character-selection and cross-server managers. Outgoing requests are message objects filled
 * from the method arguments and sent through SocketManager. Rank, season-list and other-player
 * lookups go over HTTP instead, using a base address read from cross-server global config entry
 * 98, with the response text handed to a model.
 */
using UnityEngine;
using Core.Net.Sockets;
using MU.Common;
using MU.Data;
using MU.Data.Config;
using MU.Data.Net;
using MU.Manager;
using MU.Scence;
using MU.Scence.GameSelCharacter;

namespace MU.Scence.Battle.Logic
{
    public class TitansWarNetLogic
    {
        /// <summary> 构造方法 </summary>
        public TitansWarNetLogic()
        {
            // Handlers are registered only when an instance is constructed, so incoming titans-war
            // messages reach them only after that. Each further instance calls F_Register again
            // for the same ids.
            InitEvent();
        }

        /// <summary> 消息注册 </summary>
        private void InitEvent()
        {
            // Each call pairs an id with the type the pool should build and the handler that
            // receives it. The type must match the one the handler converts to: with as, a
            // mismatch yields null, and with a direct cast it throws.
            MessagePool.GetInstance().F_Register(139201, typeof(ResMobaMainPanelMessage), ResMobaMainPanelMessage);
            MessagePool.GetInstance().F_Register(139200, typeof(ResMobaMatchResultMessage), ResMobaMatchResultMessage);
            MessagePool.GetInstance().F_Register(139202, typeof(ResMobaPointRewardMessage), ResMobaPointRewardMessage);
            MessagePool.GetInstance().F_Register(139203, typeof(ResSeasonMobaScoreMessage), ResSeasonMobaScoreMessage);
            MessagePool.GetInstance().F_Register(139205, typeof(ResMobaMatchListMessage), ResMobaMatchListMessage);
            MessagePool.GetInstance().F_Register(139242, typeof(ResBuffDtoMessage), ResBuffDtoMessage);
            MessagePool.GetInstance().F_Register(139243, typeof(ResMobaFinishMessage), ResMobaFinishMessage);
            MessagePool.GetInstance().F_Register(139240, typeof(ResPlayerHonourMessage), ResPlayerHonourMessage);
            MessagePool.GetInstance().F_Register(139241, typeof(ResScoreRankMessage), ResScoreRankMessage);
            MessagePool.GetInstance().F_Register(139244, typeof(ResMobaSimpleInfoMessage), ResMobaSimpleInfoMessage);
            MessagePool.GetInstance().F_Register(139245, typeof(ResBroadCastMessage), ResBroadCastMessage);
            MessagePool.GetInstance().F_Register(139246, typeof(ResPlayerReviveTimeMessage), ResPlayerReviveTimeMessage);
            MessagePool.GetInstance().F_Register(139247, typeof(ResHonourChangeMessage), ResHonourChangeMessage);
            MessagePool.GetInstance().F_Register(139248, typeof(ResMobaCommandMessage), ResMobaCommandMessage);
            MessagePool.GetInstance().F_Register(139249, typeof(ResTowerChangeMessage), ResTowerChangeMessage);
            // The 8100xx ids for reconnect and tasks are registered here alongside the 1392xx ids,
            // so this class handles them too.
            MessagePool.GetInstance().F_Register(810021, typeof(ResReconnectMobaCrossServerMessage), ResReconnectMobaCrossServerMessage);
            MessagePool.GetInstance().F_Register(810020, typeof(ResMobaTaskRedMessage), ResMobaTaskRedMessage);
            MessagePool.GetInstance().F_Register(810022, typeof(ResLoadMobaTaskMessage), ResLoadMobaTaskMessage);
            MessagePool.GetInstance().F_Register(139250, typeof(ResSmallMapMessage), ResSmallMapMessage);
            MessagePool.GetInstance().F_Register(139251, typeof(ResMobaHpChangeMessage), ResMobaHpChangeMessage);
            MessagePool.GetInstance().F_Register(139252, typeof(ResTowerBeBelmezaMessage), ResTowerBeBelmezaMessage);
            MessagePool.GetInstance().F_Register(139253, typeof(ResSkillCdMessage), ResSkillCdMessage);
        }

        /// <summary> 接收主面板信息 </summary>
        private void ResMobaMainPanelMessage(Message msg)
        {
            ResMobaMainPanelMessage vInfo = msg as ResMobaMainPanelMessage;
            // The whole message object becomes the panel info. If the conversion gave null, null
            // is stored without any error at this point.
            TitansWarMgr.GetInstance().V_Model.V_TitansWarPanelInfo = vInfo;
        }

        /// <summary> 匹配结果 </summary>
        private void ResMobaMatchResultMessage(Message msg)
        {
            ResMobaMatchResultMessage vInfo = msg as ResMobaMatchResultMessage;
            // Only the team id is taken from the message. Because vInfo is dereferenced here, a
            // null from the conversion throws NullReferenceException.
            TitansWarMgr.GetInstance().V_Model.F_EnterMatchStatus(vInfo.teamId);
        }

        /// <summary> 领取积分奖励 </summary>
        private void ResMobaPointRewardMessage(Message msg)
        {
            ResMobaPointRewardMessage vInfo = msg as ResMobaPointRewardMessage;
            // Replaces the model's received-award list with the message's list instead of merging
            // the two.
            TitansWarMgr.GetInstance().V_Model.V_HasReceivePointRewardList = vInfo.receivedAwards;
        }

        /// <summary> 赛季积分信息 </summary>
        private void ResSeasonMobaScoreMessage(Message msg)
        {
            ResSeasonMobaScoreMessage vInfo = msg as ResSeasonMobaScoreMessage;
            // Stores the full message as the season score info.
            TitansWarMgr.GetInstance().V_Model.V_ScoreInfo = vInfo;
        }

        /// <summary> 战斗信息 </summary>
        private void ResMobaMatchListMessage(Message msg)
        {
            ResMobaMatchListMessage vInfo = msg as ResMobaMatchListMessage;
            // From here on, most handlers pass the whole message to a model method and leave
            // parsing and state changes to it.
            TitansWarMgr.GetInstance().V_Model.F_TitansMatchResult(vInfo);
        }

        /// <summary> 返回buff对象 </summary>
        private void ResBuffDtoMessage(Message msg)
        {
            ResBuffDtoMessage vInfo = msg as ResBuffDtoMessage;
            TitansWarMgr.GetInstance().V_Model.F_ReceiveCanPickBuffInfo(vInfo);
        }

        /// <summary> 巨人之战结束 </summary>
        private void ResMobaFinishMessage(Message msg)
        {
            ResMobaFinishMessage vInfo = msg as ResMobaFinishMessage;
            TitansWarMgr.GetInstance().V_Model.F_TitansWarFinishMsg(vInfo);
        }

        /// <summary> 荣耀信息 </summary>
        private void ResPlayerHonourMessage(Message msg)
        {
            ResPlayerHonourMessage vInfo = msg as ResPlayerHonourMessage;
            TitansWarMgr.GetInstance().V_Model.F_ReceiveHonourMsg(vInfo);
        }

        /// <summary> 积分排名 </summary>
        private void ResScoreRankMessage(Message msg)
        {
            ResScoreRankMessage vInfo = msg as ResScoreRankMessage;
            TitansWarMgr.GetInstance().V_Model.F_ReceiveScoreRankMsg(vInfo);
        }

        /// <summary> 接收所有玩家信息 </summary>
        private void ResMobaSimpleInfoMessage(Message msg)
        {
            ResMobaSimpleInfoMessage vInfo = msg as ResMobaSimpleInfoMessage;
            TitansWarMgr.GetInstance().V_Model.F_ReceiveAllPlayersInfo(vInfo);
        }

        /// <summary> 击杀巨人战况信息 </summary>
        private void ResBroadCastMessage(Message msg)
        {
            ResBroadCastMessage vInfo = msg as ResBroadCastMessage;
            // Kill broadcasts go to the same model as the other battle updates.
            TitansWarMgr.GetInstance().V_Model.F_ReceiveBroadCastTitansKill(vInfo);
        }

        /// <summary> 玩家复活CD </summary>
        private void ResPlayerReviveTimeMessage(Message msg)
        {
            ResPlayerReviveTimeMessage vInfo = msg as ResPlayerReviveTimeMessage;
            TitansWarMgr.GetInstance().V_Model.F_ReceivePlayerReviveTime(vInfo);
        }

        /// <summary> 荣誉变更通知 </summary>
        private void ResHonourChangeMessage(Message msg)
        {
            ResHonourChangeMessage vInfo = msg as ResHonourChangeMessage;
            TitansWarMgr.GetInstance().V_Model.F_ReceivePlayerHonorId(vInfo);
        }

        /// <summary> 收到进攻防守命令 </summary>
        private void ResMobaCommandMessage(Message msg)
        {
            ResMobaCommandMessage vInfo = msg as ResMobaCommandMessage;
            // Attack and defence commands arriving here are the counterpart of those sent by
            // F_ReqBelmezaDefCommand.
            TitansWarMgr.GetInstance().V_Model.F_ReceiveBelmezaDefCommand(vInfo);
        }

        /// <summary> 收到塔锁定目标 </summary>
        private void ResTowerChangeMessage(Message msg)
        {
            ResTowerChangeMessage vInfo = msg as ResTowerChangeMessage;
            TitansWarMgr.GetInstance().V_Model.F_ReceiveTowerLockTarget(vInfo);
        }

        /// <summary> 断线后重连 到中心服务器 </summary>
        private void ResReconnectMobaCrossServerMessage(Message pInfo)
        {
            // A direct cast is used here, so a message of another type throws InvalidCastException
            // instead of yielding null.
            ResReconnectMobaCrossServerMessage rInfo = (ResReconnectMobaCrossServerMessage)pInfo;
            Debug.Log("断线后重连到中心服务器！ " + rInfo.ip + "   " + rInfo.port);
            // The player id and user id from the message are written to the selection logic before
            // the login call, so both are set when CorssServerLogin runs.
            SelCharacterMgr.GetInstance().V_SelNetLogic.V_CurrentSelId = rInfo.playerId;
            SelCharacterMgr.GetInstance().V_SelNetLogic.V_UserId = rInfo.userId;
            // Ticket id and password are passed through from the server message unchanged, and the
            // final argument is true on this reconnect path.
            CrossServerMgr.GetInstance().V_NetLogic.CorssServerLogin(rInfo.ip, rInfo.port, rInfo.ticketId, rInfo.password, true);
        }

        /// <summary> 收到任务小红点信息 </summary>
        private void ResMobaTaskRedMessage(Message msg)
        {
            ResMobaTaskRedMessage vInfo = msg as ResMobaTaskRedMessage;
            TitansWarMgr.GetInstance().V_Model.F_ReceiveTaskRedMsg(vInfo);
        }

        /// <summary> 加载任务相关信息 </summary>
        private void ResLoadMobaTaskMessage(Message msg)
        {
            ResLoadMobaTaskMessage vInfo = msg as ResLoadMobaTaskMessage;
            TitansWarMgr.GetInstance().V_Model.F_ReceiveTaskInfo(vInfo);
        }

        /// <summary> 收到小地图信息 </summary>
        private void ResSmallMapMessage(Message msg)
        {
            ResSmallMapMessage vInfo = msg as ResSmallMapMessage;
            TitansWarMgr.GetInstance().V_Model.F_ReceiveSmallMapMsg(vInfo);
        }

        /// <summary> 收到血变化信息 </summary>
        private void ResMobaHpChangeMessage(Message msg)
        {
            ResMobaHpChangeMessage vInfo = msg as ResMobaHpChangeMessage;
            TitansWarMgr.GetInstance().V_Model.F_ReceiveHpChangeMsg(vInfo);
        }

        /// <summary> 收到塔被攻击信息 </summary>
        private void ResTowerBeBelmezaMessage(Message msg)
        {
            ResTowerBeBelmezaMessage vInfo = msg as ResTowerBeBelmezaMessage;
            TitansWarMgr.GetInstance().V_Model.F_ReceiveTowerBeBelmezaMsg(vInfo);
        }

        /// <summary> 收到回血技能信息 </summary>
        private void ResSkillCdMessage(Message msg)
        {
            ResSkillCdMessage vInfo = msg as ResSkillCdMessage;
            // Heal-skill cooldown replies end up in the model, pairing with the request sent by
            // F_ReqRtnBlood.
            TitansWarMgr.GetInstance().V_Model.F_ReceiveReturenBloodCd(vInfo);
        }

        /// <summary> 请求加载主面板信息 </summary>
        public void F_ReqLoadPanelMessage()
        {
            // The request carries no fields; sending it is the whole request.
            SocketManager.GetInstance().F_SendMsg(new ReqMobaMainPanelMessage());
        }

        /// <summary> 请求赛季天梯积分信息 </summary>
        public void F_ReqSeasonLadderScoreMessage(int season)
        {
            ReqSeasonMobaScoreMessage pInfo = new ReqSeasonMobaScoreMessage();
            // The season number is sent unchanged, with no range check on the client.
            pInfo.season = season;
            SocketManager.GetInstance().F_SendMsg(pInfo);
        }

        /// <summary> 请求匹配 </summary>
        public void F_ReqMobaApplyMessage(int type)
        {
            ReqMobaApplyMessage pInfo = new ReqMobaApplyMessage();
            // The int is narrowed to a byte, which keeps only its low 8 bits: 256 becomes 0 and
            // 257 becomes 1. Negative values also wrap, so -1 becomes 255.
            pInfo.type = (byte)type;
            SocketManager.GetInstance().F_SendMsg(pInfo);
        }

        /// <summary> 请求领取积分奖励 </summary>
        public void F_ReqMobaPointRewardMessage(int scoreId)
        {
            ReqMobaPointRewardMessage pInfo = new ReqMobaPointRewardMessage();
            // The score reward id is passed through as the message id field.
            pInfo.id = scoreId;
            SocketManager.GetInstance().F_SendMsg(pInfo);
        }

        /// <summary> 请求领取buff增益 </summary>
        public void F_ReqGainMobaBuffMessage(int index)
        {
            ReqGainMobaBuffMessage pInfo = new ReqGainMobaBuffMessage();
            // The index picks which offered buff to take and is sent without a bounds check.
            pInfo.index = index;
            SocketManager.GetInstance().F_SendMsg(pInfo);
        }

        /// <summary> 请求升级荣誉 </summary>
        public void F_ReqUpLvHonourMessage()
        {
            ReqUpLvHonourMessage pInfo = new ReqUpLvHonourMessage();
            // No fields are set; the request alone asks for the honour upgrade.
            SocketManager.GetInstance().F_SendMsg(pInfo);
        }

        /// <summary> 请求进攻防守指令 </summary>
        public void F_ReqBelmezaDefCommand(long userId, int type, string value)
        {
            ReqMobaCommandMessage pInfo = new ReqMobaCommandMessage();
            // The target player goes in pid and the command type in commandId. The value string is
            // sent as given, including null.
            pInfo.pid = userId;
            pInfo.commandId = type;
            pInfo.value = value;
            SocketManager.GetInstance().F_SendMsg(pInfo);
        }

        /// <summary> 请求加载任务 </summary>
        public void F_ReqLoadMobaTaskMessage()
        {
            ReqLoadMobaTaskMessage pInfo = new ReqLoadMobaTaskMessage();
            // The task list comes back asynchronously through the 810022 handler, not as a return
            // value.
            SocketManager.GetInstance().F_SendMsg(pInfo);
        }

        /// <summary> 请求领取任务奖励 </summary>
        public void F_ReqMobaTaskRewardMessage(int iId)
        {
            ReqMobaTaskRewardMessage pInfo = new ReqMobaTaskRewardMessage();
            // The task id is sent in the qid field.
            pInfo.qid = iId;
            SocketManager.GetInstance().F_SendMsg(pInfo);
        }

        /// <summary> 请求使用加血技能 </summary>
        public void F_ReqRtnBlood()
        {
            ReqUseSkillMessage pInfo = new ReqUseSkillMessage();
            // The request is empty; the cooldown result arrives later through the 139253 handler.
            SocketManager.GetInstance().F_SendMsg(pInfo);
        }

        /// <summary> 请求保存挂机时间 </summary>
        public void F_ReqMobaSaveTimeMsg(int handUpSecs)
        {
            ReqMobaSaveTimeMessage pInfo = new ReqMobaSaveTimeMessage();
            // The idle duration in seconds is sent in the time field.
            pInfo.time = handUpSecs;
            SocketManager.GetInstance().F_SendMsg(pInfo);
        }

        /// <summary> 请求排名列表 </summary>
        public void F_ToReqRankList(int sessionId, int startIndex, int endIndex, long roleId = 0)
        {
            // The base URL is read from config entry 98. If that entry is missing, no request
            // starts and no callback runs, so the model keeps its earlier data.
            CCrossworldGlobal nInfo = DBMgr.GetInstance().V_CrossServerConfigDB.F_GetCrossGlobalInfo(98);
            if (nInfo != null)
            {
                // The session id is stored on CrossServerRankInfoItem before the download starts.
                // It therefore holds the most recently requested session even if an older response
                // arrives later.
                CrossServerRankInfoItem.V_SessionId = sessionId;
                // With sessionId 3, startIndex 0, endIndex 19 and the default roleId 0, the suffix
                // is "/getInfo/seasonRankListInfo?seasonId=3&startIndex=0&endIndex=19&roleid=0".
                // The numbers need no escaping.
                string url = nInfo.q_string_value + string.Format("/getInfo/seasonRankListInfo?seasonId={0}&startIndex={1}&endIndex={2}&roleid={3}", sessionId, startIndex, endIndex, roleId);
                // On success the raw response text goes to the model for parsing. The null
                // argument leaves F_LoadFile's third parameter unset. Errors are only logged, so
                // the model is never told a request failed.
                CoroutineManager.StartCoroutine(FileUtil.F_LoadFile(url, (www) => { TitansWarMgr.GetInstance().V_Model.F_InitRankList(www.text); }, null, (error) => { Debuger.Log(error); }));
            }
        }

        /// <summary> 请求赛季列表 </summary>
        public void F_ToReqSessionList()
        {
            CCrossworldGlobal nInfo = DBMgr.GetInstance().V_CrossServerConfigDB.F_GetCrossGlobalInfo(98);
            if (nInfo != null)
            {
                // This path has no "/getInfo" prefix and no query string, unlike the other two
                // lookups.
                string url = nInfo.q_string_value + "/seasonListInfo";
                // The season list text goes to the TitansWarMgr model, and failures are logged the
                // same way as for the rank list.
                CoroutineManager.StartCoroutine(FileUtil.F_LoadFile(url, (www) => { TitansWarMgr.GetInstance().V_Model.F_InitSessionList(www.text); }, null, (error) => { Debuger.Log(error); }));
            }
        }

        /// <summary> 请求其他人的英雄界面信息 </summary>
        public void F_ToReqOtherPlayerInfo(int sessionId, long userId)
        {
            CCrossworldGlobal nInfo = DBMgr.GetInstance().V_CrossServerConfigDB.F_GetCrossGlobalInfo(98);
            if (nInfo != null)
            {
                // roleid comes before seasonId here, the reverse of the rank-list order; with
                // userId 42 and sessionId 3 the suffix is
                // "/getInfo/seasonRankEquipInfo?roleid=42&seasonId=3".
                string url = nInfo.q_string_value + string.Format("/getInfo/seasonRankEquipInfo?roleid={0}&seasonId={1}", userId, sessionId);
                // The response goes to the CrossServerMgr model, not the TitansWarMgr model like
                // the other two lookups.
                CoroutineManager.StartCoroutine(FileUtil.F_LoadFile(url, (www) => { CrossServerMgr.GetInstance().V_Model.F_InitOtherPlayerInfo(www.text); }, null, (error) => { Debuger.Log(error); }));
            }
        }
    }
}
