/*
 * Shows the latest incoming chat message, other than ROLE messages, as one floating item with a
 * backdrop. Each new message restarts a timer: after 2.5 seconds a tall item is moved up, and
 * after 5 seconds item and backdrop are hidden. A voice-to-text result that arrives for the
 * message on screen redraws it in place.
 */
using MU.Define;
using UnityEngine;
using static Core.MVC.Notifier;

namespace MU.UI.Chat
{
    public class ChatTopUIView : Core.Panel.BaseTabPanel
    {
        [SerializeField] private UIPanel m_Panel;
        [SerializeField] private ChatMainItem m_ChatItem;
        [SerializeField] private GameObject m_ChatBack;
        private ChatInfo m_ChatInfo = null;
        [SerializeField] private int m_ChatLen = 560;
        [SerializeField] private int m_UpHeight = 50;

        void Start()
        {
            // The model must be set before BindModel so both chat events are subscribed on the
            // chat model.
            Init(ChatManager.GetInstance().V_ChatModel);
            BindModel(EM_ChatEventType.ReceiveChatInfo, OnReceiveChatInfo);
            BindModel(EM_ChatEventType.ReceiveVoiceText, OnReceiveVoiceText);

            m_ChatItem.F_Init();
            m_ChatItem.V_bVisible = false;
            m_ChatItem.F_EnableClick(false);
            m_ChatBack.SetActive(false);
            UpdateDepth();
        }

        /// <summary>
        /// Walks up from the parent, not this object, to the nearest ancestor UIPanel and draws one
        /// depth above it so the bubble is not covered; with no such ancestor the depth is left
        /// unchanged.
        /// </summary>
        void UpdateDepth()
        {
            Transform trans = transform.parent;
            UIPanel panel = null;
            while (trans != null && panel == null)
            {
                panel = trans.GetComponent<UIPanel>();
                if (panel == null)
                {
                    trans = trans.parent;
                }
            }

            if (panel != null)
            {
                this.m_Panel.depth = panel.depth + 1;
            }
        }

        /// <summary>
        /// Enabling and disabling both reset to hidden, so a stale bubble is not shown when the
        /// view returns.
        /// </summary>
        void OnEnable()
        {
            m_ChatItem.V_bVisible = false;
            m_ChatBack.SetActive(false);
        }

        void OnDisable()
        {
            m_ChatItem.V_bVisible = false;
            m_ChatBack.SetActive(false);
        }

        void OnReceiveChatInfo(params object[] obj)
        {
            ChatInfo cInfo = (ChatInfo)obj[0];
            // ROLE messages are ignored, and any other type replaces the message being tracked.
            if (cInfo.V_chattype != EM_ChatType.ROLE)
            {
                m_ChatInfo = cInfo;
                InitChat(m_ChatInfo);
            }
        }

        void OnReceiveVoiceText(params object[] obj)
        {
            ChatInfo cInfo = (ChatInfo)obj[0];
            // Reference comparison: only the message object currently tracked is redrawn, and
            // voice text for older messages is dropped.
            if (m_ChatInfo == cInfo)
            {
                InitChat(m_ChatInfo);
            }
        }

        void InitChat(ChatInfo cInfo)
        {
            UpdateDepth();
            m_ChatBack.SetActive(true);
            m_ChatItem.V_bVisible = true;
            m_ChatItem.F_InitItem(cInfo);

            // Shifts left by half the label length to centre the item; a label length of 300 gives
            // x = -150.
            m_ChatItem.transform.localPosition = new Vector3(-0.5f * m_ChatItem.V_LabelLen, 0, 0);

            // Clears the ShowUp and HideChat timers of the previous message, so each new message
            // gets its full 5 seconds.
            CancelInvoke();
            if (m_ChatItem.F_GetItemHeight() > 50)
            {
                Invoke("ShowUp", 2.5f);
            }

            Invoke("HideChat", 5f);
        }

        void ShowUp()
        {
            Vector3 pos = m_ChatItem.transform.localPosition;
            pos.y = 33;
            m_ChatItem.transform.localPosition = pos;
        }

        void HideChat()
        {
            m_ChatItem.V_bVisible = false;
            m_ChatBack.SetActive(false);
        }
    }
}
