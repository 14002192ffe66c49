/*
 * Client-side handling of eudemon (magicbook) and element network traffic. F_InitEvent registers
 * each server response id with MessagePool, pairing it with a message type and a private handler.
 * The public F_Req methods build request messages and send them through SocketManager. Most
 * handlers find the local user's eudemon view through BattleMgr's view managers, keyed by the user
 * model's id, then update its fight model and may refresh the WinEudemon window. Other handlers
 * act on any player by id: they add or remove element views, play a eudemon's skill cast, or
 * change the shown magicbook.
 */
using Core.Net.Sockets;
using MU.Base;
using MU.Base.Eudemon;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Effect;
using MU.Manager;
using MU.Scence.Battle.EntityView;
using MU.Tool;
using MU.UI;
using MU.UI.eudemon;
using MU.UI.entityEff;
using System.Collections.Generic;
using UnityEngine;

namespace MU.Scence.Battle.Logic
{
    /// <summary>
    /// Holds no fields, so every handler reads the battle and UI state from the managers at the
    /// moment its message arrives.
    /// </summary>
    public class EudemonNetLogic
    {
        public EudemonNetLogic()
        {

        }

        /// <summary>
        /// Until this runs, none of the private Res handlers below can be reached. Each call pairs
        /// an id with the type the handler casts back to using "as", so a mismatched id and type
        /// would leave msg null inside that handler.
        /// </summary>
        public void F_InitEvent()
        {
            MessagePool.GetInstance().F_Register(600026, typeof(ResMagicbookLevelMessage), ResEudemonLvChange);
            MessagePool.GetInstance().F_Register(600028, typeof(ResMagicbookMessage), ResMagicbookInfoChange);
            MessagePool.GetInstance().F_Register(600029, typeof(ResUseOnceMessage), ResAttrItemUseOnce);
            MessagePool.GetInstance().F_Register(600030, typeof(ResExpMessage), ResUserEudemonExp);
            MessagePool.GetInstance().F_Register(600032, typeof(ResAttrsMessage), ResEudemonAttrs);
            MessagePool.GetInstance().F_Register(600033, typeof(ResSkillsMessage), ResEudemonSkills);
            MessagePool.GetInstance().F_Register(600034, typeof(ResMagicbookAttackMessage), ResEudemonUseSkill);
            MessagePool.GetInstance().F_Register(600038, typeof(ResGainBookMessage), ResGainEudemonResult);
            MessagePool.GetInstance().F_Register(600040, typeof(ResAutoSwallowInfoMessage), ResAutoSwallowInfo);
            MessagePool.GetInstance().F_Register(610007, typeof(ResMagicbookUpEffectMessage), ResEudemonSkillLvChange);
            MessagePool.GetInstance().F_Register(600036, typeof(ResUpLevelMessage), ResEudemonLvUp);
            MessagePool.GetInstance().F_Register(600042, typeof(ResChangeMagicbookShowMessage), ResChangeMagicbookShow);
            MessagePool.GetInstance().F_Register(600043, typeof(ResMagicPetUpStepMessage), ResEudemonUpLv);
            MessagePool.GetInstance().F_Register(600044, typeof(ResDeblockingMessage), ResEudemonDeblock);
            MessagePool.GetInstance().F_Register(102110, typeof(ResElementEntitylMessage), ResElimentEntity);
            MessagePool.GetInstance().F_Register(102111, typeof(ResElementAttackMessage), ResElementAttack);
        }

        /// <summary>
        /// Forwards the server's exp value to the local user's eudemon view. When the user has no
        /// eudemon view in the list, the update is dropped.
        /// </summary>
        private void ResUserEudemonExp(Message pInfo)
        {
            var msg = pInfo as ResExpMessage;
            var eudemon = BattleMgr.GetInstance().V_AllViewMgr.V_EudemonListView.F_GetEudemonView(BattleMgr.GetInstance().V_UserModel.V_ID) as EudemonView;
            if (eudemon != null)
            {
                eudemon.F_OnEudemonExpChange(msg.exp);
            }
        }

