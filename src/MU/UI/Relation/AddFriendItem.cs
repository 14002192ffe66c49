/*
 * Shows one recommended player in an add-friend list and switches it between three states: add
 * button, pending mark and already-friend mark. F_Refresh fills the name, level and job icon, then
 * checks the relation model's friend list to pick the state. The F_Show* methods change the state
 * later, each leaving exactly one of the three visible, and OnAddFriend sends the add request for
 * the stored player id.
 */
using MU.Common;
using MU.Data.Net;
using UnityEngine;

namespace MU.UI.Relation
{
    public class AddFriendItem : BaseMonoBehaviour
    {
        [SerializeField]
        private UISprite m_Icon;
        [SerializeField]
        private UILabel m_NameLabel;
        [SerializeField]
        private UISprite m_LvSp;
        [SerializeField]
        private UILabel m_LvLabel;
        [SerializeField]
        private GameObject m_AddBtn;
        [SerializeField]
        private GameObject m_HasAddMark;
        [SerializeField]
        private GameObject m_AlreadyAddMark;
        /// <summary>
        /// Set by F_Refresh and read by OnAddFriend, so a click before the first refresh sends the
        /// long default of 0.
        /// </summary>
        [HideInInspector]
        public long V_PlayerId;

        public UISprite V_bg;

        public void F_Refresh(RecommendFriendInfo info)
        {
            // Start from the add-button state, because an item can be refreshed with a different
            // player; the friend check below overrides it when it finds a match.
            m_HasAddMark.SetActive(false);
            m_AlreadyAddMark.SetActive(false);
            m_AddBtn.SetActive(true);

            V_PlayerId = info.playerId;
            // Only the part after the first dot is shown: "a.Bob" shows "Bob", and so does
            // "a.Bob.c". A name with no dot leaves the label's previous text in place.
            string[] nArray = info.playerName.Split('.');
            if (nArray.Length > 1)
                m_NameLabel.text = nArray[1];

            m_LvLabel.text = string.Format("Lv.{0}", info.level);
            Util.F_SetLevelState(info.level, m_LvSp, m_LvLabel);
            m_Icon.spriteName = string.Format("tx_{0}", info.job);
            // Linear scan of the friend list by player id; the first match shows the
            // already-friend mark, hides the button and ends the loop.
            for (int i = 0; i < MU.Relation.RelationMgr.GetInstance().v_model.V_FriendList.Count; i++)
            {
                if (V_PlayerId ==
                    MU.Relation.RelationMgr.GetInstance().v_model.V_FriendList[i].playerId)
                {
                    m_AlreadyAddMark.SetActive(true);
                    m_AddBtn.SetActive(false);
                    break;
                }
            }
        }

        public void F_ShowAlreadyAddMark()
        {
            m_AlreadyAddMark.SetActive(true);
            m_HasAddMark.SetActive(false);
            m_AddBtn.SetActive(false);
        }

        public void F_ShowHasAddMark()
        {
            m_AlreadyAddMark.SetActive(false);
            m_HasAddMark.SetActive(true);
            m_AddBtn.SetActive(false);
        }

        public void F_ShowRemoveMark()
        {
            m_AlreadyAddMark.SetActive(false);
            m_HasAddMark.SetActive(false);
            m_AddBtn.SetActive(true);
        }

        public void OnAddFriend()
        {
            MU.Relation.RelationMgr.GetInstance().v_net.F_ReqAddRelationMessage(V_PlayerId, string.Empty, 1);
        }
    }
}
