/*
 * Applies shield messages from the server to the local User held by BattleMgr and sends shield
 * requests. F_InitEvent registers one handler per shield message ID with MessagePool. Most
 * handlers overwrite level, stage, experience, star or max shield fields on the user and do
 * nothing when no user model exists. The shield-change handler instead sets the SHIELD property on
 * whichever in-battle entity matches the message's player id. The upgrade and advance handlers
 * read the old values before overwriting them, so the open window can show before and after
 * figures.
 */
using MU.Data;
using MU.Entity;
using MU.Scence.Battle.EntityView;
using MU.UI;
using MU.UI.RoleInfo;
using Core.Net.Sockets;
using System.Collections.Generic;
using MU.Data.Net;
using UnityEngine;
using Core.Panel;
using MU.Define;

namespace MU.Scence.Battle.Logic
{
    public class ShieldNetLogic
    {
        /// <summary>
        /// The constructor does no setup; handlers are active only after F_InitEvent.
        /// </summary>
        public ShieldNetLogic()
        {

        }
       
        public void F_InitEvent()
        {
            MessagePool.GetInstance().F_Register((int) MessageID.MessageID_Shield, typeof (ResShieldInfoMessage), OnResShieldInfo);
            MessagePool.GetInstance().F_Register((int) MessageID.MessageID_Shield_SkillInfos, typeof (ResShieldSkillInfoMessage), OnResShieldSkillInfos);
            MessagePool.GetInstance().F_Register((int) MessageID.MessageID_Shield_Lvup, typeof (ResShieldUpgradeMessage), OnResShieldUpgradeInfo);
            MessagePool.GetInstance().F_Register((int) MessageID.MessageID_Shield_Stage, typeof (ResShieldAdvancedMessage), OnResShieldUpStep);
            MessagePool.GetInstance().F_Register((int) MessageID.ShieldExpChanged, typeof (ResShieldExpChangeMessage), OnResShieldExpChange);
            MessagePool.GetInstance().F_Register((int) MessageID.MessageID_Shield_StudySkill, typeof (ResShieldSkillStudyMessage), OnResShieldSkillStudyResult);
            MessagePool.GetInstance().F_Register((int) MessageID.MessageID_ShieldChanged, typeof (ResShieldChangeMessage), OnResShieldChange);
            MessagePool.GetInstance().F_Register((int) MessageID.ShieldStarExpChanged, typeof (ResShieldStarExpChangeMessage), OnResShieldStarExpChange);
            MessagePool.GetInstance().F_Register((int)MessageID.MessageID_ShieldStar, typeof(ResShieldStarMessage), OnResShieldStarInfo);
        }

        /// <summary>
        /// Full snapshot. Max shield is set with false, and then the skill list is replaced from
        /// the message.
        /// </summary>
        private void OnResShieldInfo(Message pInfo)
        {
            ResShieldInfoMessage msgbody = pInfo as ResShieldInfoMessage;
            User user = BattleMgr.GetInstance().V_UserModel;
            if (user == null)
                return;
            user.V_ShieldLv = msgbody.level;
            user.V_ShieldStep = msgbody.stage;
            user.V_ShieldExp = msgbody.exp;
            user.V_ShieldStar = msgbody.star;
            user.V_ShieldStarExp = msgbody.starExp;
            user.F_SetMaxShield(msgbody.maxShield, false);
            user.F_UpdateShieldSkills(msgbody.skills);

        }

        /// <summary>
        /// Can update any player's entity, not only the local user. Nothing happens if no view or
        /// model is found for that id.
        /// </summary>
        private void OnResShieldChange(Message pInfo)
        {
            ResShieldChangeMessage msgbody = pInfo as ResShieldChangeMessage;
            EntityFightView view = BattleMgr.GetInstance().V_AllViewMgr.F_GetEntityFightInBattleView(msgbody.playerId);
            if (null != view)
            {
                EntityFight model = view.F_GetEntityFightModel();
                if (model != null)
                {
                    model.F_SetPropertyAndNotify(EM_Property.SHIELD, msgbody.shield);
                }

            }
        }

        /// <summary>
        /// Old level and MAXSHIELD are captured first so the window gets both states; for example,
        /// 100 before and 150 after gives (100, 150). The int cast truncates any fraction, and max
        /// shield is set with true here, unlike the other handlers.
        /// </summary>
        private void OnResShieldUpgradeInfo(Message pInfo)
        {
            ResShieldUpgradeMessage msgbody = pInfo as ResShieldUpgradeMessage;
            User user = BattleMgr.GetInstance().V_UserModel;

            int oldLvl = user.V_ShieldLv;
            int oldMaxShield = (int)user.F_GetProperty(EM_Property.MAXSHIELD);
            user.V_ShieldLv = msgbody.level;
            user.F_SetMaxShield(msgbody.maxShield, true);
            user.F_UpdateShieldSkills(msgbody.skills);
            user.V_ShieldExp = msgbody.exp;


            WinRoleInfo win = (WinRoleInfo)UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinRole);
            if (null != win)
            {
                win.F_OnUpLvShield(oldLvl, msgbody.level, oldMaxShield, msgbody.maxShield);
            }

        }

