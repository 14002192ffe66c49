/*
 * Connects the ring features to the game server in both directions. F_Init registers each response
 * id with its message type and handler in the message pool, and the public F_Req methods build
 * request messages and send them through the socket manager. Each handler casts the incoming
 * message to its concrete type and passes its fields to the ring model owned by the ring manager
 * singleton. The exceptions are chapter messages, which go to the user model, the dungeon model or
 * open windows. Responses only reach these handlers after F_Init has registered them, and nothing
 * here pairs a request with its reply.
 */
using Core.Net.Sockets;
using Core.Panel;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.UI;
using MU.UI.Ring;
using UnityEngine;

namespace MU.Scence.Battle.Logic
{
    /// <summary>
    /// Keeps no fields; all state that handlers read or change lives behind singletons such as the
    /// ring manager, the battle manager and the UI manager.
    /// </summary>
    public class RingNetLogic
    {
        public RingNetLogic()
        {
        }

        /// <summary>
        /// Each registration ties a numeric message id to the class the pool should produce for it
        /// and the private handler that receives it.
        /// </summary>
        public void F_Init()
        {
            MessagePool.GetInstance().F_Register(733111, typeof(ResGainRingMessage), MyResGainRingMessage);
            MessagePool.GetInstance().F_Register(733310, typeof(ResRaceRingEnabledMessage), MyResRaceRingEnabledMessage);
            MessagePool.GetInstance().F_Register(733301, typeof(ResRingDataMessage), MyResRingDataMessage);
            MessagePool.GetInstance().F_Register(734002, typeof(ResRingCloakingCdMessage), MyResRingCloakingCdMessage);
            MessagePool.GetInstance().F_Register(736151, typeof(ResChapterProgressMessage), MyResChapterProgressMessage);
            MessagePool.GetInstance().F_Register(736150, typeof(ResChapterCheckMessage), MyResChapterCheckMessage);

            MessagePool.GetInstance().F_Register(733112, typeof(ResSoulRingInfoMessage), MyResSoulRingInfoMessage);
            MessagePool.GetInstance().F_Register(770006, typeof(ResStudySkillMessage), MyResStudySkillMessage);

            // The handler has the same name as the response type: inside typeof the name resolves
            // to the type, and as the third argument it resolves to the private method of this
            // class.
            MessagePool.GetInstance().F_Register(733302, typeof(ResChangeRingEquipStatusMessage), ResChangeRingEquipStatusMessage);

            MessagePool.GetInstance().F_Register(743101, typeof(ResInvadeRingInfoMessage), MyResInvadeRingInfoMessage);
            MessagePool.GetInstance().F_Register(743102, typeof(ResInvadeRingUpgradeMessage), MyResInvadeRingLevelUpMessage);

            MessagePool.GetInstance().F_Register(133200, typeof(ResSelectDrogonRingMysteryMessage), F_ResSelectDrogonRingMysteryMessage);
            MessagePool.GetInstance().F_Register(133201, typeof(ResCancleDrogonRingMysteryMessage), F_ResCancleDrogonRingMysteryMessage);
            MessagePool.GetInstance().F_Register(133202, typeof(ResDrogonRingInfoMessage), F_ResDrogonRingInfoMessage);

            MessagePool.GetInstance().F_Register(139206, typeof(ResMobaRingEquippedStatusMessage), MyResMobaRingEquippedStatusMessage);

            RingText.F_Localization();
        }

        public void F_Clear()
        {
        }

        /// <summary>
        /// 清除Race红点消息
        /// </summary>
        public void F_ReqClearRaceNoticeMessage(int raceId)
        {
            // raceId is copied unchanged into the request; none of the handlers registered in
            // F_Init reads a reply to it.
            ReqClearRaceNoticeMessage req = new ReqClearRaceNoticeMessage();
            req.raceId = raceId;
            SocketManager.GetInstance().F_SendMsg(req);
        }

        /// <summary>
        /// 获取戒灵核心数据
        /// </summary>
        public void F_ReqRingDataMessage()
        {
            ReqRingDataMessage req = new ReqRingDataMessage();
            SocketManager.GetInstance().F_SendMsg(req);
        }

        /// <summary>
        /// 使用隐身戒指
        /// </summary>
        public void F_ReqUseHideRing()
        {
            ReqRingCloakingMessage req = new ReqRingCloakingMessage();
            SocketManager.GetInstance().F_SendMsg(req);
        }

