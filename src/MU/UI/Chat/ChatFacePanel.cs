/*
 * Builds the emoticon picker. F_Init first prepares the ScrollItemList and registers OnInitItem as
 * its loader, then creates v_iFaceNum FaceItems and marks one list slot for each. The list view
 * calls OnInitItem to bind each cell to the face at the same index. Cells receive the click
 * callback when they are bound, so F_SetItemClickCallBack should be set before the cells load.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MU.UI.Chat
{
    /// <summary>
    /// 聊天表情界面
    /// </summary>
    public class ChatFacePanel : BaseMonoBehaviour
    {
        /// <summary>
        /// Static, so every panel shares this count, and changing it before F_Init changes how many
        /// faces are built.
        /// </summary>
        public static int v_iFaceNum = 30;

        public delegate void ClickChatFaceItemCallBack(object item);

        public void F_Init()
        {
            m_ListView.F_Init();
            m_ListView.F_SetItemLoadCallBack(OnInitItem);

            InitList();
        }

        public void F_SetVisible(bool bVisible)
        {
            gameObject.SetActive(bVisible);
        }

        void InitList()
        {
            F_InitChaFaceInfo();
        }

        public void F_SetItemClickCallBack(ClickChatFaceItemCallBack cb)
        {
            m_ClickCallBack = cb;
        }

        public void F_InitChaFaceInfo()
        {
            // Numbering starts at 1, so 30 faces give face1_1 up to face30_1.
            for (int i = 1; i <= v_iFaceNum; i++)
            {
                FaceItem _item = new FaceItem();
                // Codes are padded to three digits: 7 gives "#f007", 25 gives "#f025" and 100
                // gives "#f100".
                if (i < 10)
                {
                    _item.v_AniName = "#f00" + i;
                }
                else if (i < 100)
                {
                    _item.v_AniName = "#f0" + i;
                }
                else
                {
                    _item.v_AniName = "#f" + i;
                }
                _item.v_FaceName = "face" + i + "_1";
                // The list is never cleared here, so each call appends another v_iFaceNum entries.
                m_FaceItemList.Add(_item);
            }

            for (int i = 0; i < m_FaceItemList.Count; i++)
            {
                m_ListView.F_ResetItem(i, true);
            }

            m_ListView.F_UpdateItemList();
        }

        /// <summary>
        /// 每一行初始化
        /// </summary>
        private void OnInitItem(GameObject Obj, int iIndex)
        {
            ChatFaceItem _itemLogic = Obj.GetComponent<ChatFaceItem>();
            // Indexes beyond the face list leave the cell unbound.
            if (null != _itemLogic && iIndex < m_FaceItemList.Count)
            {
                _itemLogic.F_InitItem(m_FaceItemList[iIndex], m_ClickCallBack);
            }
        }

        /// <summary>
        /// 滚动列表
        /// </summary>
        [SerializeField]
        MU.UI.Base.ScrollItemList m_ListView;

        /// <summary>
        /// 表情
        /// </summary>
        List<FaceItem> m_FaceItemList = new List<FaceItem>();

        private ClickChatFaceItemCallBack m_ClickCallBack = null;
    }
}
