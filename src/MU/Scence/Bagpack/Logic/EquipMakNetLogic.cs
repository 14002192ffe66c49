/*
 * Client-side network logic for equipment crafting: it sends crafting requests to the server and
 * applies the server's replies. F_InitEvent must be called first, because it binds each numeric
 * message id, together with its reply type, to a handler in MessagePool; without it, no reply
 * below is ever processed. Each handler casts the incoming Message to its reply type, writes the
 * result into shared singletons (BagMgr's bag model and equip items, BattleMgr's views and user
 * model, FunctionOpenMgr's icon tips) and refreshes the window that UIManager returns, if one is
 * open. The class holds no fields, and most request methods just fill a request message and send
 * it through SocketManager.
 */
using UnityEngine;
using Core.Net.Sockets;
using MU.Bag;
using MU.Property;
using MU.Define;
using Core.Panel;
using MU.UI;
using MU.Data.Net;
using MU.Data.Config;
using MU.Manager;
using MU.UI.EquipMake;
using System.Collections.Generic;
using MU.Data;
using MU.Scence.Battle;
using MU.Scence.Battle.EntityView;
using MU.Entity;

namespace MU.Scence.Bagpack.Logic
{
    public class EquipMakNetLogic
    {
        public EquipMakNetLogic() { }
        /// <summary>
        /// 初始化事件
        /// </summary>
        public void F_InitEvent()
        {
            // The type given with each id must be the one its handler casts to. Otherwise an `as`
            // cast yields null and the handler's first field access throws NullReferenceException,
            // and a direct cast throws InvalidCastException.
            MessagePool.GetInstance().F_Register(130101, typeof(ResStrengItemToClientMessage), Res_EquipMakeResult);
            MessagePool.GetInstance().F_Register(130105, typeof(ResInheritItemToClientMessage), Res_EquipInheritResult);
            MessagePool.GetInstance().F_Register(736120, typeof(ResWingRefineMessage), ResWingRefineResult);
            MessagePool.GetInstance().F_Register(130107, typeof(ResQueryReplaceRefineMessage), ResQueryReplaceRefine);
            MessagePool.GetInstance().F_Register(130109, typeof(ResConvertSuitMessage), ResEquipSuitResult);
            // Here the name ResForgeNewSuit is used twice. Inside typeof it resolves to the
            // message type, and as the third argument it resolves to the handler method of the
            // same name.
            MessagePool.GetInstance().F_Register(600021, typeof(ResForgeNewSuit), ResForgeNewSuit);
            MessagePool.GetInstance().F_Register(130110, typeof(ResSuitEffectMessage), ResSuitEffInfo);
            MessagePool.GetInstance().F_Register(130111, typeof(ResNRefineLoadDefineMessage), ResNRefineLoadDefine);
            MessagePool.GetInstance().F_Register(130112, typeof(ResEquipPromoteMessage), ResEquipPurifyInfo);
            MessagePool.GetInstance().F_Register(130113, typeof(ResGoldEquipSplitMessage), ResEquipSpliteResult);
            MessagePool.GetInstance().F_Register(130114, typeof(ResGetZhuLingMessage), ResForgeLoadDefine);
            MessagePool.GetInstance().F_Register(130115, typeof(ResZhuLingMessage), ResForgePartResult);
            MessagePool.GetInstance().F_Register(130116, typeof(ResGetHuLingMessage), ResHuLingResult);
            MessagePool.GetInstance().F_Register(130118, typeof(ResZhuLingRedPointMessage), ResForgeRefreshRedDot);
            MessagePool.GetInstance().F_Register(130119, typeof(ResNeedMissionMessage), ResForgeResult);
            MessagePool.GetInstance().F_Register(600291, typeof(Data.Net.ResNewRefineCrit), RESResNewRefineCrit);
            MessagePool.GetInstance().F_Register(600292, typeof(Data.Net.ResNewRefineInfo), RESResNewRefineInfo);
        }
        /**
         *装备打造结果
         * */
        void Res_EquipMakeResult(Message pInfo)
        {
            // The handler updates the equip item from the server's EquipInfo, then reports whether
            // its strength level rose.
            ResStrengItemToClientMessage msg = pInfo as ResStrengItemToClientMessage;
            EquipInfo info = msg.equipInfo;
            CEquipItem equip = BagMgr.GetInstance().F_GetEquipItem(info.itemId);
            // If the item is not in the bag, the handler returns early. Neither the strength-full
            // notice nor the window refresh happens then.
            if (equip == null)
                return;
            // The level is read before UpdateAllAttrs overwrites it, because the comparison below
            // needs both the old and the new value.
            int level = equip.V_StrengLv;
            if (equip != null)
            {
                equip.UpdateAllAttrs(info);
            }
            // The user model is notified only when the updated level exactly equals the configured
            // q_max_strength.
            if (equip.V_StrengLv == equip.V_Cfg.q_max_strength)
            {
                BattleMgr.GetInstance().V_UserModel.F_EquipStrengthFull(equip.V_ID);
            }
            WinEquipMake winMake = (WinEquipMake)UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinEquipMake);
            if (null != winMake)
            {
                bool isUpgrade = false;
                // For example, if the old level was 5 and the server returns 6, isUpgrade is true.
                // If the server returns 5 again, it is false and the window shows a result without
                // an upgrade.
                if (equip.V_StrengLv > level)
                {
                    isUpgrade = true;
                }
                winMake.F_OnEquipMakeResult(equip, isUpgrade);
            }
        }