        /// <summary>
        /// 战棋副本信息请求
        /// </summary>
        public void F_ReqChapterCheck(int pChapterId = 0)
        {
            // With no argument the request carries chapter 0; any ResChapterCheckMessage that
            // comes back is handled by MyResChapterCheckMessage.
            ReqChapterCheckMessage req = new ReqChapterCheckMessage();
            req.chapter = pChapterId;
            SocketManager.GetInstance().F_SendMsg(req);
        }

        /// <summary>
        /// 标记战棋关卡
        /// </summary>
        public void F_ReqMarkChapter()
        {
            ReqMarkChapterMessage message = new ReqMarkChapterMessage();
            SocketManager.GetInstance().F_SendMsg(message);
        }

        /// <summary>
        /// 侵蚀戒请求等级提升
        /// </summary>
        public void F_ReqInvadeRingLvUp(int ringId)
        {
            // Responses of type ResInvadeRingUpgradeMessage are handled by
            // MyResInvadeRingLevelUpMessage, which refreshes the ring's level and skills in the
            // model.
            ReqInvadeRingUpgradeMessage req = new ReqInvadeRingUpgradeMessage();
            req.ringId = ringId;
            SocketManager.GetInstance().F_SendMsg(req);
        }

        /// <summary>
        /// 更改戒灵匹配装备状态
        /// </summary>
        public void F_ReqChangeMobaRingEquipStatusMessage(int pId, bool pEquip)
        {
            ReqChangeMobaRingEquipStatusMessage req = new ReqChangeMobaRingEquipStatusMessage();
            req.id = pId;
            req.equipped = pEquip;
            SocketManager.GetInstance().F_SendMsg(req);
        }

        /// <summary>
        /// Records the ring first, then looks up its config to decide whether season data from the
        /// same message must also be stored.
        /// </summary>
        private void MyResGainRingMessage(Message Info)
        {
            if (Info != null)
            {
                ResGainRingMessage message = (ResGainRingMessage)Info;
                MU.Ring.RingMgr.GetInstance().v_model.F_GetRing(message.modelId);

                CRing ring = DBMgr.GetInstance().V_RingConfigDB.F_GetRing(message.modelId);

                // The config stores the race as a string, so int.Parse throws if it is not
                // numeric; for "4" the ladder season fields go to F_GetSeason, for "6" to
                // F_GetMobaSeason, and any other race stores only the ring.
                int type = int.Parse(ring.q_race);
                if (type == 4)
                {
                    MU.Ring.RingMgr.GetInstance().v_model.F_GetSeason(message.modelId, message.ladderRingAttributeId, message.season, message.seasonScores, message.joinedSeasonWorldRanks);
                }
                else if (type == 6)
                {
                    MU.Ring.RingMgr.GetInstance().v_model.F_GetMobaSeason(message.modelId, message.ladderRingAttributeId, message.season, message.seasonScores, message.joinedSeasonWorldRanks);
                }
            }
        }

        /// <summary>
        /// 更改装备状态返回
        /// </summary>
        private void ResChangeRingEquipStatusMessage(Message Info)
        {
            // An as cast yields null when the message is of another type, so a mismatched or null
            // message changes nothing.
            ResChangeRingEquipStatusMessage message = Info as ResChangeRingEquipStatusMessage;
            if (message != null)
            {
                MU.Ring.RingMgr.GetInstance().v_model.F_EquipRings(message.equippedLadderRings);
            }
        }
        /// <summary>
        /// 更改装备
        /// </summary>
        /// <param name="pId">fatherId，戒灵，精灵号</param>
        /// <param name="pEquip">装备or取消装备</param>
        public void F_ReqChangeRingEquipStatusMessage(int pId, bool pEquip)
        {
            ReqChangeRingEquipStatusMessage req = new ReqChangeRingEquipStatusMessage();
            req.id = pId;
            req.equipped = pEquip;
            SocketManager.GetInstance().F_SendMsg(req);
        }

        /// <summary>
        /// 添加匹配赛戒灵
        /// </summary>
        private void MyResMobaRingEquippedStatusMessage(Message Info)
        {
            ResMobaRingEquippedStatusMessage message = Info as ResMobaRingEquippedStatusMessage;
            if (message != null)
            {
                // The whole equipped list from the server goes to the model in one call.
                MU.Ring.RingMgr.GetInstance().v_model.F_EquipMobaRings(message.equippedRings);
            }
        }

