/*
 * Connects the mount feature to the socket layer and to the game's models and windows. F_InitEvent
 * registers reply handlers with MessagePool by message id and type. The constructor registers
 * nothing, so no reply is handled until F_InitEvent has been called. Each handler casts the
 * message, then updates the user model in BattleMgr, the skill model in SkillMgr, or a window. The
 * request methods fill a message from their arguments and send it through SocketManager without
 * waiting, so results come back later through the registered handlers.
 */
using Core.Net.Sockets;
using Core.Panel;
using MU.Base.DB;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Skill;
using MU.UI;
using MU.UI.Horse;
using MU.UI.HorseSkill;
using UnityEngine;

namespace MU.Scence.Battle.Logic
{
    public class HorseNetLogic
    {
        public HorseNetLogic()
        {
        }

        public void F_InitEvent()
        {
            MessagePool.GetInstance().F_Register(126101, typeof(ResHorseInfoMessage), F_ResHorseInfoMessage);//玩家坐骑信息返回
            MessagePool.GetInstance().F_Register(126104, typeof(ResHorseUpgradeResultMessage), F_ResHorseUpgradeResultMessage);//坐骑升级结果返回
            MessagePool.GetInstance().F_Register(126113, typeof(ResHorseSkillStudyMsg), F_ResHorseSkillStudyMessage);//学习坐骑技能返回
            MessagePool.GetInstance().F_Register(126112, typeof(ResHorseSkillMessage), F_ResHorseSkillMessage);//查看坐骑技能列表返回
            MessagePool.GetInstance().F_Register(126208, typeof(ResUnlockHorseMessage), F_ResHorseUnLockMessage);//解锁坐骑返回
            MessagePool.GetInstance().F_Register(126102, typeof(ResRidingStateMessage), F_ResRidingStateMessage);// the ride state of a player
        }

        void F_ResOthersHorseInfoMessage(Message pInfo)
        {
        }

        void F_ReshorseErrInfoMessage(Message pInfo)
        {
        }

        // The ride reply (126102): the rider's mount state (status 1 rides).
        void F_ResRidingStateMessage(Message pInfo)
        {
            ResRidingStateMessage cMsg = pInfo as ResRidingStateMessage;
            // Uses the local user model when the id is the own player's, otherwise looks the
            // player up among entities; an unknown id gives null and the reply is ignored.
            MU.Entity.Player cPlayer = BattleMgr.GetInstance().F_IsUserMineId(cMsg.playerId) ? BattleMgr.GetInstance().V_UserModel : BattleMgr.GetInstance().V_EntityModel.F_GetPlayerInfo(cMsg.playerId);
            if (cPlayer != null)
            {
                // Any status other than 1, for example 0, is passed as false (not riding).
                cPlayer.F_SetHorseState(cMsg.layer, cMsg.status == 1);
            }
        }

        void F_ResHorseUpgradeResultMessage(Message pInfo)
        {
            ResHorseUpgradeResultMessage cMsg = pInfo as ResHorseUpgradeResultMessage;
            int h_layer = cMsg.layer;
            int h_exp = cMsg.exp;
            int h_level = cMsg.level;

            // Applies the new layer, exp and level to the user model, then passes the same layer
            // and level to the skill model's F_CheckNew.
            BattleMgr.GetInstance().V_UserModel.F_HorseStageUpResult(h_layer, h_exp, h_level);
            SkillMgr.GetInstance().V_SkillModel.F_CheckNew(h_layer, h_level);
        }

        void F_ResHorseInfoMessage(Message pInfo)
        {
            ResHorseInfoMessage lInfo = pInfo as ResHorseInfoMessage;
            // Only the own player's info is stored; info for anyone else is just logged as an
            // error.
            if (BattleMgr.GetInstance().F_IsUserMineId(lInfo.playerId) == true)
            {
                CUserHorse cInfo = new CUserHorse(lInfo);

                BattleMgr.GetInstance().V_UserModel.F_SetHorseInfo(cInfo);
            }
            else
            {
                Debuger.LogError("发送其他玩家坐骑信息过来，此玩家id为：" + lInfo.playerId);
            }
        }

        //发送学习技能返回
        void F_ResHorseSkillStudyMessage(Message pInfo)
        {
            ResHorseSkillStudyMsg cInfo = (ResHorseSkillStudyMsg)pInfo;
            // The message's info.id is used as the skill group id to find an already known skill.
            CBaseHorseSkill cSkillData = SkillMgr.GetInstance().V_SkillModel.F_GetHorseSkillByGroupId(cInfo.info.id);
            if (null == cSkillData)
            {
                // No known skill in this group, so the record is built straight from the message
                // info.
                cSkillData = new CBaseHorseSkill(cInfo.info);
            }
            else
            {
                // For a known skill, the record is rebuilt from config at the next level: a skill
                // at level 3 is replaced by the config entry for level 4 and marked learned.
                int nNextLv = cSkillData.V_Lv + 1;
                CHorseSkill cNextCfg = DBMgr.GetInstance().V_HorseSkillConfigDB.F_GetHorseSkillByGroupIdAndLevel(cInfo.info.id, nNextLv);
                cSkillData = new CBaseHorseSkill(cNextCfg);
                cSkillData.V_IsLearn = true;
                WinHorseSkill winHorseSkill = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinHorseSkill) as WinHorseSkill;
                // The effect plays only while the skill window exists and is active in the
                // hierarchy.
                if (winHorseSkill != null && winHorseSkill.gameObject.activeInHierarchy)
                {
                    winHorseSkill.F_ShowEff();
                }
            }
            // Both branches end here, with the model refreshed using the new record.
            SkillMgr.GetInstance().V_SkillModel.F_RefreshHorseSkill(cSkillData);
        }

