/*
 * Holds the player's relation lists (recent, friend, enemy, blacklist and pending friend
 * requests), keeps them in step with server messages and raises EM_RelationModelMsg refreshes for
 * the UI. A relation's type selects its list: 0 recent, 1 friend, 2 enemy, 3 blacklist.
 * F_InitRelation loads the lists, and F_RelationAdd, F_RelationInfoUpdate and F_RelationInfoRemove
 * apply later changes. F_AddRecent stages a chat partner who is not yet listed in V_RecentChat,
 * and F_RelationAdd clears that staged entry when the same player is added.
 */
using Core.MVC;
using Core.Panel;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Tool;
using MU.UI;
using MU.UI.Chat;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MU.Scence.Battle.Model
{
    public class RelationModel : Core.MVC.Model
    {
        /// <summary>
        /// The list getters hand out these lists themselves, so callers that add or remove through
        /// them change the model directly.
        /// </summary>
        private List<RelationInfo> m_RecentList = new List<RelationInfo>();

        private List<RelationInfo> m_FriendList = new List<RelationInfo>();

        private List<RelationInfo> m_EnermyList = new List<RelationInfo>();

        private List<RelationInfo> m_Blacklist = new List<RelationInfo>();

        private List<RelationInfo> m_Applylist = new List<RelationInfo>();

        private long m_RecentPlayerId;

        /// <summary>
        /// Staged recent-chat partner created by F_AddRecent for a player not yet in the recent
        /// list; it is not added to m_RecentList here.
        /// </summary>
        private RelationInfo m_RecentChat;

        /// <summary>
        /// Server timestamp of the relation data, set by F_InitRelation and by updates that carry a
        /// positive time.
        /// </summary>
        private long m_UpdateTime;

        /// <summary>
        /// -1 means the limit has not been read yet; each Max property loads its value from a
        /// global config entry on first use and caches it. If the entry is missing the field stays
        /// -1, and the lookup is repeated on every access.
        /// </summary>
        private int m_iRecentMaxNum = -1;

        private int m_iFriendMaxNum = -1;

        private int m_iEnermyMaxNum = -1;

        private int m_iBlackMaxNum = -1;

        public int V_RecentMaxNum
        {
            get
            {
                if (m_iRecentMaxNum == -1)
                {
                    CGlobal cglobal = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(637);
                    if (cglobal != null)
                    {
                        m_iRecentMaxNum = cglobal.q_int_value;
                    }
                }
                return m_iRecentMaxNum;
            }
        }

        public int V_FriendMaxNum
        {
            get
            {
                if (m_iFriendMaxNum == -1)
                {
                    CGlobal cglobal = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(638);
                    if (cglobal != null)
                    {
                        m_iFriendMaxNum = cglobal.q_int_value;
                    }
                }
                return m_iFriendMaxNum;
            }
        }

        public int V_EnermyMaxNum
        {
            get
            {
                if (m_iEnermyMaxNum == -1)
                {
                    CGlobal cglobal = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(639);
                    if (cglobal != null)
                    {
                        m_iEnermyMaxNum = cglobal.q_int_value;
                    }
                }
                return m_iEnermyMaxNum;
            }
        }

        public int V_BlackMaxNum
        {
            get
            {
                if (m_iBlackMaxNum == -1)
                {
                    CGlobal cglobal = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(640);
                    if (cglobal != null)
                    {
                        m_iBlackMaxNum = cglobal.q_int_value;
                    }
                }
                return m_iBlackMaxNum;
            }
        }

        public List<RelationInfo> V_RecentList
        {
            get
            {
                return m_RecentList;
            }
        }

        public List<RelationInfo> V_FriendList
        {
            get
            {
                return m_FriendList;
            }
        }

        public List<RelationInfo> V_EnermyList
        {
            get
            {
                return m_EnermyList;
            }
        }

        public List<RelationInfo> V_Blacklist
        {
            get
            {
                return m_Blacklist;
            }
        }

        public List<RelationInfo> V_Applylist
        {
            get
            {
                return m_Applylist;
            }
        }

        public long V_RecentPlayerId
        {
            get
            {
                return this.m_RecentPlayerId;
            }
            set
            {
                this.m_RecentPlayerId = value;
            }
        }

        public RelationInfo V_RecentChat
        {
            get
            {
                return this.m_RecentChat;
            }
            set
            {
                this.m_RecentChat = value;
            }
        }

        public long V_UpdateTime
        {
            get
            {
                return this.m_UpdateTime;
            }
        }

        /// <summary>
        /// A request from a player already in the apply list is ignored. New entries are stored as
        /// type 1 and online. The entry is added either way, but the refresh announcing it is
        /// raised only when the main UI window and its queue tip exist.
        /// </summary>
        public void F_AddApply(ResFriendProposalMessage rf)
        {
            for (int i = 0; i < V_Applylist.Count; i++)
            {
                if (V_Applylist[i].playerId == rf.playerId)
                {
                    return;
                }
            }
            RelationInfo item = new RelationInfo();
            item.type = 1;
            item.playerId = rf.playerId;
            item.playerName = rf.playerName;
            item.job = rf.job;
            item.level = rf.level;
            item.onlineStatus = 1;
            V_Applylist.Add(item);
            MainUIView win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MainUIView;
            if (win != null && win.V_QueueTip != null)
            {
                win.V_QueueTip.F_InsertTip(EM_QueueTip.RelationApplyMsg);
                this.Refresh(EM_RelationModelMsg.ResFriendProposalMessage, new object[]
                {
                    item
                });
            }
        }

        /// <summary>
        /// Takes the message's lists as the model's own instead of copying them, so later adds and
        /// removals edit those lists, and a list obtained earlier from a getter no longer reflects
        /// the model. The apply list is kept as it was.
        /// </summary>
        public void F_InitRelation(ResRelationDataMessage Info)
        {
            m_RecentList = Info.recent;
            m_FriendList = Info.friend;
            m_EnermyList = Info.enermy;
            m_Blacklist = Info.blacklist;
            m_UpdateTime = Info.updateTime;
            Refresh(EM_RelationModelMsg.ResRelationDataMessage);
        }

        /// <summary>
        /// No refresh is raised. The newest time in the recent list is found first so an existing
        /// entry can be given the largest time: with times 5, 9 and 3 it gets 10. An existing entry
        /// is updated in place and V_RecentChat is cleared; an unknown player gets a new type 0
        /// entry held only in V_RecentChat.
        /// </summary>
        public void F_AddRecent(long playerId, string playerName, int iJob, int iLevel, int iNewTitle, bool bOnLine, bool bCrossRelation = false, string serverName = "")
        {
            long lTime = 0L;
            this.m_RecentChat = null;
            this.m_RecentPlayerId = playerId;
            for (int i = 0; i < this.m_RecentList.Count; i++)
            {
                if (this.m_RecentList[i].playerId == playerId)
                {
                    this.m_RecentChat = this.m_RecentList[i];
                }
                if (this.m_RecentList[i].time > lTime)
                {
                    lTime = this.m_RecentList[i].time;
                }
            }
            if (this.m_RecentChat != null)
            {
                this.m_RecentChat.playerName = playerName;
                this.m_RecentChat.job = iJob;
                this.m_RecentChat.level = iLevel;
                this.m_RecentChat.onlineStatus = (bOnLine ? (byte)1 : (byte)0);
                this.m_RecentChat.time = lTime + 1L;
                this.m_RecentChat.newTitleId = iNewTitle;
                this.m_RecentChat.crossRelation = bCrossRelation;
                this.m_RecentChat.serverName = serverName;
                this.m_RecentChat = null;
            }
            else
            {
                this.m_RecentChat = new RelationInfo();
                this.m_RecentChat.type = 0;
                this.m_RecentChat.playerId = playerId;
                this.m_RecentChat.playerName = playerName;
                this.m_RecentChat.job = iJob;
                this.m_RecentChat.level = iLevel;
                this.m_RecentChat.onlineStatus = (bOnLine ? (byte)1 : (byte)0);
                this.m_RecentChat.newTitleId = iNewTitle;
                this.m_RecentChat.crossRelation = bCrossRelation;
                this.m_RecentChat.serverName = serverName;
            }
        }

        /// <summary>
        /// Cross-server variant. An existing recent entry is updated through CopyRelationInfo, so
        /// its serverName stays as it was, and the refresh carries the incoming Info. An unknown
        /// player is appended to the recent list as Info itself, whatever its type.
        /// </summary>
        public void F_RelationAdd_KF(RelationInfo Info)
        {
            int ind = -1;
            for (int i = 0; i < V_RecentList.Count; i++)
            {
                if (V_RecentList[i].playerId == Info.playerId)
                {
                    ind = i;
                    break;
                }
            }
            if (ind >= 0)
            {
                CopyRelationInfo(Info, V_RecentList[ind]);
                Refresh(EM_RelationModelMsg.ResRelationInfoUpdateMessage, new object[]
                {
                    Info
                });
            }
            else
            {
                m_RecentList.Add(Info);
                F_RefreshEvent(EM_RelationModelMsg.ResRelationAlreadyAddRelationMessage, new object[]    
                    {
                        Info
                    });
            }
        }

        /// <summary>
        /// Types outside 0 to 3 go into no list, yet they still clear a matching apply entry and
        /// raise the added event. Only the first apply entry for the player is removed.
        /// </summary>
        public void F_RelationAdd(RelationInfo Info)
        {
            switch (Info.type)
            {
                case 0:
                    m_RecentList.Add(Info);
                    break;
                case 1:
                    m_FriendList.Add(Info);
                    break;
                case 2:
                    m_EnermyList.Add(Info);
                    break;
                case 3:
                    m_Blacklist.Add(Info);
                    break;
            }
            for (int i = 0; i < V_Applylist.Count; i++)
            {
                if (Info.playerId == V_Applylist[i].playerId)
                {
                    V_Applylist.RemoveAt(i);
                    break;
                }
            }
            Refresh(EM_RelationModelMsg.ResRelationAddedMessage, new object[]
            {
                Info
            });
            // The staged chat partner from F_AddRecent is reported as removed and then cleared,
            // since the player now has a stored entry.
            if (m_RecentChat != null && m_RecentChat.playerId == Info.playerId)
            {
                Refresh(EM_RelationModelMsg.ResRelationRemovedMessage, new object[]
                {
                    m_RecentChat
                });
                m_RecentChat = null;
            }
        }

        /// <summary>
        /// A zero or negative lUpdateTime keeps the stored time. Each incoming entry is matched by
        /// playerId in the list for its type and copied onto the stored entry, which is then sent
        /// with the refresh. Entries with no match are skipped without an event.
        /// </summary>
        public void F_RelationInfoUpdate(List<RelationInfo> vlist, long lUpdateTime)
        {
            if (lUpdateTime > 0L)
            {
                m_UpdateTime = lUpdateTime;
            }
            List<RelationInfo> vInfoList = null;
            for (int i = 0; i < vlist.Count; i++)
            {
                switch (vlist[i].type)
                {
                    case 0:
                        vInfoList = m_RecentList;
                        break;
                    case 1:
                        vInfoList = m_FriendList;
                        break;
                    case 2:
                        vInfoList = m_EnermyList;
                        break;
                    case 3:
                        vInfoList = m_Blacklist;
                        break;
                }
                for (int j = 0; j < vInfoList.Count; j++)
                {
                    if (vInfoList[j].playerId == vlist[i].playerId)
                    {
                        CopyRelationInfo(vlist[i], vInfoList[j]);
                        Refresh(EM_RelationModelMsg.ResRelationInfoUpdateMessage, new object[]
                        {
                            vInfoList[j]
                        });
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Removes only the first entry with that playerId and sends the removed object with the
        /// refresh; a player who is not in the list changes nothing.
        /// </summary>
        public void F_RelationInfoRemove(byte bType, long lPlayerId)
        {
            List<RelationInfo> vInfoList = null;
            switch (bType)
            {
                case 0:
                    vInfoList = m_RecentList;
                    break;

                case 1:
                    vInfoList = m_FriendList;
                    break;
                case 2:
                    vInfoList = m_EnermyList;
                    break;
                case 3:
                    vInfoList = m_Blacklist;
                    break;
            }
            for (int i = 0; i < vInfoList.Count; i++)
            {
                if (vInfoList[i].playerId == lPlayerId)
                {
                    RelationInfo info = vInfoList[i];
                    vInfoList.RemoveAt(i);
                    Refresh(EM_RelationModelMsg.ResRelationRemovedMessage, new object[]
                    {
                        info
                    });
                    break;
                }
            }
        }

        /// <summary>
        /// Copies the display fields onto an existing entry; the target keeps its own playerId,
        /// type and serverName.
        /// </summary>
        public void CopyRelationInfo(RelationInfo from, RelationInfo to)
        {
            to.type = to.type;
            to.job = from.job;
            to.level = from.level;
            to.onlineStatus = from.onlineStatus;
            to.playerName = from.playerName;
            to.time = from.time;
            to.newTitleId = from.newTitleId;
            to.crossRelation = from.crossRelation;
        }

        /// <summary>
        /// Linear search of the friend list by playerId; F_HasBlack does the same over the
        /// blacklist.
        /// </summary>
        public bool F_HasFriend(long PlayerId)
        {
            for (int i = 0; i < this.m_FriendList.Count; i++)
            {
                if (PlayerId == this.m_FriendList[i].playerId)
                {
                    return true;
                }
            }
            return false;
        }

        public bool F_HasBlack(long PlayerId)
        {
            for (int i = 0; i < this.m_Blacklist.Count; i++)
            {
                if (PlayerId == this.m_Blacklist[i].playerId)
                {
                    return true;
                }
            }
            return false;
        }

        //是否过滤其他阵营发来的消息（临时过滤器）
        public bool F_ExtraFilterPlayerMsg(int chatType, long pid)
        {
            // Outside a Titans battle this returns false. Inside one it returns true for every
            // chat type other than 10 and 3, and for those two types it returns true when
            // F_GetPlayerCamp gives 0 for the sender.
            if (TitansWarMgr.GetInstance().V_Model.F_IsInTitansBattle())
            {
                if (chatType != 10 && chatType != 3)
                {
                    return true;
                }
                int camp = TitansWarMgr.GetInstance().V_Model.F_GetPlayerCamp(pid);
                if (camp == 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Drops every cross-server entry from the recent list in place without raising a refresh.
        /// The index advances only when an entry is kept, so neighbours are not skipped: [A cross,
        /// B cross, C] removes A and then B at index 0, then keeps C.
        /// </summary>
        public void F_ClearRecent_KF()
        {
            int i = 0;
            while (i < V_RecentList.Count)
            {
                if (V_RecentList[i].crossRelation)
                {
                    V_RecentList.RemoveAt(i);
                }
                else
                {
                    i++;
                }
                
            }
        }



        /// <summary>
        /// Empties the list contents, which after F_InitRelation are the lists taken from the
        /// server message. The cached limits, update time, recent player id and staged chat are
        /// left as they were.
        /// </summary>
        public void F_Release()
        {
            m_RecentList.Clear();
            m_FriendList.Clear();
            m_EnermyList.Clear();
            m_Blacklist.Clear();
            m_Applylist.Clear();
        }

        /// <summary>
        /// Public entry to Refresh, used by F_RelationAdd_KF and open to other callers that need to
        /// raise a relation event through this model.
        /// </summary>
        public void F_RefreshEvent(System.Enum attribute, params object[] e)
        {
            this.Refresh(attribute, e);
        }
    }
}
