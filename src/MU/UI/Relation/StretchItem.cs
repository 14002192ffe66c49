using MU.Data.Net;
using MU.UI.Chat;
using UnityEngine;

namespace MU.UI.Relation
{
    /// <summary>
    /// One player row of a StretchList (recent contacts, friends, enemies, blocked): head by job,
    /// name, level, online state, the count of unread private messages from the player, and the
    /// selection background. Its object name is its order key, which the list's grid sorts by.
    /// A click selects it in its list.
    /// </summary>
    public class StretchItem : BaseMonoBehaviour
    {
        [SerializeField]
        private UISprite m_Icon;
        [SerializeField]
        private UILabel m_NameLabel;
        [SerializeField]
        private UILabel m_LvLabel;
        /// <summary>Shown over the head while the player is offline.</summary>
        [SerializeField]
        private GameObject m_OfflineMask;
        [SerializeField]
        private GameObject m_SelBack;
        /// <summary>Unread private messages mark, with their count.</summary>
        [SerializeField]
        private GameObject m_Mark;
        [SerializeField]
        private UILabel m_MarkNum;

        private RelationInfo m_Info;
        private StretchList m_List;
        private int m_iOrder;

        public RelationInfo V_Info
        {
            get { return m_Info; }
        }

        /// <summary>
        /// Order in the list (0 chat partner, 1.. online, 1001.. offline); the object is named by
        /// it for the grid's sort.
        /// </summary>
        public int V_iOrder
        {
            get { return m_iOrder; }
            set
            {
                m_iOrder = value;
                gameObject.name = value.ToString();
            }
        }

        /// <summary>
        /// Shows a player; pRecent marks a row of the recent contacts list.
        /// </summary>
        public void F_Init(RelationInfo pInfo, StretchList pList, bool pRecent = false)
        {
            m_Info = pInfo;
            m_List = pList;
            if (m_NameLabel != null)
            {
                m_NameLabel.text = pInfo.playerName;
            }
            if (m_LvLabel != null)
            {
                m_LvLabel.text = string.Format("Lv.{0}", pInfo.level);
            }
            if (m_Icon != null)
            {
                m_Icon.spriteName = string.Format("tx_{0}", pInfo.job);
                m_Icon.color = pInfo.onlineStatus > 0 ? Color.white : Color.gray;
            }
            if (m_OfflineMask != null)
            {
                m_OfflineMask.SetActive(pInfo.onlineStatus <= 0);
            }
            F_UpdateMark();
        }

        public void F_ShowSelBack(bool pShow)
        {
            if (m_SelBack != null)
            {
                m_SelBack.SetActive(pShow);
            }
        }

        /// <summary>
        /// Shows the unread mark with the chat model's count for the player (hidden at 0).
        /// </summary>
        public void F_UpdateMark()
        {
            int markCount = m_Info != null ? ChatManager.GetInstance().V_ChatModel.F_GetRoleChatMark(m_Info.playerId) : 0;
            F_ShowMark(markCount > 0);
            if (m_MarkNum != null && markCount > 0)
            {
                m_MarkNum.text = markCount.ToString();
            }
        }

        public void F_ShowMark(bool pShow)
        {
            if (m_Mark != null)
            {
                m_Mark.SetActive(pShow);
            }
        }

        private void OnClick()
        {
            if (m_List != null)
            {
                m_List.F_SelItem(this);
            }
        }
    }
}
