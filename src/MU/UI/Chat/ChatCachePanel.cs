/*
 * Shows a scrolling list of chat inputs the player has already sent, so one can be picked again.
 * F_Init empties both lists and replays the chat model's input cache through F_AddChatCache. Each
 * added entry clones the item template under the grid, hands it the scroll view and the click
 * callback, and stacks it below the previous item, with m_WordHeight holding the next free y
 * offset. F_UpdatePos re-stacks the live items from the top whenever the panel is shown. Items
 * copy m_ClickCallBack when they are created, so F_SetItemClickCallBack has to run before F_Init
 * for the replayed entries to get it.
 */
using System.Collections.Generic;
using MU.Common;
using UnityEngine;

namespace MU.UI.Chat
{
    /// <summary> 
    /// 发送过缓存界面
    /// </summary>
    public class ChatCachePanel : BaseMonoBehaviour
    {
        /// <summary>
        /// 缓存点击回调
        /// </summary>
        /// <param name="item"></param>
        public delegate void ClickChatCacheItemCallBack(object item);

        public void F_Init()
        {
            m_AllCacheList = new List<object>();
            m_AllChatCacheItemList = new List<GameObject>();
            m_WordHeight = 0;
            List<MU.Scence.Battle.Model.ChatCache> tempList = ChatManager.GetInstance().V_ChatModel.V_InputCacheList;
            for (int i = 0; i < tempList.Count; i++)
            {
                F_AddChatCache(tempList[i]);
            }
        }

        /// <summary>
        /// Positions are recomputed only when showing, and only after the object has been
        /// activated.
        /// </summary>
        public void F_SetVisible(bool bVisible)
        {
            gameObject.SetActive(bVisible);
            if (bVisible)
            {
                F_UpdatePos();
            }
        }

        /// <summary>
        /// Destroys every item object and restarts the offset at zero, but m_AllCacheList keeps its
        /// data entries.
        /// </summary>
        void F_Clear()
        {
            for (int i = 0; i < m_AllChatCacheItemList.Count; i++)
            {
                Destroy(m_AllChatCacheItemList[i]);
            }

            m_AllChatCacheItemList.Clear();

            m_WordHeight = 0;
        }

        public void F_SetItemClickCallBack(ClickChatCacheItemCallBack cb)
        {
            m_ClickCallBack = cb;
        }
        /// <summary>
        /// 加一个缓存内容
        /// </summary>
        /// <param name="obj"></param>
        public void F_AddChatCache(object obj)
        {
            // Trimming happens only once the count already exceeds v_InputCacheMax, so the list
            // settles at v_InputCacheMax + 1 entries; with a max of 5, the seventh add removes one
            // and adds one, leaving 6.
            if (m_AllCacheList.Count > ChatManager.GetInstance().V_ChatModel.v_InputCacheMax)
            {
                m_AllCacheList.Remove(m_AllCacheList[0]);

                GameObject tempObj = m_AllChatCacheItemList[0];
                m_AllChatCacheItemList.RemoveAt(0);

                // The remaining items keep their old positions until F_UpdatePos re-stacks them.
                Destroy(tempObj);
            }

            m_AllCacheList.Add(obj);
            if (m_ChatCacheItem != null)
            {
                GameObject tempObj = GameObject.Instantiate(m_ChatCacheItem);
                tempObj.transform.parent = m_Grid.transform;
                tempObj.transform.localPosition = Vector3.zero;
                tempObj.transform.localScale = Vector3.one;
                tempObj.transform.localRotation = Quaternion.identity;

                m_AllChatCacheItemList.Add(tempObj);

                var chatCacheItem = tempObj.GetComponent<ChatCacheItem>();
                chatCacheItem.F_Init();
                chatCacheItem.F_InitItem(obj);
                chatCacheItem.F_SetScrollView(m_ScrollView);
                chatCacheItem.F_SetClickBack(m_ClickCallBack);
                chatCacheItem.V_SpaceHeight = 20;
                // Items stack downward: the first sits at y 0, and if it is 40 tall, m_WordHeight
                // becomes -40 and the next item starts there.
                tempObj.transform.localPosition = new Vector3(0, m_WordHeight, 0);
                tempObj.transform.localScale = Vector3.one;
                tempObj.transform.localRotation = Quaternion.identity;
                chatCacheItem.F_ProcessText();
                m_WordHeight = tempObj.transform.localPosition.y - chatCacheItem.F_GetItemHeight();
            }
            else
            {
                Debuger.LogError("m_ChatCacheItem 丢失");
            }

            // Runs even when the template is missing, so the view is reset after every add.
            m_ScrollView.ResetPosition();
        }

        public void F_UpdatePos()
        {
            m_WordHeight = 0;

            if (m_AllChatCacheItemList != null)
            {
                for (int i = 0; i < m_AllChatCacheItemList.Count; i++)
                {
                    // Unity's null check also matches destroyed objects, which are skipped and do
                    // not move the offset.
                    if (m_AllChatCacheItemList[i] != null)
                    {
                        ChatCacheItem tempItem = m_AllChatCacheItemList[i].GetComponent<ChatCacheItem>();
                        m_AllChatCacheItemList[i].transform.localPosition = new Vector3(0, m_WordHeight, 0);
                        tempItem.F_ProcessText();
                        m_WordHeight = m_AllChatCacheItemList[i].transform.localPosition.y - tempItem.F_GetItemHeight();
                    }
                }
            }
        }

        /// <summary>
        /// 滚动视图
        /// </summary>
        [SerializeField]
        UIScrollView m_ScrollView;

        /// <summary>
        /// 条目父节点
        /// </summary>
        [SerializeField] GameObject m_Grid;

        /// <summary>
        /// 缓存条目模板
        /// </summary>
        [SerializeField]
        GameObject m_ChatCacheItem;

        /// <summary>
        /// 文字高度
        /// </summary>
        float m_WordHeight = 0;

        /// <summary>
        /// 列表
        /// </summary>
        List<object> m_AllCacheList;

        /// <summary>
        /// 缓存列表
        /// </summary>
        List<GameObject> m_AllChatCacheItemList;

        /// <summary>
        /// 条目点击回调
        /// </summary>
        ClickChatCacheItemCallBack m_ClickCallBack = null;
    }
}
