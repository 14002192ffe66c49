/*
 * A rule-description popup whose title and body text are set by the caller after it opens. The
 * close button and the OK button both close it.
 */
using Core.Panel;
using MU.Define;
using UnityEngine;

namespace MU.UI.activity
{
	public class WinAlertRuleDesc : BaseWindow
	{
		[SerializeField]
		private UIButton m_CloseButton;

		[SerializeField]
		private UIButton m_OkButton;

		[SerializeField]
		private UILabel m_WinTitle;

		[SerializeField]
		private UILabel m_ContentLabel;

		protected override void Start()
		{
			base.Start();
			EventDelegate.Add(this.m_CloseButton.onClick, new EventDelegate.Callback(this.OnClickCloseBtn));
			EventDelegate.Add(this.m_OkButton.onClick, new EventDelegate.Callback(this.OnClickCloseBtn));
		}

		public void F_SetWinTitle(string value)
		{
			this.m_WinTitle.text = value;
		}

		public void F_SetContent(string value)
		{
			this.m_ContentLabel.text = value;
			// Resizes the label's collider after the text changes so it fits the new content size.
			this.m_ContentLabel.ResizeCollider();
		}

		/// <summary>
		/// Left empty because the popup has no tabs.
		/// </summary>
		public override void F_ShowIndexTab(int pTabIndex)
		{
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
		}

		public override bool F_CheckCanOpen()
		{
			// Plays the second-level window effect and allows every open request.
			this.ShowSecondLevelWindowEffect();
			return true;
		}

		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinAlertRuleDesc;
		}
	}
}
