/*
 * Drives the Qixi activity's tree-shaking and donation features. F_InitEvent binds seven reply
 * types, the Req methods send their requests, and each reply is handed to QixiActivityMgr's model.
 * Requests and reply handlers come in pairs by name; for example, ReqQixiDonatePanelMessage
 * matches F_ResQixiDonatePanelMessage, which stores the panel data. The class holds no fields, so
 * shake counts, liveness and records live only in the model reached through m_mgr.
 */
using MU.Data.Net;
using Core.Net.Sockets;

namespace Scence.Battle.Logic
{
    public class QixiActivityNetLogic
    {
        public QixiActivityNetLogic( )
        {
        }



        public void F_InitEvent()
        {
            // Nothing reaches the handlers below until this runs, because the constructor
            // registers nothing.
            MessagePool.GetInstance().F_Register(141200, typeof(ResQixiShakingPanelMessage), F_ResQixiShakingPanelMessage);
            MessagePool.GetInstance().F_Register(141201, typeof(ResQixiShakeTreeMessage), F_ResQixiShakeTreeMessage);

            MessagePool.GetInstance().F_Register(141202, typeof(ResQixiBuyShakingMessage), F_ResQixiBuyShakingMessage);
            MessagePool.GetInstance().F_Register(141205, typeof(ResQixiShakeNoticeMessage), F_ResQixiShakeNoticeMessage);

            MessagePool.GetInstance().F_Register(141206, typeof(ResQixiReceiveLivenessMessage), F_ResQixiReceiveLivenessMessage);

            MessagePool.GetInstance().F_Register(141203, typeof(ResQixiDonatePanelMessage), F_ResQixiDonatePanelMessage);
            MessagePool.GetInstance().F_Register(141204, typeof(ResQixiDonateMessage), F_ResQixiDonateMessage);
        }

        private QixiActivityMgr m_mgr
        {
            // F_GetInstance is called on every access, so each handler uses the manager current at
            // that moment.
            get { return QixiActivityMgr.F_GetInstance();  }
        }

        //摇树公告
        private void F_ResQixiShakeNoticeMessage(Message info)
        {          
           ResQixiShakeNoticeMessage _info = info as ResQixiShakeNoticeMessage;
           // Only the notices list is forwarded, not the whole message.
           m_mgr.V_Model.F_UpdateShakeTreeRecord(_info.notices);
        }

        //摇树面板信息
        private void F_ResQixiShakingPanelMessage(Message info)
        {
            ResQixiShakingPanelMessage _info = info as ResQixiShakingPanelMessage;
            // The whole reply is passed on, so the model reads whichever panel fields it needs.
            m_mgr.V_Model.F_UpdateShakeTreePanelInfo(_info);
        }

        //奖励物品
        private void F_ResQixiShakeTreeMessage(Message info)
        {
           ResQixiShakeTreeMessage _info = info as ResQixiShakeTreeMessage;
           m_mgr.V_Model.F_BackShakeTree(_info);
        }


        //购买次数
        private void F_ResQixiBuyShakingMessage(Message info)
        {
            ResQixiBuyShakingMessage _info = info as ResQixiBuyShakingMessage;
            // The max is raised by exactly one per buy reply, and then the server's leftTimes
            // replaces the local count. Example: with a max of 5 and leftTimes 2 in the reply, the
            // model ends at max 6 and left 2.
            m_mgr.V_Model.V_ShakeMaxTimes++;
            m_mgr.V_Model.F_UpdateShakeTreeLeftTimes(_info.leftTimes);
        }
        //========================================================
        //摇树面板信息
        public void F_ReqQixiShakingPanelMessage()
        {
         ReqQixiShakingPanelMessage _reqMsg = new ReqQixiShakingPanelMessage();
         SocketManager.GetInstance().F_SendMsg(_reqMsg);
        }

        //摇树
        public void F_ReqQixiShakeTreeMessage()
        {
            ReqQixiShakeTreeMessage _reqMsg = new ReqQixiShakeTreeMessage();
        SocketManager.GetInstance().F_SendMsg(_reqMsg);

        }

        //请求购买摇树次数
        public void F_ReqQixiBuyShakingMessage()
        {
        ReqQixiBuyShakingMessage _reqMsg = new ReqQixiBuyShakingMessage();
        SocketManager.GetInstance().F_SendMsg(_reqMsg);

        }

        //请求摇树公告
        public void F_ReqQixiShakeNoticeMessage()
        {
           ReqQixiShakeNoticeMessage _reqMsg = new ReqQixiShakeNoticeMessage();
          SocketManager.GetInstance().F_SendMsg(_reqMsg);
            
        }

        //请求捐赠
        public void F_ReqQixiDonateMessage(int moneyType = 0)
        {
        ReqQixiDonateMessage _reqMsg = new ReqQixiDonateMessage();
        // moneyType defaults to 0, so a call with no argument sends money 0. Any other value is
        // copied in as given.
        _reqMsg.money = moneyType;
        SocketManager.GetInstance().F_SendMsg(_reqMsg);
            
        }


        private void F_ResQixiDonateMessage (Message msg)
        {
        ResQixiDonateMessage _info = msg as ResQixiDonateMessage;
        // Only currLiveness is forwarded, and the model's donation liveness is updated from it.
        m_mgr.V_Model.F_UpdateQixiDonateLiveness(_info.currLiveness);
            
        }

    //请求领取活跃奖励
     public void F_ReqQixiReceiveLivenessMessage(int id)
     {
        ReqQixiReceiveLivenessMessage _reqMsg = new ReqQixiReceiveLivenessMessage();
        // id picks the liveness reward to claim. The reply arrives in
        // F_ResQixiReceiveLivenessMessage, which forwards the full message.
        _reqMsg.id = id;
        SocketManager.GetInstance().F_SendMsg(_reqMsg);
    }

        //返回领取活跃奖励

    private void F_ResQixiReceiveLivenessMessage (Message msg)
    {

        ResQixiReceiveLivenessMessage _info = msg as ResQixiReceiveLivenessMessage;
        m_mgr.V_Model.F_BackQixiDonateReward(_info);
    }


    //请求捐赠界面协议
    public void F_ReqQixiDonatePanelMessage()
    {
        ReqQixiDonatePanelMessage _reqMsg = new ReqQixiDonatePanelMessage();
        SocketManager.GetInstance().F_SendMsg(_reqMsg);
            
     }

    private void F_ResQixiDonatePanelMessage(Message msg)
    {
      ResQixiDonatePanelMessage _info = msg as ResQixiDonatePanelMessage;
      // The full panel reply is stored as server data on the model.
      m_mgr.V_Model.F_SetQixiDonatePanelServerData(_info);
    }

    }
}