        /// <summary>
        /// 戒灵开放情况
        /// </summary>
        private void MyResRaceRingEnabledMessage(Message Info)
        {
            if (Info != null)
            {
                ResRaceRingEnabledMessage message = (ResRaceRingEnabledMessage)Info;
                // The int is cast straight to EM_RingRaceType; C# accepts values that match no
                // declared member, so the model receives whatever the server sent.
                MU.Ring.RingMgr.GetInstance().v_model.F_InitRace((EM_RingRaceType)message.raceId);
            }
        }

        /// <summary>
        /// 戒灵数据获取
        /// </summary>
        private void MyResRingDataMessage(Message Info)
        {
            if (Info != null)
            {
                ResRingDataMessage message = (ResRingDataMessage)Info;
                // Three model calls run in this order: base ring lists, then ladder season data,
                // then moba season data. The first two share ignoredSeasons, while the moba call
                // takes mobaIgnoredSeasons.
                MU.Ring.RingMgr.GetInstance().v_model.F_InitRingInfo(message.enabledRings, message.ownedRings, message.ignoredSeasons);

                MU.Ring.RingMgr.GetInstance().v_model.F_InitSeasonInfo(message.equippedRings, message.ladderRings,
                message.ladderRingAttributes, message.joinedSeasons, message.joinedSeasonScores, message.joinedSeasonWorldRanks,
                message.season, message.ignoredSeasons);

                MU.Ring.RingMgr.GetInstance().v_model.F_InitMobaSeasonInfo(message.equippedMobaRings, message.mobaRings, message.mobaRingAttributes,
                message.mobaJoinedSeasons, message.mobaJoinedSeasonScores, message.mobaJoinedSeasonWorldRanks, message.mobaSeason, message.mobaIgnoredSeasons);
            }
        }

        /// <summary>
        /// 隐身戒指cd返回
        /// </summary>
        private void MyResRingCloakingCdMessage(Message Info)
        {
            ResRingCloakingCdMessage message = (ResRingCloakingCdMessage)Info;
            // The server's cd value is stored in the model as it arrives.
            MU.Ring.RingMgr.GetInstance().v_model.F_SetHideRingCD(message.cd);
        }

        /// <summary>
        /// 接收使用技能返回
        /// </summary>
        private void MyResSoulRingInfoMessage(Message Info)
        {
            ResSoulRingInfoMessage message = Info as ResSoulRingInfoMessage;
            // Active flag, experience and level are refreshed together in a single model call.
            if (message != null)
                MU.Ring.RingMgr.GetInstance().v_model.F_RefreshSoulRing(message.active, message.exp, message.level);
        }

        /// <summary>
        /// 侵蚀戒信息返回
        /// </summary>
        private void MyResInvadeRingInfoMessage(Message info)
        {
            ResInvadeRingInfoMessage message = info as ResInvadeRingInfoMessage;
            if (message != null)
            {
                MU.Ring.RingMgr.GetInstance().v_model.F_RefreshInvadeRingInfo(message);
            }
        }

        /// <summary>
        /// 侵蚀戒升级返回
        /// </summary>
        private void MyResInvadeRingLevelUpMessage(Message info)
        {
            // A direct cast throws if the message has another type, so the null check only skips a
            // null message.
            ResInvadeRingUpgradeMessage rsp = (ResInvadeRingUpgradeMessage)info;
            if (rsp != null)
            {
                MU.Ring.RingMgr.GetInstance().v_model.F_RefeshInvadeRing(rsp.ringId, rsp.ringLevel, rsp.skillList);
            }
        }

        /// <summary>
        ///灵宠技能研习
        /// </summary>
        private void MyResStudySkillMessage(Message Info)
        {
            ResStudySkillMessage message = Info as ResStudySkillMessage;
            if (message != null)
            {
                // Nothing is stored here: the status is forwarded with the RingLevelUpSkill
                // notification for listeners on the model.
                MU.Ring.RingMgr.GetInstance().v_model.Refresh(EM_RingModelMsg.RingLevelUpSkill, message.status);
            }
        }

