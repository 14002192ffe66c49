/*
 * Connects the relation model to the server. F_Init binds nine reply types to handlers that either
 * push data into RelationMgr's model or raise its refresh events, and the req region builds
 * outgoing messages for SocketManager. Nothing is registered until F_Init runs, because the
 * constructor is empty. Handlers that change stored relations update the model first and raise the
 * event afterwards, so listeners read the new state. Recommendation, add-success and search
 * replies skip the model's data methods and go straight to F_RefreshEvent with their payload.
 */
using MU.Data.Net;
using Core.Net.Sockets;
using MU.Relation;
using MU.Define;
using MU.Scence.Battle.Model;

namespace MU.Scence.Battle.Logic
{
	public class RelationNetLogic
	{
		public RelationNetLogic( )
		{
		}
		public void F_Init()
		{
            //收到好友消息
            MessagePool.GetInstance().F_Register(739105, typeof(ResFriendProposalMessage), F_ResFriendProposalMessage);
            //收到添加好友消息
            MessagePool.GetInstance().F_Register(739106, typeof(ResRelationAddedMessage), F_ResRelationAddedMessage);
            //收到初始化关系数据消息
            MessagePool.GetInstance().F_Register(739101, typeof(ResRelationDataMessage), F_ResRelationDataMessage);
            //收到请求信息变化数据信息
            MessagePool.GetInstance().F_Register(739104, typeof(ResRelationInfoUpdateMessage), F_ResRelationInfoUpdateMessage);
            //收到删除关系信息
            MessagePool.GetInstance().F_Register(739107, typeof(ResRelationRemovedMessage), F_ResRelationRemovedMessage);
            //推荐好友返回
            MessagePool.GetInstance().F_Register(739109, typeof(ResRecommendFriendsMessage), ResRecommendFriendInfos);

            // The add-success reply raises a refresh event carrying the target id, and the enemy
            // reply lights a function tab dot.
            MessagePool.GetInstance().F_Register(739102, typeof(ResAddFriendMessage), ResAddFriendSuccess);
            MessagePool.GetInstance().F_Register(739110, typeof(ResKilledByEnermyMessage),ResEnermyUpdate);
            //ResFriendSearchMessage
            MessagePool.GetInstance().F_Register(739111, typeof(ResFriendSearchMessage), F_ResFriendSearchMessage);
        }

        public void F_Clear()
        { }

        #region req
        //请求添加好友
        public void F_ReqAddRelationMessage(long targetPlayerId,string targetPlayerName,byte type)
        {
            // type is passed through unchanged. This method only sends; the outcome arrives later
            // through the reply handlers registered in F_Init.
            ReqAddRelationMessage _msg = new ReqAddRelationMessage();
            _msg.targetPlayerId = targetPlayerId;
            _msg.targetPlayerName = targetPlayerName;
            _msg.type = type;
            SocketManager.GetInstance().F_SendMsg(_msg);
        }

        //处理好友请求
        public void F_ReqProcessFriendProposalMessage(long playerId,bool accept)
        {
            ReqProcessFriendProposalMessage _msg = new ReqProcessFriendProposalMessage();
            _msg.playerId = playerId;
            // The choice goes out as a bool field, together with the id of the player who
            // proposed.
            _msg.accept = accept;
            SocketManager.GetInstance().F_SendMsg(_msg);
        }

        //请求信息变化信息
        public void F_ReqRelationInfoUpdateMessage(long updateTime)
        {
            ReqRelationInfoUpdateMessage _msg = new ReqRelationInfoUpdateMessage();
            // The matching reply lands in F_ResRelationInfoUpdateMessage, which gives the model
            // both the changed list and the server's updateTime.
            _msg.updateTime = updateTime;
            SocketManager.GetInstance().F_SendMsg(_msg);
        }

        //请求删除好友
        public void F_ReqRemoveRelationMessage(long PlayerId,byte iType)
        {
            ReqRemoveRelationMessage _msg = new ReqRemoveRelationMessage();
            _msg.targetPlayerId = PlayerId;
            _msg.type = iType;
            SocketManager.GetInstance().F_SendMsg(_msg);
        }

        public void F_ReqRecommendFriendsInfo()
        {
            ReqRecommendFriendsMessage _msg = new ReqRecommendFriendsMessage();
            SocketManager.GetInstance().F_SendMsg(_msg);
        }

