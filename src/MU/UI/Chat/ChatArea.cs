/*
 * Shows the chat message list inside an NGUI scroll view and keeps it bounded. F_AddChat queues
 * new messages in m_AddList, and messages to drop go to m_DelList. Nothing changes on screen until
 * F_RefreshPage runs: it destroys dropped rows, re-stacks the rest top to bottom, builds rows for
 * the queue and moves the queue into m_ChatList. A drag back toward older rows asks the owner,
 * through the callback given to F_Init, to lock the page. While the page is locked and
 * overflowing, refreshes are skipped and the show-more button counts queued messages.
 */
using UnityEngine;
using MU;
using System.Collections.Generic;
using MU.UI.Base;

namespace MU.UI.Chat
{
    public class ChatArea : BaseMonoBehaviour
    {

        [SerializeField]
        private GameObject m_ChatWordItem;
        [SerializeField]
        private GameObject m_ChatIconItem_C;
        [SerializeField]
        private GameObject m_ChatIconItem_R;
        [SerializeField]
        private GameObject m_ChatIconItem_L;
        [SerializeField]
        private GameObject m_ChatGrid;
        [SerializeField]
        private UIWidget m_ChatGridBack;
        [SerializeField]
        private BoxCollider m_ChatBackCollider;
        [SerializeField]
        private UIScrollView m_ScrollView;
        /// <summary>
        /// Rows sent by the local player are placed at this x, on the opposite edge from the other
        /// rows.
        /// </summary>
        [SerializeField]
        private float m_PageWidth = 610.0f;
        /// <summary>
        /// Visible height of the scroll area; content taller than this is scrolled and sets the
        /// background height.
        /// </summary>
        [SerializeField]
        private float m_PageHeight = 395.0f;
        [SerializeField]
        private float m_BottomHeight = 10.0f;
        /// <summary>
        /// Largest label width given to left and right icon rows.
        /// </summary>
        [SerializeField]
        private int m_MaxTextLen = 350;
        /// <summary>
        /// Total stacked height of the rows after the last refresh, less m_BottomHeight once it
        /// exceeds the page; used for scrolling and for the bottom test when a drag ends.
        /// </summary>
        private float m_WordHeight = 24.0f;
        /// <summary>
        /// Cap on rows kept at once, replaced in F_Init by the chat model's cache size.
        /// </summary>
        private int m_iMaxNum = 50;
        private UIButton m_ShowMoreBtn;
        private UILabel m_ShowMoreText;
        private int m_iLastNum;
        private bool m_bLockPage = false;
        /// <summary>
        /// Set by F_RefreshPage when the page is locked and the content overflows; while both flags
        /// hold, refreshes do nothing, so the user's position is kept.
        /// </summary>
        private bool m_bReachLast = false;
 
        /// <summary>
        /// Messages that already have rows, oldest first.
        /// </summary>
        private List<ChatInfo> m_ChatList = new List<ChatInfo>();
        /// <summary>
        /// Messages whose rows the next refresh destroys.
        /// </summary>
        private List<ChatInfo> m_DelList = new List<ChatInfo>();
        /// <summary>
        /// Messages waiting for the next refresh to get rows.
        /// </summary>
        private List<ChatInfo> m_AddList = new List<ChatInfo>();
        /// <summary>
        /// Row components in display order, top to bottom.
        /// </summary>
        private List<ChatBaseItem> m_ItemList = new List<ChatBaseItem>();

        /// <summary>
        /// Shown plus queued messages, which F_AddChat keeps at or below m_iMaxNum.
        /// </summary>
        private int m_iItemNum;
        private bool m_bVisible = false;

        public bool V_bVisible
        {
            set
            {
                m_bVisible = value;
                gameObject.SetActive(m_bVisible);
            }
            get
            {
                return m_bVisible;
            }
        }

        /// <summary>
        /// Sets the flag directly, without the refresh and button handling that F_LockPage does.
        /// </summary>
        public bool V_bLock
        {
            set
            {
                m_bLockPage = value;
            }
            get
            {
                return m_bLockPage;
            }
        }

        public delegate void LockCallBack(bool bLock);
        private ChatArea.LockCallBack m_LockCallBack;

        /// <summary>
        /// Scroll view local y captured when a drag starts, compared in onDragFinish.
        /// </summary>
        private float m_fPosY;

