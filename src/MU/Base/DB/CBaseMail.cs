/*
 * Holds the summary fields of one mail, copied from a network MailSummaryInfo by F_UpdateAllAttrs.
 * The constructor calls that method, and it can be called again to refresh the same object.
 */
using System;

namespace MU.Base.DB
{
	/// <summary>
	/// 邮件基本信息
	/// </summary>
	public class CBaseMail
	{
		public Int64 V_Mailid;											//邮件ID
		public string V_SenderName;										//邮件发送者
		public string V_Title;											//邮件标题
		public bool V_Read;												//是否已读取
		public bool V_Accessory;										//是否带有附件
		public Int32 V_SendTime;										//邮件发送时间戳

		public CBaseMail(MU.Data.Net.MailSummaryInfo pInfo)
		{
			F_UpdateAllAttrs(pInfo);
		}
		
		public void F_UpdateAllAttrs(MU.Data.Net.MailSummaryInfo pInfo)
		{
			V_Mailid = pInfo.mailid;
			V_SenderName = pInfo.szSenderName;
			V_Title = pInfo.szTitle;
			V_Read = pInfo.btRead == 1 ? true : false;
			// As with the read flag, only a byte value of 1 marks the mail as having attachments.
			V_Accessory = pInfo.btAccessory == 1 ? true : false;
			V_SendTime = pInfo.nSendTime;
		}
	}
}