        //发送查看技能返回逻辑
        void F_ResHorseSkillMessage(Message pInfo)
        {
            ResHorseSkillMessage cMsg = (ResHorseSkillMessage)pInfo;
            // Each entry refreshes its skill in the model; an empty list skips the loop, but the
            // steps below still run.
            for (int i = 0; i < cMsg.infos.Count; i++)
            {
                CBaseHorseSkill cSkillData = new CBaseHorseSkill(cMsg.infos[i]);
                SkillMgr.GetInstance().V_SkillModel.F_RefreshHorseSkill(cSkillData);
            }

            CBaseHorse cHorseInfo = BattleMgr.GetInstance().V_UserModel.F_GetHorseInfo();
            // The free skill and the HorseInfoChange event depend on the user having horse info,
            // while F_BroHorseInfoChange below runs either way.
            if (null != cHorseInfo)
            {
                SkillMgr.GetInstance().V_SkillModel.F_SetFreeSkill(cHorseInfo);
                EventMgr.GetInstance().RaiseEvent(EM_PlayerEvent.HorseInfoChange.ToString());
            }
            BattleMgr.GetInstance().V_UserModel.F_BroHorseInfoChange();
            return;
        }

        public void F_ResHorseUnLockMessage(Message pInfo)
        {
            // A hard cast, so a message of another type throws instead of giving null.
            ResUnlockHorseMessage cMsg = (ResUnlockHorseMessage)pInfo;
            CBaseHorse cHorseInfo = BattleMgr.GetInstance().V_UserModel.F_GetHorseInfo();
            // Without horse info on the user model, an unlock reply does nothing.
            if (null != cHorseInfo)
            {
                int nLayer = cMsg.layer;
                EventMgr.GetInstance().RaiseEvent(EM_PlayerEvent.HorseUnlock.ToString(), nLayer);

                // Reads the config for the unlocked layer with 1 as the second key; the step-up
                // window opens only if that entry exists, and the callback hands it the config
                // once the window is shown.
                CHorse cHorseQuality = DBMgr.GetInstance().V_HouseConfigDB.GetHouseConfig(nLayer, 1);
                if (null != cHorseQuality)
                {
                    UIManager.GetInstance().F_ShowWin(EM_WinType.WinHorseStepUp, true, (view) =>
                    {
                        WinHorseStepUp cWinView = view as WinHorseStepUp;
                        cWinView.F_SetShowHorse(cHorseQuality);
                    });
                }
            }
        }

        public void F_RequChangeHorseState(int pState)
        {
            ReqChangeRidingStateMessage lMsg = new ReqChangeRidingStateMessage();
            // The cast keeps only the low byte, so 256 would be sent as 0.
            lMsg.status = (byte)pState;
            SocketManager.GetInstance().F_SendMsg(lMsg);
        }

        public void F_ReqHorseSkillStudy(int skillModelId)
        {
            ReqHorseSkillStudyMessage cMsg = new ReqHorseSkillStudyMessage();
            cMsg.skillModelId = skillModelId;
            SocketManager.GetInstance().F_SendMsg(cMsg);
        }

        /// <summary>
        /// 请求进阶坐骑
        /// </summary>
        public void F_RequestHorseUp(int pLayer, int pCount)
        {
            ReqHorseUpgradeMessage lMsg = new ReqHorseUpgradeMessage();
            lMsg.layer = pLayer;
            lMsg.num = pCount;
            SocketManager.GetInstance().F_SendMsg(lMsg);
        }

        /// <summary>
        /// 请求自动进阶坐骑
        /// </summary>
        public void F_RequestAutoHorseUpStart(int pLayer, int pUseDiamond)
        {
            ReqHorseAutoUpgradeStartMessage lMsg = new ReqHorseAutoUpgradeStartMessage();
            lMsg.layer = pLayer;
            // The int flag is narrowed to a byte, as with the riding state.
            lMsg.consumeDiamond = (byte)pUseDiamond;
            SocketManager.GetInstance().F_SendMsg(lMsg);
        }

        public void F_RequestAutoHorseUpStop(int pUseNum)
        {
            ReqHorseAutoUpgradeStopMessage lMsg = new ReqHorseAutoUpgradeStopMessage();
            lMsg.num = pUseNum;
            SocketManager.GetInstance().F_SendMsg(lMsg);
        }

        public void F_RequestHorseGuise(int pLayer)
        {
            ReqChangeHorseMessage lMsg = new ReqChangeHorseMessage();
            // The layer argument is sent as the displayed level.
            lMsg.displayLevel = pLayer;
            SocketManager.GetInstance().F_SendMsg(lMsg);
        }

        public void F_RequestUnLockHorse(int pLayer)
        {
            ReqUnlockHorseMessage lMsg = new ReqUnlockHorseMessage();
            lMsg.layer = pLayer;
            SocketManager.GetInstance().F_SendMsg(lMsg);
        }
    }
}
