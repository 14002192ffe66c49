/*
 * Drives the relations panel, which has recent, friend, enemy and blacklist lists built from the
 * relation model and kept in step through four model messages. Added, updated and removed
 * relations go to a list chosen by their type field, 0 to 3 in that order, and any other type is
 * ignored. Selecting an entry points the embedded private-chat panel at that player. A repeating
 * timer requests relation changes from the server, and destroying the panel resets the model's
 * recent-chat fields.
 */
using MU;
using MU.Common;
using MU.Data.Net;
using UnityEngine;
using static Core.MVC.Notifier;
using Core.Net;
using Core.Panel;
using MU.Relation;
using MU.UI.Chat;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using MU.Define;

namespace MU.UI.Relation
{
    public class PanelRelation : BaseTabPanel
    {
        [SerializeField]
        UILabel m_ChatTitle;
        [SerializeField]
        private StretchList m_RecentList;
        [SerializeField]
        private StretchList m_FriendList;
        [SerializeField]
        private StretchList m_EnermyList;
        [SerializeField]
        private StretchList m_Blacklist;
        [SerializeField]
        private PanelRoleChat m_PanelRoleChat;
        [SerializeField]
        GameObject m_Bottom;

        /// <summary>
        /// The entry that the chat panel currently targets, or null when nothing is selected; when
        /// updates arrive it is matched by player id.
        /// </summary>
        private StretchItem m_SelItem;

        protected override void Awake()
        {
            base.Awake();

            Init(RelationMgr.GetInstance().v_model);

            BindModel(EM_RelationModelMsg.ResRelationAddedMessage, ResRelationAdded);
            BindModel(EM_RelationModelMsg.ResRelationDataMessage, ResRelationData);
            BindModel(EM_RelationModelMsg.ResRelationInfoUpdateMessage, ResRelationInfoUpdate);
            BindModel(EM_RelationModelMsg.ResRelationRemovedMessage, ResRelationRemoved);
        }

        void Start()
        {
            var relationModel = RelationMgr.GetInstance().v_model;

            // Start passes true as the third argument, while ResRelationData rebuilds the same
            // lists with false.
            m_RecentList.F_Init(relationModel.V_RecentList,this,true);
            m_FriendList.F_Init(relationModel.V_FriendList, this,true);
            m_EnermyList.F_Init(relationModel.V_EnermyList, this,true);
            m_Blacklist.F_Init(relationModel.V_Blacklist , this,true);
            // Clears the selection, so the chat title stays empty and the bottom bar hidden until
            // an entry is picked.
            F_SelItem(null);

            //展开对应的列表
            switch (ChatManager.GetInstance().V_ChatModel.m_ChatPrivateIndex)
            {
                // The chat model's private index chooses which list starts expanded; an index
                // outside 0 to 3 leaves every list closed.
                case 0:
                    m_RecentList.F_OpenList();
                    break;
                case 1:
                    m_FriendList.F_OpenList();
                    break;
                case 2:
                    m_EnermyList.F_OpenList();
                    break;
                case 3:
                    m_Blacklist.F_OpenList();
                    break;
            }

            // Calls GetRelationUpdate by name, first after 1 second and then every 10 seconds, so
            // renaming that method silently stops the polling. Unity cancels these invokes when
            // the object is destroyed.
            InvokeRepeating("GetRelationUpdate", 1f, 10f);
        }

        protected override void OnDestroy()
        {
            // The model comes from a shared manager instance and outlives the panel, so its recent
            // chat and player id are reset here before the base teardown.
            RelationMgr.GetInstance().v_model.V_RecentChat = null;
            RelationMgr.GetInstance().v_model.V_RecentPlayerId = 0;
            base.OnDestroy();
        }

        void ResRelationAdded(params object[] p)
        {
            // The message must carry a RelationInfo as its first argument, otherwise the cast
            // throws; the other handlers follow the same rule.
            RelationInfo info = (RelationInfo)p[0];

            switch (info.type)
            {
                case 0:
                    m_RecentList.F_AddRelation(info);
                    m_RecentList.F_UpdateOrder();
                    m_RecentList.F_UpdateNum();
                    break;

                case 1:

                    m_FriendList.F_AddRelation(info);
                    m_FriendList.F_UpdateOrder();
                    m_FriendList.F_UpdateNum();
                    break;

                case 2:
                    m_EnermyList.F_AddRelation(info);
                    m_EnermyList.F_UpdateOrder();
                    m_EnermyList.F_UpdateNum();
                    break;

                case 3:
                    m_Blacklist.F_AddRelation(info);
                    m_Blacklist.F_UpdateOrder();
                    m_Blacklist.F_UpdateNum();
                    break;
            }
        }

        void ResRelationData(params object[] p)
        {
            // A full data message rebuilds all four lists from the model instead of patching
            // single entries.
            RelationModel relationModel = RelationMgr.GetInstance().v_model;
            m_RecentList.F_Init(relationModel.V_RecentList,this,false);
            m_FriendList.F_Init(relationModel.V_FriendList,this,false);
            m_EnermyList.F_Init(relationModel.V_EnermyList,this,false);
            m_Blacklist.F_Init(relationModel.V_Blacklist,this,false);
        }