        /// <summary>
        /// Same pattern for stage. The old stage goes into the window's oldLvl parameter, and the
        /// star value is overwritten without being reported.
        /// </summary>
        private void OnResShieldUpStep(Message pInfo)
        {
            ResShieldAdvancedMessage msgbody = pInfo as ResShieldAdvancedMessage;
            User user = BattleMgr.GetInstance().V_UserModel;

            int oldLvl = user.V_ShieldStep;
            int oldMaxShield = (int)user.F_GetProperty(EM_Property.MAXSHIELD);
            user.V_ShieldStep = msgbody.stage;
            user.F_SetMaxShield(msgbody.maxShield, false);
            user.V_ShieldStar = msgbody.star;


            WinShieldUpgrade win = (WinShieldUpgrade)UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinShieldUpgrade);
            if (null != win)
            {
                win.F_OnUpLvShield(oldLvl, msgbody.stage, oldMaxShield, msgbody.maxShield);
            }

        }

        /// <summary>
        /// Replaces only the skill list and leaves level and experience untouched.
        /// </summary>
        private void OnResShieldSkillInfos(Message pInfo)
        {
            ResShieldSkillInfoMessage msgbody = pInfo as ResShieldSkillInfoMessage;
            User user = BattleMgr.GetInstance().V_UserModel;
            if (user == null)
                return;
            user.F_UpdateShieldSkills(msgbody.infos);

        }

        private void OnResShieldExpChange(Message pInfo)
        {
            ResShieldExpChangeMessage msgbody = pInfo as ResShieldExpChangeMessage;
            User user = BattleMgr.GetInstance().V_UserModel;
            if (user == null)
                return;
            // Experience alone changes, so level and max shield keep their values until an upgrade
            // message arrives.
            user.V_ShieldExp = msgbody.shieldExp;
        }

        private void OnResShieldSkillStudyResult(Message pInfo)
        {
            ResShieldSkillStudyMessage msgbody = pInfo as ResShieldSkillStudyMessage;
            User user = BattleMgr.GetInstance().V_UserModel;
            if (user == null)
                return;
       
             // Max shield is updated before the studied skill's level is set on the user.
             user.F_SetMaxShield(msgbody.maxShield,false);          
             BattleMgr.GetInstance().V_UserModel.UpdateShieldSkillLv(msgbody.skillInfo.id, msgbody.skillInfo.level);
        }

        private void OnResShieldStarInfo(Message pInfo)
        {
            ResShieldStarMessage msgbody = pInfo as ResShieldStarMessage;
            User user = BattleMgr.GetInstance().V_UserModel;
            if (user == null)
                return;
            // Star experience, star and max shield change together because a star update can
            // change the shield cap.
            user.V_ShieldStarExp = msgbody.starExp;
            user.V_ShieldStar = msgbody.star;
            user.F_SetMaxShield(msgbody.maxShield, false);
        }

        private void OnResShieldStarExpChange(Message pInfo)
        {
            ResShieldStarExpChangeMessage msgbody = pInfo as ResShieldStarExpChangeMessage;
            User user = BattleMgr.GetInstance().V_UserModel;
            if (user == null)
                return;
            // Only star experience changes; the star count waits for a star message.
            user.V_ShieldStarExp = msgbody.starExp;
        }

        /// <summary>
        /// ËØ∑Ê±Ç‰øùÊä§ÁΩ©ÂçáÁ∫ß
        /// </summary>
        public void F_ReqShieldUpgrade()
        {
            // The request carries no fields.
            ReqShieldUpgradeMessage msgbody = new ReqShieldUpgradeMessage();
            SocketManager.GetInstance().F_SendMsg(msgbody);
        }

        /// <summary>
        /// ËØ∑Ê±Ç‰øùÊä§ÁΩ©ËøõÈò∂
        /// </summary>
        public void F_ReqUpStep()
        {
            ReqShieldAdvancedMessage msgbody = new ReqShieldAdvancedMessage();
            SocketManager.GetInstance().F_SendMsg(msgbody);
        }

        /// <summary>
        /// Â≠¶‰π†ÊäÄËÉΩ
        /// </summary>
        /// <param name="skillId"></param>
        public void F_ReqStudySkill(int skillId)
        {
            ReqShieldSkillStudyMessage msgbody = new ReqShieldSkillStudyMessage();
            // Only the skill id is sent.
            msgbody.skillId = skillId;
            SocketManager.GetInstance().F_SendMsg(msgbody);
        }

        /// <summary>
        /// ÂçáÊ†ároÂçá
        /// </summary>
        public void F_ReqUpStar()
        {
            // The request carries no fields.
            ReqShieldStarMessage msgbody = new ReqShieldStarMessage();
            SocketManager.GetInstance().F_SendMsg(msgbody);
        }

        /// <summary>
        /// ÂàÜËß£
        /// </summary>
        /// <param name="idlst"></param>
        public void F_ReqDustDecompose(List<long> idlst)
        {
            ReqResolveStarItemMessage msgbody = new ReqResolveStarItemMessage();
            // The caller's id list is sent as the message's ids.
            msgbody.ids = idlst;
            SocketManager.GetInstance().F_SendMsg(msgbody);
        }
    }
}
