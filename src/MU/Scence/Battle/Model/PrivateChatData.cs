/*
 * Keeps per-conversation chat lists and the playback state of voice messages. PrivateChatData
 * finds a ChatInfo by voice id to store text on it. ChatVoiceData is bound to one ChatInfo by
 * F_Init, then F_PlayVoice either plays bytes it already holds or asks the network logic for them
 * once, and the bytes arrive through F_SetVoiceInfo.
 */
using System.Collections.Generic;
using MU.UI.Chat;

namespace MU.Scence.Battle.Model
{
    public class PrivateChatData
    {
        public bool v_bHasNew;
        public long v_TypeId;
        public List<ChatInfo> V_ChatList = new List<ChatInfo>();

        /// <summary>
        /// Linear search: the first ChatInfo with a matching voice id gets the text in V_condition
        /// and is returned, so any later duplicates are left unchanged; returns null if none match.
        /// </summary>
        public ChatInfo F_SetVoiceText(long pVoiceId, string strText)
        {
            for (int i = 0; i < V_ChatList.Count; i++)
            {
                if (V_ChatList[i].V_VoiceMsgId == pVoiceId)
                {
                    V_ChatList[i].V_condition = strText;
                    return V_ChatList[i];
                }
            }
            return null;
        }
    }

    public class ChatVoiceData
    {
        public ChatInfo m_ChatInfo = null;
        public long m_VoiceId = 0;
        public byte m_VoiceType = 0;
        public byte[] m_VoiceData = null;
        public int m_DataLen = 0;
        public bool m_bReqVoice = false;
        public string m_VoiceText = string.Empty;
        /// <summary>
        /// m_VoiceType and m_DataLen keep their previous values until F_SetVoiceInfo runs.
        /// </summary>
        public void F_Init(long VoiceId, ChatInfo Info)
        {
            m_VoiceId = VoiceId;
            m_ChatInfo = Info;
            m_VoiceData = null;
            m_VoiceText = string.Empty;
            m_bReqVoice = false;
        }

        public void F_SetVoiceInfo(byte pVoiceType, List<byte> pBytes, int len)
        {
            m_VoiceType = pVoiceType;
            // Copies the list into a new array, while len is stored separately and passed to
            // playback unchanged.
            m_VoiceData = pBytes.ToArray();
            m_DataLen = len;

            if (m_ChatInfo != null)
            {
                m_ChatInfo.V_VoicePlay = true;
            }
        }

        public void F_PlayVoice()
        {            
            // An id of zero or below does nothing.
            if (m_VoiceId > 0)
            {
                if (m_VoiceData != null)
                {
                    ChatVoice.GetInstance().F_PlayVoice(m_VoiceType, m_VoiceData,m_DataLen);
                }
                else
                {
                    // Prevents repeated requests while the data is missing, and only F_Init clears
                    // this flag.
                    if (!m_bReqVoice)
                    {
                        ChatManager.GetInstance().V_ChatNetLogic.F_ReqVChatPlayMsg(m_VoiceId);
                        m_bReqVoice = true;
                    }
                }    
            }
        }

        public void F_SetVoiceText(string strText)
        {
            m_VoiceText = strText;
            if (m_ChatInfo != null)
            {
                m_ChatInfo.V_condition = m_VoiceText;
            }
        }
    }

}