        public void F_Init(UIButton ShowMoreBtn, UILabel ShowMoreText, ChatArea.LockCallBack LockCall)
        {
            m_ShowMoreBtn = ShowMoreBtn;
            m_ShowMoreText = ShowMoreText;
            m_LockCallBack = LockCall;

            EventDelegate.Add(m_ShowMoreBtn.onClick, new EventDelegate.Callback(OnShowMoreChat));
            EventDelegate.Add(m_ShowMoreBtn.onClick, new EventDelegate.Callback(OnShowMoreChat));

            m_ScrollView.onDragStarted = new UIScrollView.OnDragNotification(onDragStart);
            m_ScrollView.onDragFinished = new UIScrollView.OnDragNotification(onDragFinish);

            // The row cap is read from the chat model, so that model must be available when F_Init
            // runs.
            m_iMaxNum = ChatManager.GetInstance().V_ChatModel.v_ChatCacheMax;
        }

        /// <summary>
        /// Destroys every row and empties all queues. Unlocking through F_LockPage then refreshes
        /// the empty lists, which leaves m_WordHeight at 0 before it is set back to 24.
        /// </summary>
        public void F_ClearChat()
        {
            m_ChatList.Clear();
            m_DelList.Clear();
            m_AddList.Clear();
            for (int i = 0; i < m_ItemList.Count; i++)
            {
                Destroy(m_ItemList[i].gameObject);
            }
            m_ItemList.Clear();
            m_iItemNum = 0;
            F_LockPage(false);
            m_WordHeight = 24.0f;
        }


        /// <summary>
        /// Only queues the message; nothing shows until F_RefreshPage. A message already shown
        /// (compared with ==) is ignored, but messages still in the queue are not checked.
        /// </summary>
        public void F_AddChat(ChatInfo cInfo)
        {
            //重复消息返回
            for (int i = 0; i < m_ChatList.Count; i++)
            {
                if (m_ChatList[i] == cInfo)
                {
                    return;
                }
            }

            // At the cap, the oldest shown message goes to m_DelList so its row is removed on the
            // next refresh; with none shown yet, the oldest queued one is dropped. With a cap of
            // 50 and 50 rows, adding one marks the first row for removal and the count stays 50.
            if (m_iItemNum >= m_iMaxNum)
            {
                if (m_ChatList.Count > 0)
                {
                    ChatInfo bInfo = m_ChatList[0];
                    m_ChatList.RemoveAt(0);
                    m_DelList.Add(bInfo);
                }
                else if (m_AddList.Count > 0)
                {
                    m_AddList.RemoveAt(0);
                }

                m_iItemNum--;
            }
            m_AddList.Add(cInfo);
            m_iItemNum++;

            // While a locked page is paused at its bottom, refreshes are skipped, so the button
            // shows how many queued messages wait; the [#s1] marker is replaced by that count.
            if (m_bLockPage && m_bReachLast)
            {
                if (m_ShowMoreBtn != null)
                {
                    m_ShowMoreBtn.gameObject.SetActive(true);
                }

                m_ShowMoreText.text = RoleInfoText.m_WeiDuXiaoXi.Replace("[#s1]", "" + m_AddList.Count);
            }
        }

        /// <summary>
        /// Rebuilds the first row holding this exact message object; a message without a row is
        /// ignored.
        /// </summary>
        public void F_ReceiveVoiceText(ChatInfo Info)
        {
            for (int i = 0; i < m_ItemList.Count; i++)
            {
                if (m_ItemList[i].V_ChatInfo == Info)
                {
                    m_ItemList[i].F_InitItem(Info);
                    break;
                }
            }
        }

        /// <summary>
        /// Same lookup as F_ReceiveVoiceText, rebuilding the row so the updated text shows.
        /// </summary>
        public void F_ReceiveTranslateText(ChatInfo Info)
        {
            for (int i = 0; i < m_ItemList.Count; i++)
            {
                if (m_ItemList[i].V_ChatInfo == Info)
                {
                    m_ItemList[i].F_InitItem(Info);
                    break;
                }
            }
        }

        /// <summary>
        /// Marks a shown message for removal; its row stays until the next refresh that is not
        /// paused.
        /// </summary>
        public void F_RemoveVoiceText(ChatInfo Info)
        {
            for (int i = 0; i < m_ItemList.Count; i++)
            {
                if (m_ItemList[i].V_ChatInfo == Info)
                {
                    m_DelList.Add(Info);
                    break;
                }
            }
        }

        public void F_ReceivePlayVoice(ChatInfo Info)
        {
            for (int i = 0; i < m_ItemList.Count; i++)
            {
                if (m_ItemList[i].V_ChatInfo == Info)
                {
                    m_ItemList[i].F_PlayVoice();
                    break;
                }
            }
        }

