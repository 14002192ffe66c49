using System.Collections.Generic;
using Core.Panel;
using MU.Base.DB;
using MU.Data.Net;
using MU.Define;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI.Mail
{
	/// <summary>
	/// 邮件 page of the mail window (WinMailView tab 13, the one MailBtn opens): the mail list of
	/// MailModel, one line a mail (title, sender, unread and attachment marks). A click on a line
	/// reads that mail (ReqMailQueryDetail); the read mail's text and attachment items show below,
	/// with the take button (its attachment, ReqMailGetItem) and the delete button (ReqMailDeleteMail). The
	/// server's answers come back through MailNetLogic into MailModel, whose events refresh it.
	/// </summary>
	public class PanelMail : BaseTabPanel
	{
		[SerializeField]
		private UIGrid m_Grid;
		[SerializeField]
		private UILabel m_MailTemplate;
		[SerializeField]
		private UILabel m_TxtTitle;
		[SerializeField]
		private UILabel m_TxtNotice;
		[SerializeField]
		private UIButton m_BtnTake;
		[SerializeField]
		private UIButton m_BtnDelete;
		[SerializeField]
		private ItemIconBase m_ItemTemplate;

		private List<GameObject> m_MailObjs = new List<GameObject>();
		private List<GameObject> m_ItemObjs = new List<GameObject>();
		private long m_SelMailId;

		private MailModel V_Model
		{
			get { return MailMgr.GetInstance().V_Model; }
		}

		void Start()
		{
			Init(V_Model);
			BindModel(EM_MailEventType.MailListInfo, OnMailChange);
			BindModel(EM_MailEventType.RecvAttachment, OnMailChange);
			BindModel(EM_MailEventType.MailDetail, OnMailChange);
			if (m_BtnTake != null)
			{
				EventDelegate.Add(m_BtnTake.onClick, F_OnClickTake);
			}
			if (m_BtnDelete != null)
			{
				EventDelegate.Add(m_BtnDelete.onClick, F_OnClickDelete);
			}
			if (m_MailTemplate != null)
			{
				m_MailTemplate.gameObject.SetActive(false);
			}
			if (m_ItemTemplate != null)
			{
				m_ItemTemplate.gameObject.SetActive(false);
			}
			F_Refresh();
			MailMgr.GetInstance().V_NetLogic.F_RecvMailAttachment();
		}

		private void OnMailChange(params object[] args)
		{
			F_Refresh();
		}

		/// <summary>
		/// The selected mail's id; 0 when none is selected or it has left the list.
		/// </summary>
		public long V_SelMailId
		{
			get { return m_SelMailId; }
		}

		/// <summary>
		/// Selects a mail and asks the server for its text.
		/// </summary>
		public void F_SelectMail(long pMailId)
		{
			m_SelMailId = pMailId;
			MailMgr.GetInstance().V_NetLogic.F_ReqReadMail(pMailId);
		}

		public void F_OnClickTake()
		{
			CBaseMail mail;
			if (V_Model.V_MailDict.TryGetValue(m_SelMailId, out mail) && mail.V_Accessory)
			{
				MailMgr.GetInstance().V_NetLogic.F_ReqGetAttachment(m_SelMailId);
			}
		}

		public void F_OnClickDelete()
		{
			if (V_Model.V_MailDict.ContainsKey(m_SelMailId))
			{
				MailMgr.GetInstance().V_NetLogic.F_ReqDelMail(new List<long> { m_SelMailId });
			}
		}

		public void F_Refresh()
		{
			if (!V_Model.V_MailDict.ContainsKey(m_SelMailId))
			{
				m_SelMailId = 0;
			}
			for (int i = 0; i < m_MailObjs.Count; i++)
			{
				Destroy(m_MailObjs[i]);
			}
			m_MailObjs.Clear();
			if (m_MailTemplate != null)
			{
				GameObject parent = m_Grid != null ? m_Grid.gameObject : m_MailTemplate.transform.parent.gameObject;
				List<CBaseMail> mails = V_Model.V_MailList;
				for (int i = 0; i < mails.Count; i++)
				{
					CBaseMail mail = mails[i];
					GameObject go = NGUITools.AddChild(parent, m_MailTemplate.gameObject);
					go.name = "mail" + i;
					go.SetActive(true);
					go.GetComponent<UILabel>().text = mail.V_Title + "  " + mail.V_SenderName
						+ (mail.V_Read ? string.Empty : "  [" + Localization.Get("design_mail_unread") + "]")
						+ (mail.V_Accessory ? "  [" + Localization.Get("design_mail_attachment") + "]" : string.Empty);
					long id = mail.V_Mailid;
					UIEventListener.Get(go).onClick = delegate (GameObject g)
					{
						F_SelectMail(id);
					};
					m_MailObjs.Add(go);
				}
				if (m_Grid != null)
				{
					m_Grid.Reposition();
				}
			}
			CBaeMailDetail detail = V_Model.V_BaseMailDetail;
			bool shown = detail != null && m_SelMailId != 0 && detail.V_Mailid == m_SelMailId;
			if (m_TxtTitle != null)
			{
				m_TxtTitle.text = shown ? detail.V_Title : string.Empty;
			}
			if (m_TxtNotice != null)
			{
				m_TxtNotice.text = shown ? detail.V_Notice : string.Empty;
			}
			for (int i = 0; i < m_ItemObjs.Count; i++)
			{
				Destroy(m_ItemObjs[i]);
			}
			m_ItemObjs.Clear();
			if (shown && m_ItemTemplate != null)
			{
				foreach (ItemInfo item in detail.V_ItemDict.Keys)
				{
					GameObject go = NGUITools.AddChild(m_ItemTemplate.transform.parent.gameObject, m_ItemTemplate.gameObject);
					go.name = "item" + m_ItemObjs.Count;
					go.SetActive(true);
					go.GetComponent<ItemIconBase>().F_Refresh(item);
					m_ItemObjs.Add(go);
				}
			}
			CBaseMail sel;
			bool hasSel = V_Model.V_MailDict.TryGetValue(m_SelMailId, out sel);
			if (m_BtnTake != null)
			{
				m_BtnTake.gameObject.SetActive(hasSel && sel.V_Accessory);
			}
			if (m_BtnDelete != null)
			{
				m_BtnDelete.gameObject.SetActive(hasSel);
			}
		}
	}
}