        /*
        * 系统装备继承结果
        * */
        void Res_EquipInheritResult(Message pInfo)
        {
            ResInheritItemToClientMessage msg = pInfo as ResInheritItemToClientMessage;
            InheritEquipSucceed(msg.revertEquipInfo, msg.inheritEquipInfo);
        }

        /// <summary>
        /// Each side is looked up and refreshed on its own, so a missing source item does not stop
        /// the target item from being updated. A found item is pushed into both the bag item list
        /// and the panel view.
        /// </summary>
        void InheritEquipSucceed(EquipInfo revertEquipInfo, EquipInfo inheritEquipInfo)
        {
            Property.CEquipItem item = BagMgr.GetInstance().F_GetEquipItem(revertEquipInfo.itemId);
            if (item != null)
            {
                item.UpdateAllAttrs(revertEquipInfo);
                BagMgr.GetInstance().V_BagModel.F_InheritBagEquipItem(item);
                BagMgr.GetInstance().V_BagModel.F_InheritPanelBagItem(item);
            }

            Property.CEquipItem inheritItem = BagMgr.GetInstance().F_GetEquipItem(inheritEquipInfo.itemId);
            if (inheritItem != null)
            {
                inheritItem.UpdateAllAttrs(inheritEquipInfo);
                BagMgr.GetInstance().V_BagModel.F_InheritBagEquipItem(inheritItem);
                BagMgr.GetInstance().V_BagModel.F_InheritPanelBagItem(inheritItem);
            }
        }