        /// <summary>
        /// Rebuilds step info and star exp on the user's eudemon model, then refreshes WinEudemon
        /// if it is open. The window refresh runs even when the view or model lookup failed, so an
        /// open window redraws from whatever model state it reads.
        /// </summary>
        private void ResMagicbookInfoChange(Message pInfo)
        {
            var msg = pInfo as ResMagicbookMessage;
            var eudemon = BattleMgr.GetInstance().V_AllViewMgr.V_EudemonListView.F_GetEudemonView(BattleMgr.GetInstance().V_UserModel.V_ID) as EudemonView;
            if (eudemon != null)
            {
                // "as CUserEudemon" gives null when the view's model is another eudemon kind, and
                // the model update is then skipped.
                CUserEudemon userEudemon = eudemon.F_GetEntityFightModel() as CUserEudemon;
                if (userEudemon != null)
                {
                    userEudemon.F_InitEudemonStepInfos(msg.infos);
                    userEudemon.V_StarExp = msg.starExp;
                }
            }
            WinEudemon eudemonWin = (WinEudemon)Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinEudemon);
            if (null != eudemonWin)
            {
                eudemonWin.F_RefreshAll();
            }
        }

        /// <summary>
        /// Turns each server attribute bean into a CEudemonAttr that keeps both the current value
        /// and the previous value (attrValueBefor). The whole list is then handed to the view in
        /// one call rather than attribute by attribute.
        /// </summary>
        private void ResEudemonAttrs(Message pInfo)
        {
            var msg = pInfo as ResAttrsMessage;
            var eudemon = BattleMgr.GetInstance().V_AllViewMgr.V_EudemonListView.F_GetEudemonView(BattleMgr.GetInstance().V_UserModel.V_ID) as EudemonView;
            if (eudemon != null)
            {
                List<CEudemonAttr> attrs = new List<CEudemonAttr>();
                for (int i = 0; i < msg.attrs.Count; i++)
                {
                    MagicAttrInfoBean attr = msg.attrs[i];
                    // The cast does no range check: an id with no matching EM_EudemonProp member
                    // passes through as a raw enum value.
                    EM_EudemonProp prop = (EM_EudemonProp)attr.attrId;
                    var item = new CEudemonAttr(prop, attr.attrValue, attr.attrValueBefor);
                    attrs.Add(item);
                }
                eudemon.F_RefreshEudemonAttrs(attrs);
            }
        }

        /// <summary>
        /// Builds the set of owned skill model ids, with every value set to 1. Duplicates collapse,
        /// so model ids 3, 5, 3 give {3:1, 5:1}. The view receives the full set, not a change list.
        /// </summary>
        private void ResEudemonSkills(Message pInfo)
        {
            var msg = pInfo as ResSkillsMessage;
            var eudemon = BattleMgr.GetInstance().V_AllViewMgr.V_EudemonListView.F_GetEudemonView(BattleMgr.GetInstance().V_UserModel.V_ID) as EudemonView;
            if (eudemon != null)
            {
                Dictionary<int, int> skills = new Dictionary<int, int>();
                for (int i = 0; i < msg.skills.Count; i++)
                {
                    RecordSkill skill = msg.skills[i];
                    skills[skill.modelId] = 1;
                }
                eudemon.F_RefreshEudemonAllSkills(skills);
            }
        }

        /// <summary>
        /// Changes a single skill's level on the user's eudemon view, identified by skillId.
        /// </summary>
        private void ResEudemonSkillLvChange(Message pInfo)
        {
            var msg = pInfo as ResMagicbookUpEffectMessage;
            var eudemon = BattleMgr.GetInstance().V_AllViewMgr.V_EudemonListView.F_GetEudemonView(BattleMgr.GetInstance().V_UserModel.V_ID) as EudemonView;
            if (eudemon != null)
            {
                eudemon.F_RefreshEudemonSkillLv(msg.skillId, msg.skillLv);
            }
        }