        /// <summary>
        /// Both branches clear m_bReachLast first, so this refresh always lays the page out.
        /// Locking keeps the scroll position; unlocking also hides the button and scrolls to the
        /// newest row.
        /// </summary>
        public void F_LockPage(bool bLock)
        {
            if (bLock)
            {
                m_bLockPage = true;
                m_bReachLast = false;
                F_RefreshPage();
            }
            else
            {
                m_bLockPage = false;
                m_bReachLast = false;
                if (m_ShowMoreBtn != null)
                {
                    m_ShowMoreBtn.gameObject.SetActive(false);
                }
                F_RefreshPage();
            }
        }

        private void onDragStart()
        {
            Vector3 pos = m_ScrollView.gameObject.transform.localPosition;
            m_fPosY = pos.y;
        }

        /// <summary>
        /// A drag that lowered the view's y moved toward the top, where the oldest row sits at y 0,
        /// so the owner is asked to lock. Otherwise unlocking is asked once the view's bottom is
        /// within 10 of the content's end: with a page of 395 and content of 1000, pos.y must reach
        /// 595.
        /// </summary>
        private void onDragFinish()
        {
            Vector3 pos = m_ScrollView.gameObject.transform.localPosition;
            if (m_fPosY > pos.y)
            {
                if (!m_bLockPage && m_LockCallBack != null)
                {
                    m_LockCallBack(true);
                }
            }
            else
            {
                if (m_bLockPage && pos.y + m_PageHeight >= m_WordHeight - 10)
                {
                    if (m_LockCallBack != null)
                    {
                        m_LockCallBack(false);
                    }
                }
            }
        }

        /// <summary>
        /// Unlocking is left to the owner's callback rather than calling F_LockPage here.
        /// </summary>
        private void OnShowMoreChat()
        {
            if (m_LockCallBack != null)
            {
                m_LockCallBack(false);
            }
        }

        /// <summary>
        /// System and team-system messages use the plain word prefab. Otherwise a sender id of 0
        /// gives a centred row (type 1), the local player's id a right row (2) and any other id a
        /// left row (0). The row is parented to the grid and appended to m_ItemList, but
        /// positioning is left to the caller.
        /// </summary>
        private ChatBaseItem GetChatItem(ChatInfo Info)
        {
            ChatBaseItem hItem = null;
            Define.EM_ChatItemType tType = Define.EM_ChatItemType.Icon;
            if (Info.V_chattype == Define.EM_ChatType.SYSTEM ||
                Info.V_chattype == Define.EM_ChatType.SYSTEMTEAM)
            {
                tType = Define.EM_ChatItemType.Word;
            }

            GameObject kObj = null;
            if (tType == Define.EM_ChatItemType.Word)
            {
                kObj = GameObject.Instantiate(m_ChatWordItem);
                hItem = kObj.GetComponent<ChatBaseItem>();
                hItem.V_ItemType = Define.EM_ChatItemType.Word;
            }
            else
            {
                long iSelfId = Scence.Battle.BattleMgr.GetInstance().V_UserModel.V_ID;
                if (Info.V_chater == 0)
                {
                    kObj = GameObject.Instantiate(m_ChatIconItem_C);
                    hItem = kObj.GetComponent<ChatBaseItem>();
                    hItem.V_PosType = 1;
                    hItem.V_ItemType = Define.EM_ChatItemType.Center;
                }
                else if (iSelfId == Info.V_chater)
                {
                    kObj = GameObject.Instantiate(m_ChatIconItem_R);
                    hItem = kObj.GetComponent<ChatBaseItem>();
                    hItem.V_PosType = 2;
                    hItem.V_MaxLabelLen = m_MaxTextLen;
                    hItem.V_ItemType = Define.EM_ChatItemType.Icon;
                }
                else
                {
                    kObj = GameObject.Instantiate(m_ChatIconItem_L);
                    hItem = kObj.GetComponent<ChatBaseItem>();
                    hItem.V_PosType = 0;
                    hItem.V_MaxLabelLen = m_MaxTextLen;
                    hItem.V_ItemType = Define.EM_ChatItemType.Icon;
                }
            }
            if (kObj != null)
            {
                kObj.transform.parent = m_ChatGrid.transform;
                kObj.transform.localPosition = Vector3.zero;
                kObj.transform.localRotation = Quaternion.identity;
                kObj.transform.localScale = Vector3.one;
            }
            hItem.V_bVisible = true;
            m_ItemList.Add(hItem);
            return hItem;
        }