        void ResWingRefineResult(Message pInfo)
        {
            ResWingRefineMessage msg = pInfo as ResWingRefineMessage;
            EquipInfo info = msg.equipInfo;
            // Unlike the strengthen result, this handler does not return when the item is missing.
            // The wing refine window is refreshed whether or not the bag held the item.
            CEquipItem equip = BagMgr.GetInstance().F_GetEquipItem(info.itemId);
            if (equip != null)
            {
                equip.UpdateAllAttrs(info);
            }
            WinEquipMake winMake = (WinEquipMake)UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinEquipMake);
            if (null != winMake)
            {
                winMake.F_RefreshWingRefineInfo();
            }
        }

        void ResQueryReplaceRefine(Message pInfo)
        {
            // The server asks for confirmation before swapping refine attributes. The lambdas
            // capture msg, so both equip ids reach the answer callback after the player chooses.
            ResQueryReplaceRefineMessage msg = pInfo as ResQueryReplaceRefineMessage;
            UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert, null, (BaseAlert view) =>
                {
                    SystemTwoAlert alert = view as SystemTwoAlert;
                    if (alert != null)
                    {
                        // The alert text comes from system message config 164005. If that entry is
                        // missing, the alert still opens but its text is never filled in.
                        Data.Config.CSystemmessage msgInfo = Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(164005);
                        if (msgInfo != null)
                        {
                            alert.F_Refresh(msgInfo.q_system_message, string.Empty, string.Empty, string.Empty, 0);
                        }
                    }
                }, (EM_AlertType type, object[] b) =>
                    {
                        // The callback's first argument holds the player's choice as a bool. An
                        // empty or null array sends nothing.
                        if (b != null && b.Length > 0)
                        {
                            bool isOk = (bool)b[0];
                            F_ReqReplaceRefine(msg.equipId1, msg.equipId2, isOk);
                        }
                    }, true, false);
        }

        /// <summary>
        /// A suit conversion result and a new suit forge result take the same path. Both hand only
        /// the equip id to the window's F_OnEquipSuitResult.
        /// </summary>
        void ResEquipSuitResult(Message pInfo)
        {
            ResConvertSuitMessage msg = pInfo as ResConvertSuitMessage;
            WinEquipMake winMake = (WinEquipMake)UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinEquipMake);
            if (null != winMake)
            {
                winMake.F_OnEquipSuitResult(msg.equipId);
            }
        }

        void ResForgeNewSuit(Message pInfo)
        {
            ResForgeNewSuit msg = pInfo as ResForgeNewSuit;

            WinEquipMake winMake = (WinEquipMake)UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinEquipMake);
            if (null != winMake)
            {
                winMake.F_OnEquipSuitResult(msg.equipId);
            }
        }

        void ResNRefineLoadDefine(Message pInfo)
        {
            ResNRefineLoadDefineMessage msg = pInfo as ResNRefineLoadDefineMessage;
        }

        void ResSuitEffInfo(Message pInfo)
        {

            ResSuitEffectMessage msg = pInfo as ResSuitEffectMessage;
            // The suit effects apply only while battle views exist. Otherwise the message is
            // dropped without any effect.
            if (BattleMgr.GetInstance().V_AllViewMgr != null)
            {
                // This is a direct cast, so an entity view for this player id that is not a
                // PlayerView throws InvalidCastException.
                PlayerView entity = (PlayerView)BattleMgr.GetInstance().V_AllViewMgr.F_GetEntityFightInBattleView(msg.playerId);
                if (entity != null)
                {
                    if (entity.m_Entity != null)
                    {
                        Player player = (Player)entity.m_Entity;
                        if (player != null)
                        {
                            // The ids are stored on the view's Player entity and also added to the
                            // view itself. The player model then gets an EquSuitEffChange refresh
                            // so that anything listening can redraw.
                            player.V_SuitEffIds = msg.suitEffectIds;
                        }
                    }
                    entity.F_AddSuitEffIds(msg.suitEffectIds);
                    Player model = entity.F_GetPlayerModel();
                    if (model != null)
                    {
                        model.Refresh(Define.EM_PlayerEvent.EquSuitEffChange);
                    }
                }
            }
        }

        public void F_ReqStrengItem(long pId, int num)
        {
            ReqStrengItemToServerMessage msg = new ReqStrengItemToServerMessage();
            msg.itemid = pId;
            msg.num = num;
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        public void F_ReqAddEquipItem(long pId,int pType)
        {
            ReqAddAttributeItemToServerMessage msg = new ReqAddAttributeItemToServerMessage();
            msg.itemid = pId;
            // pType is narrowed to a byte. In the default unchecked context, values outside 0 to
            // 255 wrap around; for example, 257 is sent as 1.
            msg.type = (byte)pType;
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        public void F_ReqInheritEquipItem(long revertEquipId, long inheritEquipId)
        {
            ReqEquipInheritToServerMessage msg = new ReqEquipInheritToServerMessage();
            msg.revertEquipId = revertEquipId;
            msg.inheritEquipId = inheritEquipId;
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        public void F_ReqRefineWing(long id)
        {
            ReqWingRefineMessage msg = new ReqWingRefineMessage();
            msg.equipId = id;
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        public void F_ReqNRefineLoadDefineMessage()
        {
            ReqNRefineLoadDefineMessage msg = new ReqNRefineLoadDefineMessage();
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        /// <summary>
        /// This method sends no message of its own. It forwards the id as the kind to
        /// F_ReqOpenNewRefineKind.
        /// </summary>
        public void F_ReqNOpenDefineMessage(int id)
        {
            F_ReqOpenNewRefineKind(id);
        }

        public void F_ReqNRefineOpenKongMessage(long equipId)
        {
            ReqNRefineOpenKongMessage msg = new ReqNRefineOpenKongMessage();
            msg.equipId = equipId;
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        /// <summary>
        /// useDiamond and type go to the server unchanged as raw bytes, and this client code never
        /// checks them.
        /// </summary>
        public void F_ReqNRefineMessage(long id, byte useDiamond, byte type)
        {
            ReqNRefineMessage msg = new ReqNRefineMessage();
            msg.equipId = id;
            msg.useDiamond = useDiamond;
            msg.typeModel = type;
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        public void F_ReqNRefineLockMessage(long id, int attributeType)
        {
            ReqNRefineLockMessage msg = new ReqNRefineLockMessage();
            msg.equipId = id;
            msg.attributeType = attributeType;
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        public void F_ReqNRefineUnlockMessage(long id, int attributeType)
        {
            ReqNRefineUnlockMessage msg = new ReqNRefineUnlockMessage();
            msg.equipId = id;
            msg.attributeType = attributeType;
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        /// <summary>
        /// This is the answer path for the alert in ResQueryReplaceRefine. When the player
        /// declines, nothing is sent to the server.
        /// </summary>
        public void F_ReqReplaceRefine(long equipId1, long equipId2,bool isAgree)
        {
            if (isAgree)
                F_ReqExchangeRefineAttr(equipId1, equipId2);
        }

        public void F_ReqExchangeRefineAttr(long old, long newEquip)
        {
            ReqExchangeRefineAttr msg = new ReqExchangeRefineAttr();
            msg.oldEquipId = old;
            msg.newEequipId = newEquip;
            SocketManager.GetInstance().F_SendMsg(msg);
        }
        public void F_ReqNewRefineEquip(long id)
        {
            ReqNewRefineEquip req = new ReqNewRefineEquip();
            req.equipId = id;
            SocketManager.GetInstance().F_SendMsg(req);
        }

        public void F_ReqOpenNewRefineKind(int kind)
        {
            ReqOpenNewRefineKind req = new ReqOpenNewRefineKind();
            req.kind = kind;
            SocketManager.GetInstance().F_SendMsg(req);
        }

        private void RESResNewRefineCrit(Message info)
        {
            // This handler and the next use direct casts, unlike the `as` casts elsewhere. A
            // mismatched message type therefore throws InvalidCastException here.
            ResNewRefineCrit msg = (ResNewRefineCrit)info;
            BagMgr.GetInstance().V_BagModel.F_NewRefineCrit(msg.equipId, msg.attr, msg.critRate);
        }
        private void RESResNewRefineInfo(Message info)
        {
            ResNewRefineInfo msg = (ResNewRefineInfo)info;
            // The reply's free-use count and open state go to the bag model's refine part, with a
            // fixed first argument of 0.
            BagMgr.GetInstance().V_BagModel.F_RefreshRefinePart(0, msg.usedFreeTime, msg.refineOpen);
        }
        //重铸满级提示信息
        void ResForgeResult(Message pInfo)
        {
            // The tip template is system message config 240006. Nothing is shown unless both the
            // template and the cast message are present.
            Data.Config.CSystemmessage msgInfo = Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(240006);
            ResNeedMissionMessage msg = pInfo as ResNeedMissionMessage;
            if (msgInfo != null && msg != null)
            {
                // The mission id from the reply selects the dungeon config whose type name and
                // type id fill the template.
                CMiracleislandBase dungeonConfig = DBMgr.GetInstance().V_DungeonConfigDB.F_GetMiracleConfigByKey(msg.missionId);
                if (dungeonConfig != null)
                {
                // The two placeholders are replaced independently. For example, the template
                // "clear [#s1] [#s2]" with q_typeid 3 and q_typename "Isle" becomes "clear 3
                // Isle".
                string str = msgInfo.q_system_message.Replace("[#s2]", dungeonConfig.q_typename);
                str = str.Replace("[#s1]", dungeonConfig.q_typeid.ToString());
                object[] args = { str };

                UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, args, false, true);
                } 
            }
        }

        public void F_ReqForgeLoadDefineMessage()
        {
            ReqGetZhuLingMessage msg = new ReqGetZhuLingMessage();
            SocketManager.GetInstance().F_SendMsg(msg);
        }
        void ResForgeLoadDefine(Message pInfo)
        {
            ResGetZhuLingMessage msg = pInfo as ResGetZhuLingMessage;
            // This is the full forge load. It passes every part's info with false as the second
            // argument and maxMissionId as the third.
            Bag.BagMgr.GetInstance().V_BagModel.F_RefreshForgePart(msg.equipZhuLingInfo, false, msg.maxMissionId);
        }

        void ResForgePartResult(Message pInfo)
        {
            ResZhuLingMessage msg = pInfo as ResZhuLingMessage;
            // A single-part result is wrapped into a one-element EquipZhuLingInfo, so
            // F_RefreshForgePart can be reused. The call below passes true and the part's
            // equipType instead of a mission id.
            EquipZhuLingInfo info = new EquipZhuLingInfo()
            {
                currentGoal = msg.currentGoal,
                list = new List<ZhuLingTypeInfo>()
                {
                    msg.zhuLingTypeInfo
                }
            };
            Bag.BagMgr.GetInstance().V_BagModel.F_RefreshForgePart(info, true, msg.zhuLingTypeInfo.equipType);
        }

        void ResForgeRefreshRedDot(Message pInfo)
        {
            ResZhuLingRedPointMessage msg = pInfo as ResZhuLingRedPointMessage;
            // The forge icon tip is on when at least one type has a red point. An empty list turns
            // it off.
            bool isShow = msg.typeRedPoints.Count > 0;
            // The tip is refreshed only when its state actually changes, which avoids repeated
            // refresh calls for the same state. The full red-point list is always forwarded to the
            // bag model.
            if (FunctionOpenMgr.GetInstance().V_Model.F_GetIconTipState(EM_FunctionType.EquipForge) != isShow)
            {
                FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.EquipForge, isShow);
            }
            Bag.BagMgr.GetInstance().V_BagModel.F_RefreshForgeRedDotInfo(msg.typeRedPoints);
        }

        public void F_ReqForgeEquip(int type)
        {
            ReqZhuLingMessage msg = new ReqZhuLingMessage();
            msg.type = type;
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        public void F_ReqOpenPartForgeMessage(int partID)
        {
            // The part id is sent in the request's type field.
            ReqOpenZhuLingMessage msg = new ReqOpenZhuLingMessage() { type =  partID};
            SocketManager.GetInstance().F_SendMsg(msg);
        }
        /// <summary>
        /// This asks for the current HuLing state, which the server answers under id 130116 through
        /// ResHuLingResult. F_ReqHuLing below sends a different request.
        /// </summary>
        public void F_ReqHuLingMessage()
        {
            ReqGetHuLingMessage msg = new ReqGetHuLingMessage();
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        void ResHuLingResult(Message pInfo)
        {
            ResGetHuLingMessage msg = pInfo as ResGetHuLingMessage;
            Bag.BagMgr.GetInstance().V_BagModel.F_RefreshHuLing(msg.equipHuLingInfo);
        }

        public void F_ReqHuLing()
        {
            ReqHuLingMessage msg = new ReqHuLingMessage();
            SocketManager.GetInstance().F_SendMsg(msg);
        }
        public void F_ReqSuitEquip(long equId)
        {
            ReqConvertSuitMessage msg = new ReqConvertSuitMessage();
            msg.equipId = equId;
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        public void F_ReqforgeNewSuit(long equId, int type)
        {
            ReqforgeNewSuit req = new ReqforgeNewSuit();
            req.equipId = equId;
            req.type = type;
            SocketManager.GetInstance().F_SendMsg(req);
        }

        public void F_ReqResolveNewSuit(long equId)
        {
            ReqResolveNewSuit req = new ReqResolveNewSuit();
            req.equipId = equId;
            SocketManager.GetInstance().F_SendMsg(req);
        }

        /// <summary>
        /// opType is sent unchanged. The reply, handled by ResEquipSpliteResult, only plays an
        /// effect in the bag window if that window is open.
        /// </summary>
        public void F_ReqEquipSplite(long equId, int opType)
        {
            ReqGoldEquipSplitMessage msg = new ReqGoldEquipSplitMessage();
            msg.equipId = equId;
            msg.opType = opType;
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        /**
         *装备分解结果
         **/
        void ResEquipSpliteResult(Message pInfo)
        {
            ResGoldEquipSplitMessage msg = pInfo as ResGoldEquipSplitMessage;
            WinBag winBag = (WinBag)UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinBag);
            if (null != winBag)
            {
                winBag.F_PlayEquSpliteEff();
            }
        }
        /**
         *装备进阶结果
         **/
        void ResEquipPurifyInfo(Message pInfo)
        {
            ResEquipPromoteMessage msg = pInfo as ResEquipPromoteMessage;
            WinEquipMake winMake = (WinEquipMake)UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinEquipMake);
            if (null != winMake)
            {
                // Only a result of exactly 1 counts as success. Any other value reaches the window
                // as false.
                winMake.F_OnEquipPurifyResult(msg.equipId, msg.type, msg.result == 1);
            }
        }

        //装备强化进阶
        public void F_ReqEquipPurify(long equId, byte type, byte useDiamond = 0)
        {
            ReqEquipPromoteMessage msg = new ReqEquipPromoteMessage();
            msg.equipId = equId;
            msg.type = type;
            msg.useDiamond = useDiamond;
            SocketManager.GetInstance().F_SendMsg(msg);
        }
    }
}
