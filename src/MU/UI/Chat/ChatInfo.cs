/*
 * Holds one chat message's channel, sender, receiver, text, voice and attachment data as public
 * mutable fields. ChatMainItem reads the channel, GM level, VIP level, voice id, text and goods
 * list from it to build a display line.
 */
using MU.Data.Net;
using MU.Define;
using System.Collections.Generic;
namespace MU.UI.Chat
{
	public class ChatInfo
	{
		public int V_viptype;
		public EM_ChatType V_chattype;
		public long V_chater;
		public int V_chaterlevel;
		public int V_chaterkinglv;
		public long V_receiver;
		public int V_receiverlevel;
		public string V_chatername;
		public int V_chaterjob;
		public string V_receivername;
		public int V_receiverviptype;
		public string V_condition;
		public int V_ScreenType;
		public int V_webvip;
		public int V_receiverwebvip;
		public int V_senderviplevel;
		public byte V_isKingCity;
		public long V_teamId;
		public long V_guildId;
		public long V_VoiceMsgId;
		public int V_VoiceMsgTime;
		public bool V_VoicePlay;
		/// <summary>
		/// Starts as an empty list, so ChatMainItem can hand it to the click handler even when a
		/// message has no goods.
		/// </summary>
		public List<GoodsInfoRes> V_other = new List<GoodsInfoRes>();
		public List<string> V_value = new List<string>();
		public bool V_ShowMainUI = true;
		public byte V_Chatergmlevel;
		public long V_RedpacketId;
		public string V_ServerName;
		public string V_ReceiverServerName;
		public string V_TranslateText;
	}
}