        /// <summary>
        /// Does nothing while the page is locked and already overflowing.
        /// </summary>
        public void F_RefreshPage()
        {
            if (!m_bLockPage || !m_bReachLast)
            {
                m_WordHeight = 0;
                float fposX = 0;
                float fposY = 0;
                // The index moves on only when nothing was removed, because RemoveAt shifts the
                // next row into slot i.
                for (int i = 0; i < m_ItemList.Count; )
                {
                    if (m_DelList.Contains(m_ItemList[i].V_ChatInfo))
                    {
                        Destroy(m_ItemList[i].gameObject);
                        m_ItemList.RemoveAt(i);
                    }
                    else
                    {
                        i++;
                    }
                }
                // Re-stacks the remaining rows from y 0 downward, moving the cursor by each height
                // less 20, so neighbours overlap by 20. Heights 124 and 69 put the cursor at -104,
                // then -153, for a total of 153.
                for (int i = 0; i < m_ItemList.Count; i++)
                {
                    fposX = 0;
                    ChatBaseItem hItem = m_ItemList[i];
                    if (hItem.V_ItemType == Define.EM_ChatItemType.Icon && hItem.V_PosType == 2)
                    {
                        fposX = m_PageWidth;
                    }
                    hItem.transform.localPosition = new Vector3(fposX, fposY, 0);
                    hItem.transform.localScale = Vector3.one;
                    hItem.transform.localRotation = Quaternion.identity;
                    fposY += -hItem.F_GetItemHeight() + 20;
                    m_WordHeight = Mathf.Abs(fposY);
                }

                for (int i = 0; i < m_AddList.Count; i++)
                {
                    fposX = 0;
                    ChatBaseItem hItem = GetChatItem(m_AddList[i]);
                    if (hItem != null)
                    {
                        // The spacing must be set before F_GetItemHeight adds it to the label
                        // height: 100 for icon rows, 45 for centred rows, 30 for word rows.
                        if (hItem.V_ItemType == Define.EM_ChatItemType.Icon)
                        {
                            hItem.V_SpaceHeight = 100;
                            if (hItem.V_PosType == 2)
                            {
                                fposX = m_PageWidth;
                            }
                        }
                        else if (hItem.V_ItemType == Define.EM_ChatItemType.Center)
                        {
                            hItem.V_SpaceHeight = 45;
                        }
                        else
                        {
                            hItem.V_SpaceHeight = 30;
                        }

                        hItem.F_Init();
                        hItem.F_InitItem(m_AddList[i]);
                        hItem.F_SetScrollView(m_ScrollView);
                        hItem.transform.localPosition = new Vector3(fposX, fposY, 0);
                        hItem.transform.localRotation = Quaternion.identity;
                        hItem.transform.localScale = Vector3.one;

                        fposY += -hItem.F_GetItemHeight() + 20;
                        m_WordHeight = Mathf.Abs(fposY);
                    }
                }

                // fDelLen is how far the content extends past the page.
                if (m_WordHeight > m_PageHeight)
                {
                    m_WordHeight -= m_BottomHeight;
                }
                float fDelLen = m_WordHeight - m_PageHeight;
                // When unlocked, the view resets to the top and then moves by the overflow so the
                // newest row ends at the bottom. When locked, the position is kept and an overflow
                // pauses later refreshes.
                if (!m_bLockPage)
                {
                    m_ScrollView.ResetPosition();
                    if (fDelLen > 0)
                    {
                        m_ScrollView.MoveRelative(new Vector3(0, fDelLen, 0));
                    }
                }
                else
                {
                    if (fDelLen > 0)
                    {
                        m_bReachLast = true;
                    }
                }

                // The background is at least one page tall, so the collider covers the visible
                // area even with few rows.
                if (fDelLen <= 0)
                {
                    m_ChatGridBack.height = (int)m_PageHeight;
                }
                else
                {
                    m_ChatGridBack.height = (int)m_WordHeight;
                }

                m_ChatBackCollider.size = new Vector3(m_ChatGridBack.width, m_ChatGridBack.height, 0);
                // The centre sits half a height below the origin, so the collider extends downward
                // like the rows stacked at negative y.
                m_ChatBackCollider.center = new Vector3(0, -0.5f * m_ChatGridBack.height, 0);

                // Queued messages count as shown only from here, so duplicate checks and the cap
                // include them next time.
                m_DelList.Clear();
                for (int i = 0; i < m_AddList.Count; i++)
                {
                    m_ChatList.Add(m_AddList[i]);
                }
                m_AddList.Clear();
            }
        }

    }
}
