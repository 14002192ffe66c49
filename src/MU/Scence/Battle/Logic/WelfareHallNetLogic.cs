/*
 * Connects the welfare hall and experience bless screens to the socket layer. Creating an instance
 * registers three reply handlers with the message pool. Each handler casts the incoming message
 * and, only when the cast succeeds, passes its fields to the model owned by WelfareHallMgr. The
 * three public methods each build a request message and send it through SocketManager. Their
 * results come back later through the registered handlers, not as return values.
 */
using UnityEngine;
using Core.Net.Sockets;
using MU.Data.Net;
using Core;
using Core.Net;
using MU.Scence.Battle.Logic;
using MU.Scence.Battle.Model;
using MU.Scence.Battle;

namespace MU.Scence.Battle.Logic
{
    public class WelfareHallNetLogic
    {
        public WelfareHallNetLogic()
        {
            // Registration runs in the constructor, so the handlers are in place as soon as the
            // object exists.
            InitEvent();
        }

        void InitEvent()
        {
            // Each call pairs a numeric message id with the type to build and the method to call.
            // Changing either part breaks the routing of that reply.
            MessagePool.GetInstance().F_Register(140200, typeof(ResWelfareHallInfoMessage), ResWelfareHallInfo);
            MessagePool.GetInstance().F_Register(140201, typeof(ResWelfareHallRewardMessage), ResWelfareHallRewardInfo);
            MessagePool.GetInstance().F_Register(139591, typeof(ResExpBlessInfoMessage), ResExpBlessInfo);
        }

        void ResWelfareHallInfo(Message pInfo)
        {
            ResWelfareHallInfoMessage info = pInfo as ResWelfareHallInfoMessage;
            // A message of another type casts to null and is dropped without touching the model.
            if (info != null)
            {
                WelfareHallModel _Model = WelfareHallMgr.GetInstance().V_Model;
                // Replaces the whole info list together with the accompanying addappedExp value,
                // unlike the single-entry refresh below.
                _Model.F_SetInfos(info.infos, info.addappedExp);
            }

        }


        void ResWelfareHallRewardInfo(Message pInfo)
        {
            ResWelfareHallRewardMessage info = pInfo as ResWelfareHallRewardMessage;
            if (info != null)
            {
                WelfareHallModel _Model = WelfareHallMgr.GetInstance().V_Model;
                // Updates only the one bean carried by the reward reply, plus the addappedExp
                // value.
                _Model.F_RefreshInfo(info.bean, info.addappedExp);
            }
        }

        /// <summary>
        /// 请求福利大厅信息
        /// </summary>
        public void F_ReqWelfareHallInfo()
        {
            ReqWelfareHallInfoMessage info = new ReqWelfareHallInfoMessage();
            SocketManager.GetInstance().F_SendMsg(info);
        }

        /// <summary>
        /// 请求领取奖励
        /// </summary>
        public void F_ReqWelfareHallRewardInfo(int id, int type)
        {
            ReqWelfareHallRewardMessage info = new ReqWelfareHallRewardMessage();
            // The id and type chosen here are sent as they are; any reply arrives in
            // ResWelfareHallRewardInfo.
            info.id = id;
            info.type = type;
            SocketManager.GetInstance().F_SendMsg(info);
        }

        void ResExpBlessInfo(Message pInfo)
        {
            ResExpBlessInfoMessage info = pInfo as ResExpBlessInfoMessage;
            if (info != null)
            {
                WelfareHallModel _Model = WelfareHallMgr.GetInstance().V_Model;
                _Model.F_SetInfosExpBlessBean(info.level, info.exp);
            }
        }

        public void F_ReqExpBlessInto(int type)
        {
            ReqExpBlessIntoMessage info = new ReqExpBlessIntoMessage();
            info.intoType = type;
            SocketManager.GetInstance().F_SendMsg(info);
        }
    }
}
