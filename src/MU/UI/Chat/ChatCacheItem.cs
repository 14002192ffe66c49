/*
 * Chat row for one cached text entry that can be clicked. F_InitItem shows the entry's text at a
 * width from 20 to 600 with no emoticon handling and sizes a box collider to the label. Clicks
 * pass the entry to the callback set with F_SetClickBack.
 */
using UnityEngine;
using MU.Scence.Battle.Model;

namespace MU.UI.Chat
{
    public class ChatCacheItem : ChatBaseItem
    {
        [SerializeField]
        private UIEventTrigger m_Trigger;
        [SerializeField]
        private BoxCollider m_Collider;

        private ChatCache m_ChatCache;

        private ChatCachePanel.ClickChatCacheItemCallBack m_ClickCallBack;

        public override void F_Init()
        {
            base.F_Init();
            m_ItemType = Define.EM_ChatItemType.Cache;
            EventDelegate.Add(m_Trigger.onClick, new EventDelegate.Callback(OnClickItem));
        }

        public override void F_InitItem(System.Object obj)
        {
            m_ChatCache = (ChatCache)obj;
            F_InitChat(m_ChatCache.v_ShowText, 20, 600, false);
            // The centre is offset by minus half the size, so the collider extends left and down
            // from the row origin.
            m_Collider.size = new Vector3(m_label.width, m_label.height, 1);
            m_Collider.center = new Vector3(-0.5f * m_label.width, -0.5f * m_label.height, 0);
        }

        /// <summary>
        /// Re-processes the label text, then resizes the collider to the label's new size.
        /// </summary>
        public void F_ProcessText()
        {
            if (m_label != null)
            {
                m_label.ProcessText();
                m_Collider.size = new Vector3(m_label.width, m_label.height, 1);
                m_Collider.center = new Vector3(-0.5f * m_label.width, -0.5f * m_label.height, 0);
            }
        }

        private void OnClickItem()
        {
            if(m_ClickCallBack != null)
            {
                m_ClickCallBack(m_ChatCache);
            }
        }

        public void F_SetClickBack(ChatCachePanel.ClickChatCacheItemCallBack cb)
        {
            m_ClickCallBack = cb;
        }

    }
}