        /// <summary>
        /// Writes the level and calls WinEudemon.F_OnLvChange only when the level actually differs.
        /// A repeated message carrying the same level therefore causes no window update.
        /// </summary>
        private void ResEudemonLvUp(Message pInfo)
        {
            var msg = pInfo as ResUpLevelMessage;
            var eudemon = BattleMgr.GetInstance().V_AllViewMgr.V_EudemonListView.F_GetEudemonView(BattleMgr.GetInstance().V_UserModel.V_ID) as EudemonView;
            if (eudemon != null)
            {
                CEudemonBase seudemon = eudemon.F_GetEntityFightModel() as CEudemonBase;
                if (seudemon.V_Lv != msg.currentLevel)
                {
                    seudemon.V_Lv = msg.currentLevel;
                    WinEudemon eudemonWin = (WinEudemon)Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinEudemon);
                    if (null != eudemonWin)
                    {
                        eudemonWin.F_OnLvChange();
                    }
                }
            }
        }

        /// <summary>
        /// Registered for the gain result but performs no action on it.
        /// </summary>
        private void ResGainEudemonResult(Message pInfo)
        {
        }

        /// <summary>
        /// An auto-swallow's result goes to the main UI's shortcut tip, whose button shows the
        /// results gathered so far (WinAutoSwallowInfo).
        /// </summary>
        private void ResAutoSwallowInfo(Message pInfo)
        {
            var msg = pInfo as ResAutoSwallowInfoMessage;
            MainUIView mainUI = Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MainUIView;
            if (mainUI != null && mainUI.V_PanelMainUITip != null)
            {
                mainUI.V_PanelMainUITip.F_ShowAutoSwallowInfo(msg, true);
            }
        }

        /// <summary>
        /// Wraps each MagicUseOnceInfo in a CEudemonAttrUseItem, keeping the server's order, and
        /// passes the list to the view in one call.
        /// </summary>
        private void ResAttrItemUseOnce(Message pInfo)
        {
            var msg = pInfo as ResUseOnceMessage;
            var eudemon = BattleMgr.GetInstance().V_AllViewMgr.V_EudemonListView.F_GetEudemonView(BattleMgr.GetInstance().V_UserModel.V_ID) as EudemonView;
            if (eudemon != null)
            {
                List<CEudemonAttrUseItem> attrs = new List<CEudemonAttrUseItem>();
                for (int i = 0; i < msg.useOnces.Count; i++)
                {
                    MagicUseOnceInfo info = msg.useOnces[i];
                    var item = new CEudemonAttrUseItem(info);
                    attrs.Add(item);
                }
                eudemon.F_EudemonAttrItemsUseOnce(attrs);
            }
        }

        /// <summary>
        /// Sets the level directly, without comparing it to the old value and without notifying any
        /// window, unlike ResEudemonLvUp.
        /// </summary>
        private void ResEudemonLvChange(Message pInfo)
        {
            var msg = pInfo as ResMagicbookLevelMessage;
            var eudemon = BattleMgr.GetInstance().V_AllViewMgr.V_EudemonListView.F_GetEudemonView(BattleMgr.GetInstance().V_UserModel.V_ID) as EudemonView;
            if (eudemon != null)
            {
                CEudemonBase seudemon = eudemon.F_GetEntityFightModel() as CEudemonBase;
                seudemon.V_Lv = msg.level;
            }
        }

        /// <summary>
        /// Reason 0 adds an element view of msg.type for the player. Any other reason removes all
        /// of that player's element views, and reason 2 also plays an effect where they stood.
        /// Messages for players absent from the battle view are ignored.
        /// </summary>
        private void ResElimentEntity(Message pInfo)
        {
            var msg = pInfo as ResElementEntitylMessage;
            if (msg != null)
            {
                PlayerView player = BattleMgr.GetInstance().V_AllViewMgr.F_GetEntityFightInBattleView(msg.playerId) as PlayerView;

                if (null != player)
                {
                    /// 0：进入战斗
                    /// 1: 切换地图（不消失）
                    /// 2: 死亡（消失）
                    if (msg.reason == 0)
                    {
                        BattleMgr.GetInstance().V_AllViewMgr.V_EudemonListView.F_AddElementView(player, msg.type);
                    }
                    else
                    {
                        // Fallback effect position, used when the player currently has no element
                        // views.
                        Vector3 pos = player.gameObject.transform.localPosition;
                        // 原来存在的元素位置
                        List<ElementView> plist = BattleMgr.GetInstance().V_AllViewMgr.V_EudemonListView.F_GetElementView(msg.playerId);
                        if (plist != null && plist.Count > 0)
                        {
                            // The first element's position is read here, before removal, because
                            // the views are gone after the next call.
                            pos = plist[0].gameObject.transform.localPosition;
                        }
                        // Removal happens for every nonzero reason; only reason 2 adds the effect.
                        BattleMgr.GetInstance().V_AllViewMgr.V_EudemonListView.F_RemoveElementView(msg.playerId);
                        if (msg.reason == 2)
                        {
                            // 死亡特效
                            CBuff cbuff = DBMgr.GetInstance().V_SkillConfigDB.F_GetBuffInfoById(5043);
                            // Buff config 5043 supplies the over-effect resource name and its
                            // duration. The resource path is resolved with the BuffEffObj style.
                            string resPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.BuffEffObj, cbuff.q_swf_over);

                            if (null != player)
                            {
                                EffectMgr.GetInstance().F_ShowEffectToWord(player.gameObject.layer, pos, Vector3.zero, resPath, cbuff.q_swf_over_time);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Makes every element view of the attacking player attack the looked-up target, skipping
        /// null entries in the list. If the player has no element views, nothing happens.
        /// </summary>
        private void ResElementAttack(Message pInfo)
        {
            ResElementAttackMessage msg = pInfo as ResElementAttackMessage;
            if (msg != null)
            {
                List<ElementView> elementView = BattleMgr.GetInstance().V_AllViewMgr.V_EudemonListView.F_GetElementView(msg.playerId);
                EntityFightView targetEntity = BattleMgr.GetInstance().V_AllViewMgr.F_GetEntityFightInBattleView(msg.targetId);
                if (null != elementView)
                {
                    for (int i = 0; i < elementView.Count; ++i)
                    {
                        if (null != elementView[i])
                        {
                            elementView[i].F_Attack(targetEntity);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Plays a eudemon's skill cast. The source is the player's eudemon in the battle view and
        /// the target is looked up by targetId. The effect config comes from the source's own model
        /// rather than from msg.skillId, which is used only for the error log and the talk call.
        /// </summary>
        private void ResEudemonUseSkill(Message pInfo)
        {
            var msg = pInfo as ResMagicbookAttackMessage;
            EudemonView SourceObj = BattleMgr.GetInstance().V_AllViewMgr.F_GetPlayerEudemonInBattleView(msg.playerId) as EudemonView;
            EntityFightView SelectObj = BattleMgr.GetInstance().V_AllViewMgr.F_GetEntityFightInBattleView(msg.targetId);
            if (null != SourceObj)
            {
                CMagicbookSkilleffect skillInfo = (SourceObj.F_GetEntityFightModel() as CEudemonBase).F_GetEudemonSkillEffectCfg();
                if (skillInfo != null)
                {
                    if (SelectObj != null && SourceObj != null)
                    {
                        // Turning to face the target first means the later world effect, which
                        // copies the source's rotation, points at the target.
                        SourceObj.transform.LookAt(SelectObj.transform);
                        string attackid = skillInfo.attack_id;
                        SourceObj.F_ChangeToAttack(attackid);
                    }
                    else if (SourceObj != null)
                    {
                        //目标为空播放施法动作
                        string attackid = skillInfo.attack_id;
                        SourceObj.F_ChangeToAttack(attackid);
                    }
                    // round_effect_time is in milliseconds, so 1500 becomes 1.5 seconds.
                    float time = skillInfo.round_effect_time / 1000.0f;
                    // 施法特效	
                    string path = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.GameEff, skillInfo.round_effect_id);
                    // effect_type 1 attaches the effect to the source's transform. Type 2 spawns
                    // it in world space at the source's position and angles and makes it fly. Any
                    // other value plays the animation but no effect.
                    if (skillInfo.effect_type == 1)
                    {
                        EffectMgr.GetInstance().F_ShowEffectToView(SourceObj.transform,
                        path, time);
                    }
                    else if (skillInfo.effect_type == 2)
                    {
                        EffectMgr.GetInstance().F_ShowEffectToWord(SourceObj.gameObject.layer,
                         SourceObj.transform.position,
                         SourceObj.transform.eulerAngles,
                         path,
                         time,
                         true,
                         true,
                         (UnityEngine.Object effobj) =>
                         {
                             // Runs once the effect object is loaded. If the load result is not a
                             // GameObject instance, setup stops here.
                             GameObject obj = (GameObject)effobj;
                             if (null == obj)
                             {
                                 return;
                             }
                            // 特效出场位置确定;
                            Vector3 rotation = SourceObj.transform.eulerAngles;

                             // The rotation is read again inside the callback, so the effect uses
                             // the source's facing at load time rather than at request time.
                             obj.transform.rotation = Quaternion.Euler(rotation);
                             FlyEntityEff entiyEff = obj.GetComponent<FlyEntityEff>();
                             // Reuses a FlyEntityEff already on the prefab, otherwise adds one, so
                             // the object never ends up with two.
                             if (entiyEff == null) entiyEff = obj.AddComponent<FlyEntityEff>();

                             // q_fly_speed is scaled down by 1000, so 2000 becomes a speed of 2.
                             entiyEff.F_InitFlyInfo(skillInfo.q_fly_speed / 1000.0f);
                         }
                         );
                    }

                    // Only a user-owned eudemon, one whose F_GetUserEudemonInfo is non-null, that
                    // also has a talk component reacts to its skill use.
                    if (SourceObj.F_GetUserEudemonInfo() != null
                        && SourceObj.V_UserEudemonTalk != null)
                    {
                        SourceObj.V_UserEudemonTalk.F_OnUseSkill(msg.skillId);
                    }
                }
                else
                {
                    Debuger.LogError("技能信息没有找到，技能id为：" + msg.skillId);
                }
            }
        }

        /// <summary>
        /// Sets the player's MAGICBOOK_QUALITY to msg.type in both branches. When the player had no
        /// eudemon, the eudemon view is added after the property is set. Afterward the eudemon
        /// model's V_StepLv is synced to the same msg.type.
        /// </summary>
        private void ResChangeMagicbookShow(Message pInfo)
        {
            var msg = pInfo as ResChangeMagicbookShowMessage;
            PlayerView player = BattleMgr.GetInstance().V_AllViewMgr.F_GetEntityFightInBattleView(msg.playerId) as PlayerView;
            if (null != player)
            {
                if (!player.F_GetPlayerModel().F_IsHasEudemon())
                {
                    player.F_GetPlayerModel().F_SetPropertyAndNotify(EM_Property.MAGICBOOK_QUALITY, msg.type);
                    BattleMgr.GetInstance().V_AllViewMgr.V_EudemonListView.F_AddEudemonView(player);
                }
                else
                {
                    player.F_GetPlayerModel().F_SetPropertyAndNotify(EM_Property.MAGICBOOK_QUALITY, msg.type);
                }

                EudemonView eudemon = BattleMgr.GetInstance().V_AllViewMgr.V_EudemonListView.F_GetEudemonView(msg.playerId) as EudemonView;
                if (eudemon != null)
                {
                    CEudemonBase userEudemon = eudemon.F_GetEntityFightModel() as CEudemonBase;
                    userEudemon.V_StepLv = msg.type;
                }
            }
        }

        /// <summary>
        /// Sets the step level for the given type and replaces the star exp with the server's
        /// stepExp.
        /// </summary>
        private void ResEudemonUpLv(Message pInfo)
        {
            var msg = pInfo as ResMagicPetUpStepMessage;
            var eudemon = BattleMgr.GetInstance().V_AllViewMgr.V_EudemonListView.F_GetEudemonView(BattleMgr.GetInstance().V_UserModel.V_ID) as EudemonView;
            if (eudemon != null)
            {
                CUserEudemon userEudemon = eudemon.F_GetEntityFightModel() as CUserEudemon;
                if (userEudemon != null)
                {
                    userEudemon.F_SetEudemonStepLv(msg.type, msg.step);
                    userEudemon.V_StarExp = msg.stepExp;
                }
            }
        }

        /// <summary>
        /// Opens the success window first. Its refresh callback looks up the quality config for the
        /// message's type and step once the window is available. The model update below runs right
        /// away, without waiting for that callback.
        /// </summary>
        private void ResEudemonDeblock(Message pInfo)
        {
            var msg = pInfo as ResDeblockingMessage;

            //播放升阶成功界面
            Core.Panel.UIManager.GetInstance().F_ShowWin(EM_WinType.WinEudemonUpLvSucceed, true, (Core.Panel.BaseWindow v) =>
             {
                 WinEudemonUpLvSucceed win = v as WinEudemonUpLvSucceed;
                 if (null != win)
                 {
                     CMagicbookQuality quaInfo = DBMgr.GetInstance().V_EudemonCofigDB.F_GetEudemonQualityInfo(msg.type, msg.step);
                     win.F_Refresh(quaInfo);
                 }
             });
            var eudemon = BattleMgr.GetInstance().V_AllViewMgr.V_EudemonListView.F_GetEudemonView(BattleMgr.GetInstance().V_UserModel.V_ID) as EudemonView;
            if (eudemon != null)
            {
                CUserEudemon userEudemon = eudemon.F_GetEntityFightModel() as CUserEudemon;
                if (userEudemon != null)
                {
                    // Clears the type from the model's pending unlocks before setting its step
                    // level.
                    userEudemon.F_RemoveUnlockStep(msg.type);
                    userEudemon.F_SetEudemonStepLv(msg.type, msg.step);
                }
            }
        }

        /// <summary>
        /// Each F_Req method builds one request and sends it at once. None waits for a reply;
        /// results come back as messages handled by the registered handlers.
        /// </summary>
        public void F_ReqLvUpEudemon()
        {
            ReqAdvancedUpMessage msg = new ReqAdvancedUpMessage();
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        public void F_ReqBreakthroughEudemon()
        {
            ReqBreakthroughMessage msg = new ReqBreakthroughMessage();
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        public void F_ReqGainEudemon()
        {
            ReqGainBookMessage msg = new ReqGainBookMessage();
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        /// <summary>
        /// The item's model id is sent in the message's itemId field.
        /// </summary>
        public void F_ReqUseAttrItem(int modelId)
        {
            ReqUseMessage msg = new ReqUseMessage();
            msg.itemId = modelId;
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        public void F_ReqAttrItemUseOnce()
        {
            ReqUseOnceMessage msg = new ReqUseOnceMessage();
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        public void F_ReqLookEudemonInfo()
        {
            ReqMagicbookMessage msg = new ReqMagicbookMessage();
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        /// <summary>
        /// Asks for another player's eudemon info, identified by pid.
        /// </summary>
        public void F_ReqLookOtherPlayerEudemonInfo(long pid)
        {
            ReqSeeOtherMagicbookMessage msg = new ReqSeeOtherMagicbookMessage();
            msg.playerId = pid;
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        /// <summary>
        /// The caller's list is stored on the message by reference, not copied.
        /// </summary>
        public void F_ReqUpEudemonExp(List<long> itemIds)
        {
            ReqUpExpMessage msg = new ReqUpExpMessage();
            msg.itemIds = itemIds;
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        public void F_ReqDeblockingMagicbook(int type)
        {
            ReqDeblockingMessage msg = new ReqDeblockingMessage();
            msg.type = type;
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        public void F_ReqUpStar(int type)
        {
            ReqUpStarMessage msg = new ReqUpStarMessage();
            msg.type = type;
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        /// <summary>
        /// Like F_ReqUpEudemonExp, this puts the caller's list onto the message by reference.
        /// </summary>
        public void F_ReqDecompose(List<long> idlst)
        {
            ReqEssenceDecomposeMessage msg = new ReqEssenceDecomposeMessage();
            msg.itemIds = idlst;
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        /// <summary>
        /// Sends the requested magicbook show type.
        /// </summary>
        public void F_ReqChangeMagicbookShow(int type)
        {
            ReqChangeMagicbookShowMessage msg = new ReqChangeMagicbookShowMessage();
            msg.type = type;
            SocketManager.GetInstance().F_SendMsg(msg);
        }
    }
}
