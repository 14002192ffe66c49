/*
 * Renders one chat line in the main chat panel from a ChatInfo. F_Init must run first: it tags the
 * item as a MainWord item and gives the label's RichTextOnClick, if there is one, a fresh
 * click-info object. F_InitItem then shows only the icon for the message's channel and places the
 * GM and VIP marks. It builds the label text with leading padding so that the name and message
 * start past those marks, then hands it to the base F_InitChat. F_EnableClick switches the text
 * collider on or off on its own.
 */
using MU.Common;
using MU.Data;
using MU.Data.Net;
using MU.Define;
using MU.Scence.Battle;
using MU.UI.RichText;
using UnityEngine;
namespace MU.UI.Chat
{
	public class ChatMainItem : ChatBaseItem
	{
		[SerializeField]
		private GameObject m_GMMark;
		[SerializeField]
		private UISprite m_VIPMark;
		[SerializeField]
		private float m_GMVipPos = 200f;
		[SerializeField]
		private float m_VipPos = 84f;
		[SerializeField]
		private GameObject m_Icon_Word;
		[SerializeField]
		private GameObject m_Icon_Role;
		[SerializeField]
		private GameObject m_Icon_Temp;
		[SerializeField]
		private GameObject m_Icon_Group;
		[SerializeField]
		private GameObject m_Icon_Horn;
		[SerializeField]
		private GameObject m_Icon_System;
		[SerializeField]
		private GameObject m_Icon_SystemTeam;
		[SerializeField]
		private GameObject m_Icon_Map;
		[SerializeField]
		private GameObject m_Icon_Alliance;
		[SerializeField]
		private GameObject m_Icon_GlobalWorld;
		[SerializeField]
		private GameObject m_Icon_Host;
		/// <summary>
		/// Stays NONE until F_InitItem copies the message's channel, and is read back through
		/// V_ChatType.
		/// </summary>
		protected EM_ChatType m_ChatType = EM_ChatType.NONE;
		[SerializeField]
		private BoxCollider m_TextCollder;
		private RichTextOnClick m_TextClick;
		public EM_ChatType V_ChatType
		{
			get
			{
				return this.m_ChatType;
			}
		}
		public override void F_Init()
		{
			base.F_Init();
			base.m_ItemType = EM_ChatItemType.MainWord;
			this.m_TextClick = base.m_label.GetComponent<RichTextOnClick>();
			if (this.m_TextClick != null)
			{
				// F_InitItem later writes the message's goods list into this object, so that write
				// needs F_Init to have run.
				this.m_TextClick.info = new RichTextClickInfo();
			}
		}
		public override void F_InitItem(object obj)
		{
			this.m_chatInfo = (ChatInfo)obj;
			// Every channel icon is hidden before the switch, so at most one is visible. A channel
			// with no case, such as NONE, leaves all of them hidden.
			this.m_Icon_Word.SetActive(false);
			this.m_Icon_Role.SetActive(false);
			this.m_Icon_Temp.SetActive(false);
			this.m_Icon_Group.SetActive(false);
			this.m_Icon_Horn.SetActive(false);
			this.m_Icon_System.SetActive(false);
			this.m_Icon_SystemTeam.SetActive(false);
			this.m_Icon_Map.SetActive(false);
			this.m_Icon_Alliance.SetActive(false);
			this.m_Icon_GlobalWorld.SetActive(false);
			this.m_Icon_Host.SetActive(false);
			this.m_ChatType = this.m_chatInfo.V_chattype;
			switch (this.m_ChatType)
			{
			case EM_ChatType.WORLD:
			{
				this.m_Icon_Word.SetActive(true);
				Transform transform = this.m_Icon_Word.transform.FindChild("TypeName");
				if (transform != null)
				{
					UILabel component = transform.GetComponent<UILabel>();
					// The title uses the fixed localized world text only when the label exists and
					// the cross-server invade state is on. In every other case, including a
					// missing UILabel, the chat model sets the title.
					if (component != null && CrossServerMgr.GetInstance().V_Model.V_InvadeState)
					{
						component.text = Localization.Get("design_WinChat_leftbotton_world");
					}
					else
					{
						ChatManager.GetInstance().V_ChatModel.F_SetWorldChatTitle(transform.gameObject, 0);
					}
				}
				break;
			}
			case EM_ChatType.ROLE:
				this.m_Icon_Role.SetActive(true);
				break;
			case EM_ChatType.TEAM:
				this.m_Icon_Temp.SetActive(true);
				break;
			case EM_ChatType.GROUP:
				this.m_Icon_Group.SetActive(true);
				break;
			case EM_ChatType.HORN:
				this.m_Icon_Horn.SetActive(true);
				break;
			case EM_ChatType.SYSTEM:
				this.m_Icon_System.SetActive(true);
				break;
			case EM_ChatType.SYSTEMTEAM:
				this.m_Icon_SystemTeam.SetActive(true);
				break;
			case EM_ChatType.MAP:
				this.m_Icon_Map.SetActive(true);
				break;
			case EM_ChatType.Alliance:
				this.m_Icon_Alliance.SetActive(true);
				break;
			case EM_ChatType.GLOBALWORLD:
				this.m_Icon_GlobalWorld.SetActive(true);
				break;
			case EM_ChatType.HOST:
				this.m_Icon_Host.SetActive(true);
				break;
			}
			ImageManager.F_SetChatGM(this.m_GMMark, this.m_chatInfo.V_Chatergmlevel);
			// padWidth is the width reserved before the name. It is 54, plus 114 for a GM level
			// above zero, plus 41 for a VIP level above zero. A GM with VIP gets 54+114+41=209,
			// which F_GetSpace turns into spaces.
			int padWidth = 54;
			// A GM sender moves the VIP mark out to m_GMVipPos (default 200) instead of m_VipPos
			// (default 84).
			if (this.m_chatInfo.V_Chatergmlevel > 0)
			{
				Vector3 localPosition = this.m_VIPMark.transform.localPosition;
				localPosition.x = this.m_GMVipPos;
				this.m_VIPMark.transform.localPosition = localPosition;
				padWidth += 114;
			}
			else
			{
				Vector3 localPosition = this.m_VIPMark.transform.localPosition;
				localPosition.x = this.m_VipPos;
				this.m_VIPMark.transform.localPosition = localPosition;
			}
			if (this.m_chatInfo.V_senderviplevel > 0)
			{
				this.m_VIPMark.gameObject.SetActive(true);
				// The sprite name is the VIP level plus one, padded to two digits: level 3 gives
				// v_04, level 8 gives v_09 and level 9 gives v_10.
				if (this.m_chatInfo.V_senderviplevel < 9)
				{
					this.m_VIPMark.spriteName = "v_0" + (this.m_chatInfo.V_senderviplevel + 1);
				}
				else
				{
					this.m_VIPMark.spriteName = "v_" + (this.m_chatInfo.V_senderviplevel + 1);
				}
				padWidth += 41;
			}
			else
			{
				this.m_VIPMark.gameObject.SetActive(false);
			}
			// A voice message with no text shows a localized placeholder, and its goods list is
			// not given to the click handler.
			if (this.m_chatInfo.V_VoiceMsgId > 0L)
			{
				string chatText = this.m_chatInfo.V_condition;
				string playerName = ChatManager.GetInstance().V_ChatModel.F_GetChatPlayerName(this.m_chatInfo);
				if (string.IsNullOrEmpty(chatText))
				{
					chatText = Localization.Get("chat_YuYinText");
				}
				// The label is the padding spaces, then the role string from Util.F_ParseRoleStr,
				// then the message text.
				string label = this.F_GetSpace(padWidth) + Util.F_ParseRoleStr(this.m_chatInfo.V_chater, playerName, this.m_chatInfo.V_chaterlevel, this.m_chatInfo.V_teamId, this.m_chatInfo.V_guildId, this.m_chatInfo.V_chaterjob) + chatText;
				this.F_InitChat(label, this.m_MinLabelLen, this.m_MaxLabelLen, true, true);
			}
			else
			{
				if (this.m_TextClick != null)
				{
					// Only text messages pass their goods to the click handler, and it gets the
					// same list instance, not a copy.
					this.m_TextClick.info.V_goods = this.m_chatInfo.V_other;
				}
				string chatText = this.m_chatInfo.V_condition;
				string playerName = ChatManager.GetInstance().V_ChatModel.F_GetChatPlayerName(this.m_chatInfo);
				string label = this.F_GetSpace(padWidth) + Util.F_ParseRoleStr(this.m_chatInfo.V_chater, playerName, this.m_chatInfo.V_chaterlevel, this.m_chatInfo.V_teamId, this.m_chatInfo.V_guildId, this.m_chatInfo.V_chaterjob) + chatText;
				this.F_InitChat(label, this.m_MinLabelLen, this.m_MaxLabelLen, true, true);
			}
		}
		/// <summary>
		/// Does nothing when no text collider is assigned in the inspector.
		/// </summary>
		public void F_EnableClick(bool bEnable)
		{
			if (this.m_TextCollder != null)
			{
				this.m_TextCollder.enabled = bEnable;
			}
		}
	}
}