        private void MyResChapterCheckMessage(Message Info)
        {
            ResChapterCheckMessage message = (ResChapterCheckMessage)Info;
            // The strategy refresh only happens while the ring dungeon window is open; otherwise
            // the response is dropped.
            WinRingDungeonView view = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinRingDungeon) as WinRingDungeonView;
            if (view != null)
            {
                view.F_RefreshStrategy(message);
            }
        }

        private void MyResChapterProgressMessage(Message Info)
        {
            ResChapterProgressMessage message = (ResChapterProgressMessage)Info;
            // Both user properties are set and notified before the chapter panel refresh, so
            // listeners already see the new chapter and progress.
            BattleMgr.GetInstance().V_UserModel.F_SetPropertyAndNotify(EM_Property.RINGCHAPTER, message.currChapter);
            BattleMgr.GetInstance().V_UserModel.F_SetPropertyAndNotify(EM_Property.RINGCHAPTER_PROGRESS, message.progress);
            RefreshRingChapter(message);
        }

        /// <summary>
        /// 刷新战棋
        /// </summary>
        private void RefreshRingChapter(ResChapterProgressMessage msg2)
        {
            // Passed as the timer callback below, so it also runs again later with the same
            // message.
            MainUIView view = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MainUIView;//这里刷新以前刷新不了 如果不存在界面且不支持强弹 就存起来 进入动画后刷  若界面存在 就直接刷新
            if (view != null)
            {
                view.V_PanelRingChapter.F_RefreshRingChapter(msg2.currChapter, msg2.increase, msg2.progress);
            }
            else
            {
                // The message is kept on the dungeon model and a new 300-unit timer re-runs this
                // method with it; each run that still finds no main UI schedules another, so
                // retries continue until the view exists.
                DungeonMgr.GetInstance().V_Model.V_RingChapterMsgTemp = msg2;
                Core.Timer.TimerHeap.AddTimer(300, 0, RefreshRingChapter, msg2);
            }
        }

        /// <summary>
        /// 予灵之戒-添加
        /// </summary>
        public void F_ReqSelectDrogonRingMysteryMessage(int ringId, int masteryId)
        {
            // ringId is sent as the message's id field, next to the chosen masteryId.
            ReqSelectDrogonRingMysteryMessage rsp = new ReqSelectDrogonRingMysteryMessage();
            rsp.id = ringId;
            rsp.masteryId = masteryId;
            SocketManager.GetInstance().F_SendMsg(rsp);
        }
        /// <summary>
        /// 予灵之戒-添加-返回
        /// </summary>
        private void F_ResSelectDrogonRingMysteryMessage(Message info)
        {
            ResSelectDrogonRingMysteryMessage message = info as ResSelectDrogonRingMysteryMessage;
            if (message != null)
            {
                // On success the model links masteryId to ring id, using the values echoed in the
                // response.
                MU.Ring.RingMgr.GetInstance().v_model.F_AddRingMastery(message.id,message.masteryId);
            }
        }



        /// <summary>
        /// 予灵之戒-删除
        /// </summary>
        public void F_ReqCancleDrogonRingMysteryMessage(int ringId, int masteryId)
        {
            // Uses the same id and masteryId fields as the select request; the result arrives in
            // F_ResCancleDrogonRingMysteryMessage.
            ReqCancleDrogonRingMysteryMessage rsp = new ReqCancleDrogonRingMysteryMessage();
            rsp.id = ringId;
            rsp.masteryId = masteryId;
            SocketManager.GetInstance().F_SendMsg(rsp);
        }

        /// <summary>
        /// 予灵之戒-删除-返回
        /// </summary>
        private void F_ResCancleDrogonRingMysteryMessage(Message info)
        {
            ResCancleDrogonRingMysteryMessage message = info as ResCancleDrogonRingMysteryMessage;
            if (message != null)
            {
                // Removes the mastery named by the response's id and masteryId from the model.
                MU.Ring.RingMgr.GetInstance().v_model.F_DeleteMastery(message.id,message.masteryId);
            }
        }

        /// <summary>
        /// 请求已装备的予灵之戒奥义-返回
        /// </summary>
        private void F_ResDrogonRingInfoMessage(Message info)
        {
            ResDrogonRingInfoMessage message = info as ResDrogonRingInfoMessage;
            if (message != null)
            {
                // The model's list is replaced by the server's rings list as a whole rather than
                // merged.
                MU.Ring.RingMgr.GetInstance().v_model.V_HasRingMasteryList = message.rings;
            }
        }
    }
}
