/*
 * Turns chat packets from the server into records on the shared chat model, and builds and sends
 * chat requests. F_InitEvent binds four reply codes in MessagePool to the private handlers. Text
 * and voice lines each become a ChatInfo passed to ChatModel.SetChatInfo, while voice data and
 * recognised text update the model's entry for a voice id (vid). Requests go out through
 * SocketManager, and only a text request also records what was sent in the model's input cache.
 */
using System.Collections.Generic;
using Core.Net.Sockets;
using MU.Data.Net;
using MU.Define;
using MU.Scence.Battle.Model;
using MU.UI.Chat;

namespace MU.Scence.Battle.Logic
{
    /// <summary>
    /// 聊天网络命令: text lines (ChatRequest 111201 / ChatResponse 111101), voice lines
    /// (ReqVChat 111205 / ResVChat 111105), voice data (ReqVChatPlay 111206 / ResVChatPlay 111106)
    /// and the text recognised for a voice line (ReqAttachVText 111207 / ResAttachVText 111107).
    /// ChatManager registers the handlers once, when it is created.
    /// </summary>
    public class ChatNetLogic
    {
        public void F_InitEvent()
        {
            // Each reply code is paired with the message type the pool builds for it, so the casts
            // in the handlers below match what arrives.
            MessagePool.GetInstance().F_Register(111101, typeof(ChatResponseMessage), ResChat);
            MessagePool.GetInstance().F_Register(111105, typeof(ResVChatMessage), ResVChat);
            MessagePool.GetInstance().F_Register(111106, typeof(ResVChatPlayMessage), ResVChatPlay);
            MessagePool.GetInstance().F_Register(111107, typeof(ResAttachVTextMessage), ResAttachVText);
        }

        /// <summary>
        /// Looked up through ChatManager on every use rather than stored here, so the handlers
        /// always write to ChatManager's current model.
        /// </summary>
        private ChatModel V_Model { get { return ChatManager.GetInstance().V_ChatModel; } }

        #region 接收协议
        private void ResChat(Message pInfo)
        {
            ChatResponseMessage msg = pInfo as ChatResponseMessage;
            ChatInfo info = new ChatInfo();
            info.V_viptype = msg.chaterviptype;
            info.V_chattype = (EM_ChatType)msg.chattype;
            info.V_chater = msg.chater;
            info.V_chaterlevel = msg.chaterlevel;
            info.V_chaterjob = msg.chaterjob;
            info.V_receiver = msg.receiver;
            info.V_receiverlevel = msg.receiverlevel;
            info.V_chatername = msg.chatername;
            info.V_receivername = msg.receivername;
            info.V_receiverviptype = msg.receiverviptype;
            info.V_condition = msg.condition;
            // other is copied only when the message carries it; otherwise V_other keeps whatever
            // value a new ChatInfo starts with.
            if (msg.other != null)
            {
                info.V_other = msg.other;
            }
            info.V_Chatergmlevel = msg.chatergmlevel;
            info.V_senderviplevel = msg.chaterviplevel;
            info.V_teamId = msg.teamId;
            info.V_guildId = msg.guildId;
            info.V_RedpacketId = msg.redpacketId;
            info.V_ServerName = msg.serverName;
            info.V_ReceiverServerName = msg.receiverServerName;
            V_Model.SetChatInfo(info);
        }

        private void ResVChat(Message pInfo)
        {
            ResVChatMessage msg = pInfo as ResVChatMessage;
            ChatInfo info = new ChatInfo();
            info.V_viptype = msg.chaterviptype;
            info.V_chattype = (EM_ChatType)msg.chattype;
            info.V_chater = msg.chater;
            info.V_chaterlevel = msg.chaterlevel;
            info.V_chaterjob = msg.chaterjob;
            info.V_receiver = msg.receiver;
            info.V_receiverlevel = msg.receiverlevel;
            info.V_chatername = msg.chatername;
            info.V_receivername = msg.receivername;
            info.V_receiverviptype = msg.receiverviptype;
            // A voice line has no typed text, so condition is set empty; text recognised for the
            // voice arrives separately through ResAttachVText.
            info.V_condition = string.Empty;
            info.V_VoiceMsgId = msg.vid;
            info.V_VoiceMsgTime = msg.duration;
            info.V_Chatergmlevel = msg.chatergmlevel;
            info.V_senderviplevel = msg.chaterviplevel;
            info.V_teamId = msg.teamId;
            info.V_guildId = msg.guildId;
            info.V_ServerName = msg.serverName;
            info.V_ReceiverServerName = msg.receiverServerName;
            // F_GetVoiceData is called with this line's info before the line is stored, which ties
            // the vid to this ChatInfo; ResVChatPlay later looks up the same vid with null info.
            V_Model.F_GetVoiceData(msg.vid, info);
            V_Model.SetChatInfo(info);
        }

