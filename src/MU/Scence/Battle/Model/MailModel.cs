/*
 * Keeps the mailbox state: the mail list, a dictionary of the same mails keyed by mail ID, counts
 * of unread mails and of mails with unclaimed attachments, and the last opened detail.
 * F_UpdateAllAttrs rebuilds all of this from a full list. Reading and claiming then change flags
 * on the dictionary entries and lower the counters, so they only take effect for mails loaded by
 * an earlier full update. Each change ends with Refresh and an EM_MailEventType code.
 */
using System.Collections.Generic;
using Core.MVC;
using MU.Base.DB;
using MU.Define;

namespace MU.Scence.Battle.Model
{
    public class MailModel : Core.MVC.Model
    {
        /// <summary>
        /// 未领取邮件个数
        /// </summary>
        public int V_MailAttachCount;

        /// <summary>
        /// 未读邮件个数
        /// </summary>
        public int V_MailUnReadCount;

        /// <summary>
        /// 邮件详情
        /// </summary>
        public CBaeMailDetail V_BaseMailDetail;

        /// <summary>
        /// 邮件ID键映射表
        /// </summary>
        public Dictionary<long, CBaseMail> V_MailDict = new Dictionary<long, CBaseMail>();

        /// <summary>
        /// 邮件列表
        /// </summary>
        public List<CBaseMail> V_MailList = new List<CBaseMail>();

        /// <summary>
        /// Clears only the dictionary, leaving the list, counters and detail as they were.
        /// </summary>
        public void F_Release()
        {
            V_MailDict.Clear();
        }

        /// <summary>
        /// 更新全量数据属性
        /// </summary>
        /// <param name="pList"></param>
        public void F_UpdateAllAttrs(List<CBaseMail> pList)
        {
            // Both counters are recomputed from scratch. For example, three mails with one
            // attachment and two unread give 1 and 2.
            V_MailAttachCount = 0;
            for (int i = 0; i < pList.Count; i++)
            {
                if (pList[i].V_Accessory)
                {
                    V_MailAttachCount++;
                }
            }
            V_MailUnReadCount = 0;
            for (int i = 0; i < pList.Count; i++)
            {
                if (!pList[i].V_Read)
                {
                    V_MailUnReadCount++;
                }
            }

            V_MailDict.Clear();
            V_MailList.Clear();
            for (int i = 0; i < pList.Count; i++)
            {
                // The list and the dictionary hold the same objects, so a flag set through the
                // dictionary also shows in the list.
                V_MailList.Add(pList[i]);
                // Dictionary.Add throws on a repeated mail ID, leaving the list only partly
                // filled.
                V_MailDict.Add(pList[i].V_Mailid, pList[i]);
            }
            Refresh(EM_MailEventType.MailListInfo);
        }

        /// <summary>
        /// 读取邮件详情
        /// </summary>
        public void F_ReadMailDetail(CBaeMailDetail pInfo)
        {
            // The counter drops only on the first read of a known mail. A mail whose ID is not in
            // the dictionary is still stored as the current detail.
            if (V_MailDict.ContainsKey(pInfo.V_Mailid) && !V_MailDict[pInfo.V_Mailid].V_Read)
            {
                V_MailDict[pInfo.V_Mailid].V_Read = true;
                V_MailUnReadCount--;
            }
            V_BaseMailDetail = pInfo;
            Refresh(EM_MailEventType.MailDetail);
        }

        /// <summary>
        /// 领取邮件附件
        /// </summary>
        public void F_RecvMailAttachment(long pMailId)
        {
            if (!V_MailDict.ContainsKey(pMailId)) return;
            if (V_MailDict[pMailId].V_Accessory)
            {
                V_MailDict[pMailId].V_Accessory = false;
                // This guard keeps the counter from going below zero; a count of 0 stays 0.
                if (V_MailAttachCount >= 1)
                {
                    V_MailAttachCount -= 1;
                }
            }

            // Claiming an attachment also marks the mail as read.
            if (!V_MailDict[pMailId].V_Read)
            {
                V_MailDict[pMailId].V_Read = true;
                if (V_MailUnReadCount >= 1)
                {
                    V_MailUnReadCount -= 1;
                }
            }
            Refresh(EM_MailEventType.RecvAttachment, pMailId);
        }

        /// <summary>
        /// 接受到新的邮件
        /// </summary>
        /// <param name="pCount"></param>
        public void F_RecvNewMail(int pCount)
        {
            // Leaves the counters and the list unchanged and only calls F_RecvMailAttachment on
            // the MailMgr singleton's V_NetLogic.
            MailMgr.GetInstance().V_NetLogic.F_RecvMailAttachment();
        }
    }
}
