/*
 * Carries gem operations between the client and the server: the request methods build a message
 * and pass it to SocketManager, and the handlers registered in F_InitEvent react to the server's
 * replies. The constructor calls F_InitEvent, so creating an instance is enough to register every
 * handler. The insert and unload replies edit the gem dictionary of the matching equip item,
 * searching worn equipment first and the bag second, and then call F_GemStoneStateChange on the
 * user model. The rare-effect reply stores a per-slot gem level on a player's model and refreshes
 * that player's gem effect. A replace query is answered by showing a two-button alert and sending
 * the player's choice back.
 */
using UnityEngine;
using System.Collections.Generic;
using Core.Net.Sockets;
using MU.Data.Net;
using MU.UI;
using MU.Manager;
using MU.Define;
using MU.Bag;
using MU.Data.Config;
using MU.Property;
using Core.Panel;

namespace MU.Scence.Battle.Logic
{
    public class GemStoneNetLogic
    {
        #region 初始化

        /// <summary>
        /// Registration happens on construction, so calling F_InitEvent again on the same instance
        /// repeats every registration.
        /// </summary>
        public GemStoneNetLogic()
        {
            F_InitEvent();
        }

        public void F_InitEvent()
        {
            // Each call ties a numeric message id to the reply class MessagePool should build and
            // the handler that receives it.
            MessagePool.GetInstance().F_Register(700001, typeof(ResEquipInsertGemMessage), OnResEquipInsertGemMessage);
            MessagePool.GetInstance().F_Register(700003, typeof(ResUnloadEquipGemMessage), OnResUnloadEquipGemMessage);
            MessagePool.GetInstance().F_Register(700002, typeof(ResGemComposeMessage), OnResGemComposeMessage);
            MessagePool.GetInstance().F_Register(700004, typeof(ResQueryReplaceGemMessage), OnResQueryReplaceGemMessage);
            MessagePool.GetInstance().F_Register(700020, typeof(ResGemEffectMessage), MyResGemEffectMessage);
            MessagePool.GetInstance().F_Register(130108, typeof(ResRareEffectMessage), OnResRareEffectMessage);
            MessagePool.GetInstance().F_Register(700100, typeof(ResGemUpLevelMessage), ResGemUpLevelMessage);
        }
        #endregion

        /// <summary>
        /// The upgrade window is refreshed only when UIManager currently returns it, but the user
        /// model's gem state change runs either way.
        /// </summary>
        private void ResGemUpLevelMessage(Message p)
        {
            ResGemUpLevelMessage msg = p as ResGemUpLevelMessage;
            MU.UI.functionOpen.WinGemStoneUpdate Win = UIManager.GetInstance().F_GetWindowByType(MU.Define.EM_WinType.WinGemStoneUpdate) as MU.UI.functionOpen.WinGemStoneUpdate;
            if (Win != null)
            {
                Win.FreshResult(msg.equipId, msg.position);
            }
            BattleMgr.GetInstance().V_UserModel.F_GemStoneStateChange();
        }

        /// <summary>
        /// The result of this request arrives in the 700100 handler, ResGemUpLevelMessage.
        /// </summary>
        public void ReqGemUpLevelMessage(long _equipId,int pos)
        {
            SocketManager.GetInstance().F_SendMsg(new ReqGemUpLevelMessage()
            {
                equipId = _equipId,
                position = pos
            });
        }

        // 发送装备镶嵌宝石请求
        public void F_ReqEquipInsertGemMessage(long pEquipId, long pItemId, byte pPosition)
        {
            // Nothing changes locally when the request is sent; the gem dictionary is updated only
            // when OnResEquipInsertGemMessage handles the server's answer.
            ReqEquipInsertGemMessage Msg = new ReqEquipInsertGemMessage();

            Msg.equipId = pEquipId;
            Msg.itemId = pItemId;
            Msg.position = pPosition;

            SocketManager.GetInstance().F_SendMsg(Msg);
        }

        // 发送装备卸下宝石请求
        public void F_ReqUnloadEquipGemMessage(long pEquipId, byte pPosition)
        {
            ReqUnloadEquipGemMessage Msg = new ReqUnloadEquipGemMessage();

            Msg.equipId = pEquipId;
            Msg.position = pPosition;

            SocketManager.GetInstance().F_SendMsg(Msg);
        }

        // 发送宝石合成的请求
        public void F_ReqGemComposeMessage(int pComposeId, byte pIsAll, byte pIsBuy)
        {
            // pIsAll and pIsBuy are passed through unchanged as bytes.
            ReqGemComposeMessage Msg = new ReqGemComposeMessage();

            Msg.composeId = pComposeId;
            Msg.isAll = pIsAll;
            Msg.isBuy = pIsBuy;

            SocketManager.GetInstance().F_SendMsg(Msg);
        }

