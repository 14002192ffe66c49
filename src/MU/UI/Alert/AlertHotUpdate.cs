using System;
using Core.Panel;
using MU.Define;
using UnityEngine;

namespace MU.UI
{
	/// <summary>
	/// The online hot-update alert: what the update brings and its size; the answer is {true} for
	/// "update now" and {false} for "later" (OnlineHotUpdateMgr reads args[0]).
	/// </summary>
	public class AlertHotUpdate : BaseAlert
	{
		[SerializeField]
		private UILabel m_ContentLabel;

		[SerializeField]
		private UILabel m_SizeLabel;

		[SerializeField]
		private UIButton m_OkBtn;

		[SerializeField]
		private UIButton m_CancelBtn;

		public override EM_AlertType F_GetAlertType()
		{
			return EM_AlertType.HotUpdate;
		}

		public override void F_OpenAlertPar(object[] pPar, Action<EM_AlertType, object[]> pCloseCallBackFun)
		{
			m_CloseCallBack = pCloseCallBackFun;
		}

		protected override void Start()
		{
			base.Start();
			if (m_OkBtn != null)
			{
				EventDelegate.Add(m_OkBtn.onClick, () => Answer(true));
			}
			if (m_CancelBtn != null)
			{
				EventDelegate.Add(m_CancelBtn.onClick, () => Answer(false));
			}
		}

		/// <summary>
		/// The update's description and its size text.
		/// </summary>
		public void SetUpdateContent(string pContent, string pSize)
		{
			if (m_ContentLabel != null)
			{
				m_ContentLabel.text = pContent;
			}
			if (m_SizeLabel != null)
			{
				m_SizeLabel.text = pSize;
			}
		}

		private void Answer(bool pOk)
		{
			m_RetStr = new object[] { pOk };
			UIManager.GetInstance().F_CloseAlert(this);
		}
	}
}
