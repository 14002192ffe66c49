/*
 * Keeps the client's mail model in step with the server. Building an instance registers four
 * response handlers, and each handler casts its message, turns it into model data and passes it to
 * MailMgr's model. The public methods build request messages and hand them to SocketManager.
 */
using System.Collections.Generic;
using Core.Net.Sockets;
using Core.Panel;
using MU.Base.DB;
using MU.Scence.Battle.Logic;

namespace MU.Scence.Battle.Logic
{
    public class MailNetLogic
    {
        public MailNetLogic()
        {
            // Handlers are registered in the constructor, so no separate init call is needed
            // before responses can be handled.
            InitEvent();
        }

        private void InitEvent()
        {
            // Each call ties a numeric message id and its message type to the handler that
            // receives it.
            MessagePool.GetInstance().F_Register(124103, typeof(MU.Data.Net.ResMailGetItemToClientMessage), ResAttachMentInfo);

            MessagePool.GetInstance().F_Register(124110, typeof(MU.Data.Net.ResMailGetNewMailToClientMessage), ResNewMailInfo);

            MessagePool.GetInstance().F_Register(124102, typeof(MU.Data.Net.ResMailQueryDetailToClientMessage), ResReadMailResult);

            MessagePool.GetInstance().F_Register(124101, typeof(MU.Data.Net.ResMailQueryListToClientMessage), ResMailList);
        }
        #region 接收消息

        private void ResAttachMentInfo(Message pInfo)
        {
            var res = pInfo as MU.Data.Net.ResMailGetItemToClientMessage;
            // Only the mail id is taken from the detail; the model receives just that id.
            var id = res.mailDetail.mailid;
	        MailMgr.GetInstance().V_Model.F_RecvMailAttachment(id);
        }

        private void ResNewMailInfo(Message pInfo)
        {
            var res = pInfo as MU.Data.Net.ResMailGetNewMailToClientMessage;
            var count = res.nCount;
	        MailMgr.GetInstance().V_Model.F_RecvNewMail(count);
        }

        private void ResReadMailResult(Message pInfo)
        {
            var res = pInfo as MU.Data.Net.ResMailQueryDetailToClientMessage;
            // The raw detail is wrapped in a CBaeMailDetail before it reaches the model.
            var pMail = new CBaeMailDetail(res.mailDetail);
	        MailMgr.GetInstance().V_Model.F_ReadMailDetail(pMail);
        }


        private void ResMailList(Message pInfo)
        {
            var res = pInfo as MU.Data.Net.ResMailQueryListToClientMessage;

            // Summaries are converted into a fresh list in server order, and the model receives
            // the whole list in one call; an empty summary list passes an empty list.
            var pMailList = new List<CBaseMail>();
	        for(int i=0; i<res.mailSummaryList.Count;i++)
	        {
				var info = new CBaseMail(res.mailSummaryList[i]);
				pMailList.Add(info);
            }
	        MailMgr.GetInstance().V_Model.F_UpdateAllAttrs(pMailList);
        }

	    #endregion


	    #region 请求消息
	    public void F_ReqDelMail(List<long> pDelList)
	    {
           
            var req = new MU.Data.Net.ReqMailDeleteMailToServerMessage();
            // The caller's list is sent as given, with no checks or deduplication here.
            req.deleteMailIdList = pDelList;
            SocketManager.GetInstance().F_SendMsg(req);
        }

	    public  void F_ReqGetAttachment(long pMailId)
	    {
            var req = new MU.Data.Net.ReqMailGetItemToServerMessage();
	        req.mailid = pMailId;
            // itemid is fixed at -1 here and in the batch request below; only the mail ids vary.
            req.itemid = -1;
            SocketManager.GetInstance().F_SendMsg(req);
        }

	    public void F_ReqGetAllAttachment(List<long> pMailList)
	    {
            var req = new MU.Data.Net.ReqMailListGetItemToServerMessage();
	        req.mailidlist = pMailList;
            req.itemid = -1;
            SocketManager.GetInstance().F_SendMsg(req);
        }

	    public void F_ReqReadMail(long pId)
	    {
	        var req = new MU.Data.Net.ReqMailQueryDetailToServerMessage();
	        req.mailid = pId;
	        SocketManager.GetInstance().F_SendMsg(req);
	    }

	    public void F_RecvMailAttachment()
	    {
	        // Sends a mail list query with no fields set.
	        var req = new MU.Data.Net.ReqMailQueryListToServerMessage();
	        SocketManager.GetInstance().F_SendMsg(req);
	    }
	    #endregion
    }
}