        /// <summary>
        /// The voice data asked for by F_ReqVChatPlayMsg: kept on its line and played.
        /// </summary>
        private void ResVChatPlay(Message pInfo)
        {
            ResVChatPlayMessage msg = pInfo as ResVChatPlayMessage;
            ChatVoiceData data = V_Model.F_GetVoiceData(msg.vid, null);
            // A missing payload becomes an empty list, so F_SetVoiceInfo receives a length of 0
            // instead of a null list.
            List<byte> bytes = msg.data ?? new List<byte>();
            data.F_SetVoiceInfo(msg.voicetype, bytes, bytes.Count);
            data.F_PlayVoice();
            V_Model.F_OnVoicePlay(data);
        }

        private void ResAttachVText(Message pInfo)
        {
            ResAttachVTextMessage msg = pInfo as ResAttachVTextMessage;
            V_Model.F_SetVoiceText(msg.vid, msg.text);
        }
        #endregion

        #region 请求协议
        /// <summary>
        /// Sends a text line. An empty (or blank) line is not sent, and a line longer than
        /// ChatConstant.MAX_CHAR_LENGTH is cut to it. Returns whether a line went out.
        /// </summary>
        public bool F_ReqChat(EM_ChatType type, long targetPlayerId, string text, List<GoodsInfoReq> goods = null)
        {
            // Trim makes a line of only spaces count as empty, but the length cut below works on
            // the untrimmed text. For example, with a limit of 100, a 130-character line sends its
            // first 100 characters.
            if (text == null || text.Trim().Length == 0)
            {
                return false;
            }
            if (text.Length > ChatConstant.MAX_CHAR_LENGTH)
            {
                text = text.Substring(0, ChatConstant.MAX_CHAR_LENGTH);
            }
            ChatRequestMessage req = new ChatRequestMessage();
            req.chattype = (int)type;
            req.targetPlayerId = targetPlayerId;
            req.condition = text;
            // An absent goods list is sent as an empty list.
            req.other = goods ?? new List<GoodsInfoReq>();
            SocketManager.GetInstance().F_SendMsg(req);

            // The cache is filled only after the send, and it holds the possibly cut text as both
            // content and shown text.
            ChatCache cache = new ChatCache();
            cache.v_ChatType = type;
            cache.v_Content = text;
            cache.v_ShowText = text;
            V_Model.F_AddInputCache(cache);
            return true;
        }

        /// <summary>
        /// Sends a recorded voice line; an empty recording is not sent.
        /// </summary>
        public bool F_ReqVChat(EM_ChatType type, long targetPlayerId, int duration, byte[] data, int attachTextId)
        {
            // Null and zero-length recordings are refused before any message is built; duration
            // and attachTextId are sent as given, without checks.
            if (data == null || data.Length == 0)
            {
                return false;
            }
            ReqVChatMessage req = new ReqVChatMessage();
            req.chattype = (int)type;
            req.targetPlayerId = targetPlayerId;
            req.duration = duration;
            // The array is copied into a new List<byte>, the form the message's data field takes.
            req.data = new List<byte>(data);
            req.attachTextId = attachTextId;
            SocketManager.GetInstance().F_SendMsg(req);
            return true;
        }

        public void F_ReqVChatPlayMsg(long vid)
        {
            // The server answers with 111106, which ResVChatPlay stores on the voice entry and
            // plays.
            ReqVChatPlayMessage req = new ReqVChatPlayMessage();
            req.vid = vid;
            SocketManager.GetInstance().F_SendMsg(req);
        }

        public void F_ReqAttachVText(long vid, string text)
        {
            // The server answers with 111107, which ResAttachVText stores on the model under the
            // same vid.
            ReqAttachVTextMessage req = new ReqAttachVTextMessage();
            req.vid = vid;
            req.text = text;
            SocketManager.GetInstance().F_SendMsg(req);
        }
        #endregion
    }
}
