using MU.Common;
using UnityEngine;

namespace MU.UI
{
	/// <summary>
	/// One "way to get" row (server-opening rankings, runes, skill books): the entry is
	/// "text|jump" or just "text". The text is a localization key (shown as is when it has no
	/// entry); the go button, shown when there is a jump, opens that screen
	/// (Util.F_FastToOtherPanel: "win", "win_page" or "win_page_index").
	/// </summary>
	public class WayGetItemView : BaseMonoBehaviour
	{
		[SerializeField]
		private UILabel m_DescLabel;
		[SerializeField]
		private UIButton m_GoBtn;

		private string m_OpenUI = string.Empty;

		void Start()
		{
			if (m_GoBtn != null)
			{
				EventDelegate.Set(m_GoBtn.onClick, OnClickGo);
			}
		}

		public void F_Refresh(string txt)
		{
			if (string.IsNullOrEmpty(txt))
			{
				return;
			}
			string[] parts = txt.Split('|');
			m_OpenUI = parts.Length > 1 ? parts[1] : string.Empty;
			if (m_DescLabel != null)
			{
				m_DescLabel.text = Localization.Get(parts[0]);
			}
			if (m_GoBtn != null)
			{
				m_GoBtn.gameObject.SetActive(!string.IsNullOrEmpty(m_OpenUI));
			}
		}

		void OnClickGo()
		{
			Util.F_FastToOtherPanel(m_OpenUI);
		}

		void OnClick()
		{
			if (!string.IsNullOrEmpty(m_OpenUI) && m_GoBtn == null)
			{
				Util.F_FastToOtherPanel(m_OpenUI);
			}
		}
	}
}
