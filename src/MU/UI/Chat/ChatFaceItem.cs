/*
 * One emoticon cell plus its data type. F_InitItem stores the FaceItem and the panel's callback
 * and shows the sprite named by v_FaceName. A click passes that same FaceItem to the callback, if
 * one is set. FaceItem pairs a sprite name with an animation code.
 */
using UnityEngine;

namespace MU.UI.Chat
{
    /// <summary>
    /// 聊天表情条目
    /// </summary>
    public class ChatFaceItem : BaseMonoBehaviour
    {
        void OnClick()
        {
            if (m_ClickCallBack != null)
            {
                m_ClickCallBack(m_FaceItem);
            }
        }

        public void F_SetScrollView(UIScrollView sView)
        {
            // Needs a UIDragScrollView on the same object so that dragging the cell scrolls the
            // list.
            UIDragScrollView dragScoll = this.gameObject.GetComponent<UIDragScrollView>();
            dragScoll.scrollView = sView;
        }

        public void F_InitItem(FaceItem fItem, ChatFacePanel.ClickChatFaceItemCallBack cb)
        {
            m_FaceItem = fItem;
            m_ClickCallBack = cb;

            m_FaceIcon.spriteName = m_FaceItem.v_FaceName;
        }

        [SerializeField]
        private UISprite m_FaceIcon;

        private FaceItem m_FaceItem;


        private ChatFacePanel.ClickChatFaceItemCallBack m_ClickCallBack = null;
    }

    /// <summary>
    /// 表情数据
    /// </summary>
    public class FaceItem
    {
        public string v_FaceName = string.Empty;

        public string v_AniName = string.Empty;


    }
}
