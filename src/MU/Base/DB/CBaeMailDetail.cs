/*
 * Holds the full contents of one mail, copied from a network MailDetailInfo. The constructor calls
 * F_UpdateAllAttrs, which can be called again later to overwrite every field and rebuild the
 * attachment dictionary from the info's item list.
 */
using System;
using System.Collections.Generic;
using MU.Data.Net;

namespace MU.Base.DB
{
	/// <summary>
	/// 邮件详细信息
	/// </summary>
	public class CBaeMailDetail
	{
		public Int64 V_Mailid;											//邮件ID
		public string V_SenderName;										//邮件发送者
		public string V_Title;											//邮件标题
		public string V_Notice;											//邮件内容
		public bool V_Read;												//是否已读取
		public Dictionary<ItemInfo, Int64> V_ItemDict = new Dictionary<ItemInfo, Int64>();//邮件附件物品
		
		public CBaeMailDetail(MailDetailInfo pInfo)
		{
			F_UpdateAllAttrs(pInfo);
		}
		
		public void F_UpdateAllAttrs(MailDetailInfo pInfo)
		{
			V_Mailid = pInfo.mailid;
			V_SenderName = pInfo.szSenderName;
			V_Title = pInfo.szTitle;
			V_Notice = pInfo.szNotice;
			// Only a btRead value of 1 counts as read; any other value gives false.
			V_Read = pInfo.btRead == 1 ? true : false;
			// Clearing first lets a repeat update replace the old attachments. Add throws if
			// itemlist holds a key equal to one already added.
			V_ItemDict.Clear();
			for (int i = 0; i < pInfo.itemlist.Count; i++) {
				V_ItemDict.Add(pInfo.itemlist[i], pInfo.itemlist[i].num);
			}
		}
	}
}