        void ResRelationInfoUpdate(params object[] p)
        {
            RelationInfo newInfo = (RelationInfo)p[0];

            switch (newInfo.type)
            {
                case 0:
                    m_RecentList.F_UpdateRelation(newInfo);
                    m_RecentList.F_UpdateOrder();
                    m_RecentList.F_UpdateNum();
                    break;

                case 1:

                    m_FriendList.F_UpdateRelation(newInfo);
                    m_FriendList.F_UpdateOrder();
                    m_FriendList.F_UpdateNum();
                    break;

                case 2:
                    m_EnermyList.F_UpdateRelation(newInfo);
                    m_EnermyList.F_UpdateOrder();
                    m_EnermyList.F_UpdateNum();
                    break;

                case 3:
                    m_Blacklist.F_UpdateRelation(newInfo);
                    m_Blacklist.F_UpdateOrder();
                    m_Blacklist.F_UpdateNum();
                    break;
            }

            // If the updated player is the selected one, that player's chat mark is cleared and
            // the chat panel is set again so it picks up the new name and level.
            if (m_SelItem != null && m_SelItem.V_Info.playerId == newInfo.playerId)
            {
                ChatManager.GetInstance().V_ChatModel.F_ClearRoleChatMark(m_SelItem.V_Info.playerId);
                m_PanelRoleChat.F_SetPrivateRole(m_SelItem.V_Info.playerId, m_SelItem.V_Info.playerName, m_SelItem.V_Info.level);
            }
        }

        void ResRelationRemoved(params object[] p)
        {
            RelationInfo info = (RelationInfo)p[0];

            // Removal also calls F_UpdateSel and F_UpdatePos after sorting and counting, which
            // additions and updates do not do.
            switch (info.type)
            {
                case 0:
                    m_RecentList.F_DelRelation(info);
                    m_RecentList.F_UpdateOrder();
                    m_RecentList.F_UpdateNum();
                    m_RecentList.F_UpdateSel();
                    m_RecentList.F_UpdatePos();
                    break;

                case 1:
                    m_FriendList.F_DelRelation(info);
                    m_FriendList.F_UpdateOrder();
                    m_FriendList.F_UpdateNum();
                    m_FriendList.F_UpdateSel();
                    m_FriendList.F_UpdatePos();
                    break;

                case 2:
                    m_EnermyList.F_DelRelation(info);
                    m_EnermyList.F_UpdateOrder();
                    m_EnermyList.F_UpdateNum();
                    m_EnermyList.F_UpdateSel();
                    m_EnermyList.F_UpdatePos();
                    break;

                case 3:
                    m_Blacklist.F_DelRelation(info);
                    m_Blacklist.F_UpdateOrder();
                    m_Blacklist.F_UpdateNum();
                    m_Blacklist.F_UpdateSel();
                    m_Blacklist.F_UpdatePos();
                    break;
            }
        }

        void GetRelationUpdate()
        {
            // Sends the model's stored update time with each poll.
            RelationMgr.GetInstance().v_net.F_ReqRelationInfoUpdateMessage(RelationMgr.GetInstance().v_model.V_UpdateTime);
        }

        public void F_ClearChat()
        {
            if (m_PanelRoleChat != null)
            {
                m_PanelRoleChat.F_ClearChat();
            }
        }

        /// <summary>
        /// Start calls this with null. A non-null item has its mark hidden, its name stored as the
        /// chat model's private name and the chat panel pointed at it, then the title is filled and
        /// the bottom bar shown. Null resets the chat target to id 0 with an empty name.
        /// </summary>
        public void F_SelItem(StretchItem Item)
        {
            m_SelItem = Item;

            if (m_SelItem != null)
            {
                m_SelItem.F_ShowMark(false);
                ChatManager.GetInstance().V_ChatModel.m_ChatPrivateName = m_SelItem.V_Info.playerName;
                m_PanelRoleChat.F_SetPrivateRole(m_SelItem.V_Info.playerId, m_SelItem.V_Info.playerName, m_SelItem.V_Info.level);

                // Every "[#s1]" placeholder in the title text is replaced with the player's name.
                m_ChatTitle.text = RoleInfoText.m_YuDuiHua.Replace("[#s1]", m_SelItem.V_Info.playerName);

                m_Bottom.SetActive(true);
                ChatManager.GetInstance().V_ChatModel.F_ClearRoleChatMark(m_SelItem.V_Info.playerId);
            }
            else
            {
                ChatManager.GetInstance().V_ChatModel.m_ChatPrivateName = string.Empty;
                m_PanelRoleChat.F_SetPrivateRole(0, string.Empty, 0);
                m_ChatTitle.text = string.Empty;
                m_Bottom.SetActive(false);
            }
        }
        
    }
}
