/*
 * Shows a system-style chat line in the centre channel. F_Init tags the item as Center and creates
 * click info on the label's RichTextOnClick, if the label has one. F_InitItem then reads a
 * ChatInfo, stores its goods data for clicks, builds the text and sizes the background to the
 * label. F_Init must come first because F_InitItem uses m_TextClick.
 */
using UnityEngine;

namespace MU.UI.Chat
{
    /// <summary>
    /// 中间消息
    /// </summary>
    public class ChatCenterItem : ChatBaseItem
    {
        /// <summary>
        /// 聊天类型
        /// </summary>
        public MU.Define.EM_ChatType V_ChatType
        {
            get
            {
                return m_ChatType;
            }
        }

        public override void F_Init()
        {
            base.F_Init();
            m_ItemType = MU.Define.EM_ChatItemType.Center;

            m_TextClick = m_label.GetComponent<MU.UI.RichText.RichTextOnClick>();
            if (m_TextClick != null)
            {
                m_TextClick.info = new MU.UI.RichText.RichTextClickInfo();
            }
        }

        public override void F_InitItem(object obj)
        {
            // Throws InvalidCastException when obj is not a ChatInfo.
            m_chatInfo = (ChatInfo)obj;
            m_ChatType = m_chatInfo.V_chattype;

            if (m_TextClick != null)
            {
                m_TextClick.info.V_goods = m_chatInfo.V_other;
            }

            string tempobjstr = m_chatInfo.V_condition;
            // m_ShowText puts the parsed role string in front of the message, but only the raw
            // condition text is passed to F_InitChat.
            m_ShowText = MU.Common.Util.F_ParseRoleStr(m_chatInfo.V_chater, m_chatInfo.V_chatername, m_chatInfo.V_chaterlevel, m_chatInfo.V_teamId, m_chatInfo.V_guildId, m_chatInfo.V_chaterjob) +
                m_chatInfo.V_condition;
            F_InitChat(m_chatInfo.V_condition, 20, 490, false, true);
            if (m_ShowText.IndexOf("\n") > 0)
            {
                m_TextBack.width = m_label.width + 20;

            }
            else
            {
                m_TextBack.width = m_label.width + 20;
            }

            // The background is padded 20 wide and 10 tall, so a 300x40 label gives a 320x50
            // sprite.
            m_TextBack.height = m_label.height + 10;
        }

        public void F_EnableClick(bool bEnable)
        {
            // Without an assigned collider the call does nothing.
            if (m_TextCollder != null)
            {
                m_TextCollder.enabled = bEnable;
            }
        }

        /// <summary>
        /// 文本背景
        /// </summary>
        [SerializeField]
        UISprite m_TextBack;

        /// <summary>
        /// 文本碰撞器
        /// </summary>
        [SerializeField]
        BoxCollider m_TextCollder;

        /// <summary>
        /// 文本点击
        /// </summary>
        private MU.UI.RichText.RichTextOnClick m_TextClick;

        /// <summary>
        /// Stays NONE until F_InitItem copies the chat type.
        /// </summary>
        protected MU.Define.EM_ChatType m_ChatType = MU.Define.EM_ChatType.NONE;
    }

}
