/*
 * Shows the mail tip while there is unread mail or mail with attachments. On Start it binds one
 * handler to the list, attachment and detail events of the mail model, then asks the net logic to
 * receive mail attachments. Each of those events recomputes the tip from the two counts, so the
 * tip turns off once both counts reach 0.
 */
using UnityEngine;
using MU.Scence.Battle;
using MU.Define;
using Core.MVC;
using MU.Data.Net;
using static Core.MVC.Notifier;
namespace MU.UI
{
    public class CheckMailView : View
    {
        public CheckMailView()
            : base()
        {

        }

        void Start()
        {
            Init(MailMgr.GetInstance().V_Model);

            BindModel(EM_MailEventType.MailListInfo, OnMailInfoChange);
            BindModel(EM_MailEventType.RecvAttachment, OnMailInfoChange);
            BindModel(EM_MailEventType.MailDetail, OnMailInfoChange);

            MailMgr.GetInstance().V_NetLogic.F_RecvMailAttachment();
        }

        private void OnMailInfoChange(params object[] args)
        {
            bool hasNewMail = (MailMgr.GetInstance().V_Model.V_MailUnReadCount > 0 || MailMgr.GetInstance().V_Model.V_MailAttachCount > 0);

            FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.Mail, hasNewMail);
        }
    }
}
