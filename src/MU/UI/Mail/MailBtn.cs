/*
 * Shows or hides the m_mail object from the mail model's unread and attachment counts. It
 * refreshes on list, attachment and detail events, and Start also calls F_RecvMailAttachment on
 * the net logic. OnDestroy removes the same three bindings before the base teardown. A click opens
 * the mail window and, in the show callback, selects its tab 13.
 */
using UnityEngine;
using Core.MVC;
using MU.Define;
using static Core.MVC.Notifier;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using Core.Panel;
using MU.UI.Chat;
using MU.Base;

namespace MU.UI.Mail
{
	/// <summary>
	/// 邮件
	/// </summary>
	public class MailBtn : Core.MVC.View
	{
		
		[SerializeField]
		private GameObject m_mail;
		[SerializeField]
		private UILabel m_txt_mailCount;

		[HideInInspector]
		public bool showReadCount = false;

		#region LifeCircle
		void Start()
		{
			//using Model to init the view
			Init(MailMgr.GetInstance().V_Model);
			//binding the model event
			BindModel(EM_MailEventType.MailListInfo, OnRecvMailInfo);
			BindModel(EM_MailEventType.RecvAttachment, OnRecvMailInfo);
			BindModel(EM_MailEventType.MailDetail, OnRecvMailInfo);

			MailMgr.GetInstance ().V_NetLogic.F_RecvMailAttachment ();
		}
		
		protected override void OnDestroy()
		{
			UnBindModel(EM_MailEventType.MailListInfo, OnRecvMailInfo);
			UnBindModel(EM_MailEventType.RecvAttachment, OnRecvMailInfo);
			UnBindModel (EM_MailEventType.MailDetail, OnRecvMailInfo);
			base.OnDestroy();
		}
		#endregion
		#region GetterSetter
		public MailModel V_Model
		{
			get{
				// Null if the bound model is not a MailModel.
				return _bindModel as MailModel;
			}
		}
		#endregion

		#region Event
		/// <summary>
		/// 收到邮件回复
		/// </summary>
		private void OnRecvMailInfo(params object[] pArgs)
		{
			int attachCount = V_Model.V_MailAttachCount;
			int unRead = V_Model.V_MailUnReadCount;

			bool isShow = false;

			// Either count being non-zero is enough to show the object; both at zero hide it.
			if ( unRead != 0 || attachCount != 0) {
				isShow = true;
			}

			m_mail.gameObject.SetActive(isShow);
		}
		
		private void OnClick()
		{
			// The callback receives the opened panel; the cast and null check skip the tab call if
			// it is not a WinMailView.
			UIManager.GetInstance().F_ShowWin(EM_WinType.WinMail, true, delegate( BaseWindow panel ) {
				WinMailView win = panel as WinMailView;
				
				if (null != win) {
					win.F_ShowIndexTab(13);
				}
			});
		}

		#endregion
	}
}
