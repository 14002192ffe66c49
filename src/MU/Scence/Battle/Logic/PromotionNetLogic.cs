/*
 * Sends promotion requests to the server and applies the server's soul-grid reply to the promotion
 * model. The constructor registers nothing, so F_InitEvent must run before replies can reach
 * F_ResOpenSoulGridsMessage. Each request method only builds one message and hands it to
 * SocketManager.
 */
using MU.Data.Net;
using Core.Net.Sockets;

namespace MU.Scence.Battle.Logic
{
    public class PromotionNetLogic
    {
        public PromotionNetLogic()
        { }

        public void F_InitEvent()
        {
            MessagePool.GetInstance().F_Register(103219, typeof(ResOpenSoulGridsMessage), F_ResOpenSoulGridsMessage);
        }

        private void F_ResOpenSoulGridsMessage(Message pInfo)
        {
            ResOpenSoulGridsMessage msg = pInfo as ResOpenSoulGridsMessage;
            // The ids list from the reply is handed whole to the model.
            PromotionMgr.GetInstance().V_model.F_RefreshSoulGrid(msg.ids);
        }

        public void F_ReqOpenSoulGridMessage(int gridId)
        {
            ReqOpenSoulGridMessage msg = new ReqOpenSoulGridMessage();
            msg.soulGridId = gridId;
            SocketManager.GetInstance().F_SendMsg(msg);
        }

        public void F_OnekeyChangeJob()
        {
            ReqChangeJobMessage msg = new ReqChangeJobMessage();
            SocketManager.GetInstance().F_SendMsg(msg);
        }
    }
}