        public void F_ReqFriendSearchMessage(string name)
        {

            var  _msg  = new ReqFriendSearchMessage();
            _msg.name = name;
            SocketManager.GetInstance().F_SendMsg(_msg);
        
        }
        #endregion
        #region res
        //收到好友邀请
        private void F_ResFriendProposalMessage(Message Info)
        {
            if(Info != null)
            {
                // This is a direct cast, so a non-null message of another type throws
                // InvalidCastException here instead of being skipped as the as-casts further down
                // would.
                ResFriendProposalMessage _info = (ResFriendProposalMessage)Info;

                RelationMgr.GetInstance().v_model.F_AddApply(_info);
            }
        }

        //收到关系添加
        private void F_ResRelationAddedMessage(Message Info)
        {
            if(Info != null)
            {
                ResRelationAddedMessage _info = (ResRelationAddedMessage)Info;
                RelationModel _model = RelationMgr.GetInstance().v_model;
                //跨服好友
                if (_info.info.type == 0)
                {
                    _model.F_RelationAdd_KF( _info.info);
                    return;
                }
                else {
                    _model.F_RelationAdd(_info.info);
                    _model.F_RefreshEvent(EM_RelationModelMsg.ResRelationAlreadyAddRelationMessage,_info.info);

                }


            }

        }
        //收到关系数据初始化
        private void F_ResRelationDataMessage(Message Info)
        {
            if(Info != null)
            {
                ResRelationDataMessage _info = (ResRelationDataMessage)Info;
                RelationMgr.GetInstance().v_model.F_InitRelation(_info);
            }
        }

        //收到关系数据变化
        private void F_ResRelationInfoUpdateMessage(Message Info)
        {
            if(Info != null)
            {
                
                ResRelationInfoUpdateMessage _info = (ResRelationInfoUpdateMessage)Info;
                // Both the list and the timestamp come from the same reply, so the model receives
                // them as one consistent update.
                RelationMgr.GetInstance().v_model.F_RelationInfoUpdate(_info.list, _info.updateTime);
            }
        }


        //收到请求删除关系数据
        private void F_ResRelationRemovedMessage(Message Info)
        {
            if(Info != null)
            {
              ResRelationRemovedMessage _info = (ResRelationRemovedMessage)Info;
              // The entry is removed before the event fires, so listeners for
              // ResRelationRemoveFriendMessage see the relations without playerId.
              RelationMgr.GetInstance().v_model.F_RelationInfoRemove(_info.type,_info.playerId);

              RelationMgr.GetInstance().v_model.F_RefreshEvent(EM_RelationModelMsg.ResRelationRemoveFriendMessage,_info.playerId);
            }
        }

        //推荐好友返回
        private void ResRecommendFriendInfos(Message Info)
        {
            ResRecommendFriendsMessage _info = Info as ResRecommendFriendsMessage;
            // The recommended list is not stored in the model. It reaches listeners only as the
            // event argument.
            RelationMgr.GetInstance().v_model.F_RefreshEvent(EM_RelationModelMsg.ResRelationRecommendMessage, _info.list);
        }

        private void ResAddFriendSuccess(Message Info)
        {
            ResAddFriendMessage _info = Info as ResAddFriendMessage;
            RelationMgr.GetInstance().v_model.F_RefreshEvent(EM_RelationModelMsg.ResRelationAddSuccessMessage, _info.targetPlayerId);
        }

        private void ResEnermyUpdate(Message Info)
        {
            ResKilledByEnermyMessage _info = Info as ResKilledByEnermyMessage;
            // Any enemy-kill notice turns on the HasEnermy tab dot through FunctionOpenMgr instead
            // of the relation model.
            FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip (EM_FunctionType.TabDot_HasEnermy,true);
        }

        private void F_ResFriendSearchMessage(Message Info)
        {
            var _info = Info as ResFriendSearchMessage;
             // As with recommendations, search results go only to event listeners.
             RelationMgr.GetInstance().v_model.F_RefreshEvent(EM_RelationModelMsg.ResRelationFindFriendMessage,_info.list);


        }
        #endregion


      
        /// <summary>
        /// This public pass-through lets other code raise model events through this class. Because
        /// e is already an object[], C# passes it as the params array itself instead of wrapping it
        /// in a new one-element array, so the model receives the caller's arguments unchanged.
        /// </summary>
        public void F_RefreshEvent(EM_RelationModelMsg Msg, params object[] e)
        { 
            RelationMgr.GetInstance().v_model.F_RefreshEvent(Msg, e);
        }
	}
}
