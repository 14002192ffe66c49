/*
 * Sends the three sign-in requests (sign, fill sign, and the VIP reward for one day index) to the
 * server, and hands the server's sign info to SignMgr's model. Each request builds a new message
 * and passes it to SocketManager.
 */
using UnityEngine;
using MU.Data.Net;
using MU.Data;
using MU.Sign;
using Core.Net.Sockets;

namespace MU.Scence.Battle.Logic
{
    //签到
    public class SignNetLogic
    {
        public SignNetLogic()
        { 

        }

        public void F_Init()
        {
            // Handlers are registered here rather than in the constructor, so replies with id
            // 735008 reach F_ResSignInfoMessage only after F_Init has run.
            MessagePool.GetInstance().F_Register(735008, typeof(ResSignInfoMessage),F_ResSignInfoMessage);
        }

        public void F_Clear()
        {

        }
        #region 发送消息

        public void F_ReqFillSignMessage()
        {
            ReqFillSignMessage msg = new ReqFillSignMessage();
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        public void F_ReqSignMessage()
        {
            ReqSignMessage msg = new ReqSignMessage();
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        public void F_ReqVipSignRewardMessage(byte signDayIndex)
        {
            ReqVipSignRewardMessage msg = new ReqVipSignRewardMessage();
            msg.signDayIndex = signDayIndex;
            SocketManager.GetInstance().F_SendMsg(msg);
        }
        #endregion

        #region 收到消息

        /// <summary>
        /// 服务端返回的签到信息
        /// </summary>
        private void F_ResSignInfoMessage(Message Info)
        { 
            // A null message leaves the sign model unchanged.
            if(Info!=null)
            {
                ResSignInfoMessage msg= (ResSignInfoMessage)Info;
                SignMgr.GetInstance().v_model.F_InitSign(msg.signInfo);
            }
        }
        #endregion
    }
}
