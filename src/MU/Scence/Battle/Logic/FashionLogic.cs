/*
 * Bridges fashion network messages and local state. The constructor registers four response
 * handlers with MessagePool, each keyed by a numeric message ID. Each handler casts the incoming
 * Message to its specific type and passes the data to FashionMgr's model, and three of the four
 * then recompute red points. A change response for the local player updates the battle user model,
 * the fashion model and raises an event; for anyone else it updates only that player's view model.
 * The request methods just build a message and send it through SocketManager, and their outcomes
 * arrive later through the registered handlers.
 */
using Core.Net.Sockets;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle.EntityView;
using System.Collections.Generic;
namespace MU.Scence.Battle.Logic
{
    /// <summary>
    /// 时装逻辑
    /// </summary>
    public class FashionLogic
    {
        /// <summary>
        /// 构造
        /// </summary>
        public FashionLogic()
        {
            // Handlers are registered during construction, so responses can be dispatched before
            // any request method is called.
            F_InitEvent();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void F_InitEvent()
        {
            //激活返回
            MessagePool.GetInstance().F_Register(731602, typeof(ResActiveFashionMessage), ResActiveFashion);
            //换装返回
            MessagePool.GetInstance().F_Register(731611, typeof(ResFashionChangeMessage), ResFashionChange);
            //数据返回
            MessagePool.GetInstance().F_Register(731601, typeof(ResFashionDataMessage), ResFashionData);
            //Misc(快捷装备共鸣等)
            MessagePool.GetInstance().F_Register(731610, typeof(ResFashionMiscChangeMessage), ResFashionMiscChange);
        }

        #region 响应
        /// <summary>
        /// 激活返回
        /// </summary>
        /// <param name="pInfo"></param>
        void ResActiveFashion(Message pInfo)
        {
            // A null message is ignored, leaving the model and red points unchanged.
            if (pInfo != null)
            {
                // The cast relies on F_InitEvent pairing this handler with
                // ResActiveFashionMessage.
                ResActiveFashionMessage pData = pInfo as ResActiveFashionMessage;
                // The model is updated with the activated id and count first, so the red point
                // recomputed below sees the new state.
                FashionMgr.GetInstance().Model.F_RefreshActive(pData.id,pData.count);
                FashionMgr.GetInstance().UpdateRedPoint();
            }
        }

        /// <summary>
        /// 换装返回
        /// </summary>
        /// <param name="pInfo"></param>
        void ResFashionChange(Message pInfo)
        {
            if (pInfo != null)
            {
                ResFashionChangeMessage pData = pInfo as ResFashionChangeMessage;
                // The player id decides which models change, so one response type serves both the
                // local player and others.
                if (BattleMgr.GetInstance().F_IsUserMineId(pData.playerId))
                {
                    //自己
                    BattleMgr.GetInstance().V_UserModel.FashionChange(pData.armorFashion, pData.weaponFashion, pData.weaponOtherFashion, pData.show);
                    // The fashion manager keeps its own copy of the local player's look, in
                    // addition to the battle user model updated above.
                    FashionMgr.GetInstance().Model.F_RefreshFashionChangeSelf(pData.armorFashion, pData.weaponFashion, pData.weaponOtherFashion, pData.show);
                    // Listeners must subscribe with the enum member's name string, because that
                    // string is the event key.
                    EventMgr.GetInstance().RaiseEvent(EM_FashionEventType.FashionChange.ToString());
                }
                else
                {
                    //其他人
                    PlayerView pView =  BattleMgr.GetInstance().V_AllViewMgr.V_PlayerListView.F_GetPlayerById(pData.playerId);
                    // A player without a view in the list is skipped, and the change is not stored
                    // anywhere.
                    if (pView != null)
                    {
                        pView.F_GetPlayerModel().FashionChange(pData.armorFashion, pData.weaponFashion, pData.weaponOtherFashion, pData.show);
                    }
                }
            }
        }
        /// <summary>
        ///数据返回
        /// </summary>
        /// <param name="pInfo"></param>
        void ResFashionData(Message pInfo)
        {
            if (pInfo != null)
            {
                FashionMgr.GetInstance().Model.F_RefreshFashionData(pInfo as ResFashionDataMessage);
            }
            // Unlike the other handlers, this refreshes red points even when the message is null.
            FashionMgr.GetInstance().UpdateRedPoint();
        }

        /// <summary>
        /// Misc(快捷装备共鸣等)
        /// </summary>
        /// <param name="pInfo"></param>
        void ResFashionMiscChange(Message pInfo)
        {
            if (pInfo != null)
            {
                ResFashionMiscChangeMessage pData = pInfo as ResFashionMiscChangeMessage;
                // The whole message is passed on, so the model decides which misc fields to apply.
                FashionMgr.GetInstance().Model.F_RefreshFashionMisc(pData);
                FashionMgr.GetInstance().UpdateRedPoint();
            }
        }
        #endregion

        #region 请求
        /// <summary>
        /// 请求激活
        /// </summary>
        /// <param name="fashionID"></param>
        public void ReqActiveFashion(int fashionID)
        {
            // No request method touches local state; the model changes only when a matching
            // response arrives.
            ReqActiveFashionMessage pInfo = new ReqActiveFashionMessage();
            pInfo.id = fashionID;
            SocketManager.GetInstance().F_SendMsg(pInfo);
        }

        /// <summary>
        /// 激活/取消激活 时装外形
        /// </summary>
        /// <param name="showFashion"></param>
        public void ReqChangeFashionStatus(bool showFashion)
        {
            ReqChangeFashionStatusMessage pInfo = new ReqChangeFashionStatusMessage();
            // True asks to show the fashion appearance, false asks to hide it.
            pInfo.show = showFashion;
            SocketManager.GetInstance().F_SendMsg(pInfo);
        }
        /// <summary>
        /// 请求穿戴
        /// </summary>
        /// <param name="fashionID"></param>
        public void ReqEquipFashion(int fashionID)
        {
            ReqEquipFashionMessage pInfo = new ReqEquipFashionMessage();
            pInfo.id = fashionID;
            SocketManager.GetInstance().F_SendMsg(pInfo);
        }

        /// <summary>
        /// 获取时装数据
        /// </summary>
        public void ReqFashionData()
        {
            // The request carries no fields, and the reply is handled by ResFashionData.
            ReqFashionDataMessage pInfo = new ReqFashionDataMessage();
            SocketManager.GetInstance().F_SendMsg(pInfo);
        }

        /// <summary>
        /// 请求吞噬
        /// </summary>
        /// <param name="fashionIds"></param>
        public void ReqSwallowFashion(List<long> fashionIds)
        {
            ReqSwallowFashionMessage pInfo = new ReqSwallowFashionMessage();
            // The ids are long, unlike the int ids used for activation and equipping.
            pInfo.list = fashionIds;
            SocketManager.GetInstance().F_SendMsg(pInfo);
        }

        /// <summary>
        /// 解除绑定武器
        /// </summary>
        /// <param name="id"></param>
        public void ReqUnfixFashionMessage(int id)
        {
            ReqUnfixFashionMessage pInfo = new ReqUnfixFashionMessage();
            pInfo.id = id;
            SocketManager.GetInstance().F_SendMsg(pInfo);
        }
        #endregion
    }
}