        // 接收装备镶嵌宝石应答
        private void OnResEquipInsertGemMessage(Message info)
        {
            ResEquipInsertGemMessage msg = info as ResEquipInsertGemMessage;
            // The item is looked up by msg.itemId in worn equipment first and then in the bag. The
            // cast to CEquipItem gives null when the bag entry is not equipment, and then no gem
            // data changes.
            CEquipItem item = BattleMgr.GetInstance().V_UserModel.F_GetEquipItemByID(msg.itemId);
            if (item == null)
            {
                item = BagMgr.GetInstance().V_BagModel.F_GetPackItem(msg.itemId) as CEquipItem;
            }
            if (item != null)
            {
                // An occupied slot keeps its GemInfo object and only its model id is overwritten.
                // An empty slot gets a new GemInfo keyed by the same position, so the dictionary
                // holds at most one gem per position.
                if (item.V_GemInfo.ContainsKey(msg.position))
                {
                    item.V_GemInfo[msg.position].itemModelId = msg.itemModelId;
                }
                else
                {
                    GemInfo gem = new GemInfo();
                    gem.position = msg.position;
                    gem.itemModelId = msg.itemModelId;
                    item.V_GemInfo.Add(msg.position, gem);
                }
            }
            // This runs even when no item was found, so listeners are notified regardless of the
            // lookup.
            BattleMgr.GetInstance().V_UserModel.F_GemStoneStateChange();
            //声音
            EventMgr.GetInstance().RaiseEvent(EM_EventType.PlaySound.ToString(), new object[] { EM_EventSoundType.CommomComplete });
        }

        // 接收装备卸下宝石应答
        private void OnResUnloadEquipGemMessage(Message info)
        {
            ResUnloadEquipGemMessage msg = info as ResUnloadEquipGemMessage;
            // This uses the same worn-then-bag lookup as the insert reply, but keyed by
            // msg.equipId. Removing the key is what leaves the slot empty.
            CEquipItem item = BattleMgr.GetInstance().V_UserModel.F_GetEquipItemByID(msg.equipId);
            if (item == null)
            {
                item = BagMgr.GetInstance().V_BagModel.F_GetPackItem(msg.equipId) as CEquipItem;
            }
            if (item != null)
            {
                if (item.V_GemInfo.ContainsKey(msg.position))
                {
                    item.V_GemInfo.Remove(msg.position);
                }
            }
            BattleMgr.GetInstance().V_UserModel.F_GemStoneStateChange();
        }

        // 接收宝石合成应答
        private void OnResGemComposeMessage(Message info)
        {

        }

        private void OnResRareEffectMessage(Message info)
        {
            ResRareEffectMessage msg = info as MU.Data.Net.ResRareEffectMessage;
            MU.Scence.Battle.EntityView.PlayerView player = null;
            // The local user's own view is used when the id matches; any other id is looked up in
            // the player list. A player who is not found gets no model update.
            if (msg.playerId == BattleMgr.GetInstance().V_UserModel.V_ID) {
                player = BattleMgr.GetInstance().V_AllViewMgr.V_UserView;
            } else {
                player = BattleMgr.GetInstance().V_AllViewMgr.V_PlayerListView.F_GetPlayerById(msg.playerId);
            }
            if(player != null) {
                // The effect type is turned into a slot index, which is then cast to
                // EM_EquWearType and used as the key. For example, a star of 3 for a type mapped
                // to slot 5 sets V_DicGemLevel[(EM_EquWearType)5] to 3, whether or not that key
                // existed.
                int eqPoint = CEffectConfigDB.GetTypeEffectPoint(msg.effect.type);
                if (player.F_GetPlayerModel().V_DicGemLevel.ContainsKey((EM_EquWearType)eqPoint)) {
                    player.F_GetPlayerModel().V_DicGemLevel[(EM_EquWearType)eqPoint] = msg.effect.star;
                } else {
                    player.F_GetPlayerModel().V_DicGemLevel.Add((EM_EquWearType)eqPoint, msg.effect.star);
                }
                player.RefreshGemEffect(eqPoint, msg.effect.star,2);
           }
            // The bag preview of the local user is refreshed separately and independently of
            // whether a battle view was found.
            if (msg.playerId == BattleMgr.GetInstance().V_UserModel.V_ID) {
                if (MU.UI.Bag.BagEquipManager.V_UserView != null) {
                    int eqPoint = CEffectConfigDB.GetTypeEffectPoint(msg.effect.type);
                    MU.UI.Bag.BagEquipManager.V_UserView.RefreshGemEffect(eqPoint, msg.effect.star,2);
                }
            }
        }

        private void MyResGemEffectMessage(Message info)
        {
        }

        //询问替换宝石应答
        private void OnResQueryReplaceGemMessage(Message info)
        {
            var msg = info as ResQueryReplaceGemMessage;
            // The first delegate fills the SystemTwoAlert with the text of system message 127008,
            // when both the alert cast and the config lookup succeed. The second delegate runs on
            // the player's answer.
            UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert, new object[] { 20, 1 }, 
                delegate (BaseAlert view) 
            {
                SystemTwoAlert step1Alert = view as SystemTwoAlert;
                if (step1Alert != null)
                {
                    var config = MU.Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(127008);
                    if (config != null)
                    {
                        step1Alert.F_Refresh(config.q_system_message, string.Empty, string.Empty, string.Empty, 0);
                    }
                }
            }, 
             delegate(EM_AlertType type , object[] o)
              {
                // isAgree stays false when the answer array is null or empty. A non-bool value at
                // o[0] makes the cast throw.
                var isAgree = false;
                if (o != null && o.Length > 0)
                {
                    isAgree = (bool)o[0];
                }

                // msg is captured by the closure, so the two equipment ids from the query are sent
                // back with the answer encoded as 1 or 0.
                ReqReplaceGemMessage Msg = new ReqReplaceGemMessage();
                Msg.equipId1 = msg.equipId1;
                Msg.equipId2 = msg.equipId2;
                Msg.isAgree = isAgree ? (byte)1 : (byte)0;

                SocketManager.GetInstance().F_SendMsg(Msg);
              }, false, false);
        }
    }
}
