/*
 * Shows a horn (broadcast) message as a marquee. F_InitItem sets the GM mark and VIP badge and
 * pads the sender name with space for those icons. It then fills the name and message, clips the
 * message with a UIPanel rect and places the text just right of the name. Every frame, Update
 * moves the text left and wraps it back to the right once it has scrolled past the left bound.
 */
using UnityEngine;

namespace MU.UI.Chat
{
    /// <summary>
    /// 主喇叭
    /// </summary>
    public class ChatHornItem : ChatBaseItem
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
            m_ItemType = MU.Define.EM_ChatItemType.MainHorn;

            m_TextClick = m_label.GetComponent<MU.UI.RichText.RichTextOnClick>();
            if (m_TextClick != null)
            {
                m_TextClick.info = new MU.UI.RichText.RichTextClickInfo();
            }
        }

        public override void F_InitItem(object obj)
        {
            m_chatInfo = (ChatInfo)obj;
            m_ChatType = m_chatInfo.V_chattype;

            ImageManager.F_SetChatGM(m_GMMark, m_chatInfo.V_Chatergmlevel);
            // XStart is the VIP badge's x; a GM mark shifts it from -140 to -26 and reserves 114
            // in mark.
            float XStart = -140;
            int mark = 0;
            if (m_chatInfo.V_Chatergmlevel > 0)
            {
                mark = 114;
                XStart = XStart + 114;
            }
            if (m_chatInfo.V_senderviplevel > 0)
            {
                // mark is the width passed to F_GetSpace for the name prefix; GM plus VIP gives
                // 149.
                mark += 35;
                m_VIPMark.gameObject.SetActive(true);
                // The sprite uses level + 1, padded to two digits: level 3 gives "v_04", level 8
                // gives "v_09" and level 9 gives "v_10".
                if (m_chatInfo.V_senderviplevel < 9)
                {
                    m_VIPMark.spriteName = "v_0" + (m_chatInfo.V_senderviplevel + 1);
                }
                else
                {
                    m_VIPMark.spriteName = "v_" + (m_chatInfo.V_senderviplevel + 1);
                }
            }
            else
            {
                m_VIPMark.gameObject.SetActive(false);
            }
            m_VIPMark.transform.localPosition = new Vector3(XStart, -1.6f, 0);
            string sp = F_GetSpace(mark);
            m_MaxLabelLen = 10000;
            // Voice messages skip storing V_other as click goods; otherwise both branches fill the
            // same name and text.
            if (m_chatInfo.V_VoiceMsgId > 0)
            {
                m_ChatName.text = sp + MU.Common.Util.F_ParseRoleStr(m_chatInfo.V_chater, m_chatInfo.V_chatername, m_chatInfo.V_chaterlevel, m_chatInfo.V_teamId, m_chatInfo.V_guildId, m_chatInfo.V_chaterjob);
                F_InitChat(m_chatInfo.V_condition, m_MinLabelLen, m_MaxLabelLen, true, false);
            }
            else
            {
                if (m_TextClick != null)
                {
                    m_TextClick.info.V_goods = m_chatInfo.V_other;
                }
                m_ChatName.text = sp + MU.Common.Util.F_ParseRoleStr(m_chatInfo.V_chater, m_chatInfo.V_chatername, m_chatInfo.V_chaterlevel, m_chatInfo.V_teamId, m_chatInfo.V_guildId, m_chatInfo.V_chaterjob);
                F_InitChat(m_chatInfo.V_condition, m_MinLabelLen, m_MaxLabelLen, true, false);
            }
            // Refreshes the name label so its width is current for the layout below.
            m_ChatName.ProcessText();
            // The clip rect starts at half the name width and spans what is left of m_TextLen; a
            // name 100 wide gives a centre of 50 and a width of 280.
            m_UIPanel.SetRect(0.5f * m_ChatName.width, 0, m_TextLen - m_ChatName.width, 50f);
            // The text starts just right of the name, at -180 plus the name width, so -80 for a
            // 100-wide name.
            m_labaText.transform.localPosition = new Vector3(m_TextPos + m_ChatName.width, -2, 0);
        }

        void Update()
        {
            m_vLabaPos = m_labaText.transform.localPosition;
            // Scaling by deltaTime keeps the speed at 30 units per second whatever the frame rate.
            m_vLabaPos.x -= m_fLaBaMoveSpeed * Time.deltaTime;
            m_labaText.transform.localPosition = m_vLabaPos;

            // With a name 100 wide and a label 400 wide, the text wraps once x drops below -490
            // and restarts at 200, which is m_TextPos + m_TextLen.
            if (m_vLabaPos.x < -(0.5f * m_TextLen - m_ChatName.width + m_label.width))
                m_labaText.transform.localPosition = new Vector3(m_TextPos + m_TextLen, -2, 0);
        }

        /// <summary>
        /// GM图标
        /// </summary>
        [SerializeField]
        GameObject m_GMMark;

        [SerializeField]
        UISprite m_VIPMark;

        /// <summary>
        /// 聊天名称
        /// </summary>
        [SerializeField]
        UILabel m_ChatName;

        /// <summary>
        /// 聊天内容面板
        /// </summary>
        [SerializeField]
        UIPanel m_UIPanel;

        /// <summary>
        /// 滚动的喇叭文字
        /// </summary>
        [SerializeField]
        GameObject m_labaText;

        /// <summary>
        /// 文本点击
        /// </summary>
        private MU.UI.RichText.RichTextOnClick m_TextClick;

        protected MU.Define.EM_ChatType m_ChatType = MU.Define.EM_ChatType.NONE;

        private int m_TextLen = 380;

        private int m_TextPos = -180;

        private float m_fLaBaMoveSpeed = 30f;

        private Vector3 m_vLabaPos = Vector3.zero;
    }
}
