using System.Collections.Generic;
using MU.Define;
using MU.UI.Chat;
using UnityEngine;

namespace MU.Scence.Battle.Model
{
    /// <summary>
    /// Chat state: the received lines (world, guild, team, private...), the channel filters the
    /// chat settings page edits, the private-chat target and unread marks, and the input history.
    /// ChatNetLogic fills it from the server; the chat views bind to its EM_ChatEventType events.
    /// </summary>
    public class ChatModel : Core.MVC.Model
    {
        /// <summary>
        /// 聊天缓存条数上限
        /// </summary>
        public int v_ChatCacheMax = 50;
        /// <summary>
        /// 输入历史条数上限
        /// </summary>
        public int v_InputCacheMax = 10;

        private List<ChatInfo> m_ChatList = new List<ChatInfo>();
        private List<ChatCache> m_InputCacheList = new List<ChatCache>();
        private Dictionary<long, int> m_RoleChatMark = new Dictionary<long, int>();

        /// <summary>
        /// 当前聊天界面频道
        /// </summary>
        public EM_ChatType m_ChatUIType = EM_ChatType.WORLD;
        /// <summary>
        /// 私聊对象名
        /// </summary>
        public string m_ChatPrivateName = string.Empty;
        public long m_ChatPrivateId;
        /// <summary>
        /// 私聊界面展开的列表 0最近 1好友 2仇人 3黑名单
        /// </summary>
        public int m_ChatPrivateIndex;
        /// <summary>
        /// 变声类型
        /// </summary>
        public byte m_VoiceType;
        public bool isHostFunctionOpen;

        // 主界面频道过滤
        public bool v_ShowSystem = true;
        public bool v_ShowWorld = true;
        public bool v_ShowSystemTeam = true;
        public bool v_ShowTeam = true;
        public bool v_ShowLaBa = true;
        public bool v_ShowGroup = true;
        public bool v_ShowMap = true;
        public bool v_ShowAlliance = true;
        public bool v_ShowGlobalWorld = true;
        public bool v_ShowHost = true;

        public List<ChatInfo> V_ChatList { get { return m_ChatList; } }

        public List<ChatCache> V_InputCacheList { get { return m_InputCacheList; } }

        /// <summary>
        /// Lines of one channel (ALL = every line), oldest first.
        /// </summary>
        public List<ChatInfo> F_GetChatList(EM_ChatType type)
        {
            if (type == EM_ChatType.ALL)
            {
                return new List<ChatInfo>(m_ChatList);
            }
            return m_ChatList.FindAll(c => c.V_chattype == type);
        }

        /// <summary>
        /// Whether the main-UI chat shows a channel, by the settings page filters. Private lines
        /// always show.
        /// </summary>
        public bool F_IsShowInMain(EM_ChatType type)
        {
            switch (type)
            {
                case EM_ChatType.SYSTEM: return v_ShowSystem;
                case EM_ChatType.WORLD: return v_ShowWorld;
                case EM_ChatType.SYSTEMTEAM: return v_ShowSystemTeam;
                case EM_ChatType.TEAM: return v_ShowTeam;
                case EM_ChatType.HORN: return v_ShowLaBa;
                case EM_ChatType.GROUP: return v_ShowGroup;
                case EM_ChatType.MAP: return v_ShowMap;
                case EM_ChatType.Alliance: return v_ShowAlliance;
                case EM_ChatType.GLOBALWORLD: return v_ShowGlobalWorld;
                case EM_ChatType.HOST: return v_ShowHost;
                default: return true;
            }
        }

        /// <summary>
        /// A received line: kept (oldest dropped past v_ChatCacheMax), marked unread when it is a
        /// private line from someone else, and passed to the views.
        /// </summary>
        public void SetChatInfo(ChatInfo info)
        {
            if (info == null)
            {
                return;
            }
            info.V_ShowMainUI = F_IsShowInMain(info.V_chattype);
            m_ChatList.Add(info);
            while (m_ChatList.Count > v_ChatCacheMax)
            {
                m_ChatList.RemoveAt(0);
            }
            if (info.V_chattype == EM_ChatType.ROLE && BattleMgr.GetInstance().V_UserModel != null
                && info.V_chater != BattleMgr.GetInstance().V_UserModel.V_ID)
            {
                int n;
                m_RoleChatMark.TryGetValue(info.V_chater, out n);
                m_RoleChatMark[info.V_chater] = n + 1;
                Refresh(EM_ChatEventType.ChangeNewMsg, info.V_chater);
            }
            if (info.V_chattype == EM_ChatType.HORN)
            {
                Refresh(EM_ChatEventType.ReceiveLaBaChatInfo, info);
            }
            Refresh(EM_ChatEventType.ReceiveChatInfo, info);
        }

        /// <summary>
        /// Text recognised for a voice line (111107) is attached to that line.
        /// </summary>
        public void F_SetVoiceText(long vid, string text)
        {
            for (int i = m_ChatList.Count - 1; i >= 0; i--)
            {
                if (m_ChatList[i].V_VoiceMsgId == vid)
                {
                    m_ChatList[i].V_condition = text;
                    Refresh(EM_ChatEventType.ReceiveVoiceText, m_ChatList[i]);
                    return;
                }
            }
        }

        private Dictionary<long, ChatVoiceData> m_VoiceDatas = new Dictionary<long, ChatVoiceData>();

        /// <summary>
        /// The voice record of a voice line, created (with its line) the first time.
        /// </summary>
        public ChatVoiceData F_GetVoiceData(long vid, ChatInfo info)
        {
            ChatVoiceData data;
            if (!m_VoiceDatas.TryGetValue(vid, out data))
            {
                data = new ChatVoiceData();
                data.F_Init(vid, info);
                m_VoiceDatas[vid] = data;
            }
            else if (info != null)
            {
                data.m_ChatInfo = info;
            }
            return data;
        }

        public void F_OnVoicePlay(ChatVoiceData data)
        {
            Refresh(EM_ChatEventType.ReceivePlayVoice, data);
        }

        public int F_GetRoleChatMark(long playerId)
        {
            int n;
            m_RoleChatMark.TryGetValue(playerId, out n);
            return n;
        }

        public void F_ClearRoleChatMark(long playerId)
        {
            if (m_RoleChatMark.Remove(playerId))
            {
                Refresh(EM_ChatEventType.ChangeNewMsg, playerId);
            }
        }

        /// <summary>
        /// Switches the chat window's channel; ROLE takes the private target.
        /// </summary>
        public void F_ChangeChatType(EM_ChatType type, string name, long playerId = 0)
        {
            m_ChatUIType = type;
            if (type == EM_ChatType.ROLE)
            {
                m_ChatPrivateName = name ?? string.Empty;
                m_ChatPrivateId = playerId;
            }
            Refresh(EM_ChatEventType.ChangeChatType, type, name);
        }

        public void F_ShowMainChat(bool show)
        {
            Refresh(show ? EM_ChatEventType.ShowMainChat : EM_ChatEventType.HideMainChat);
        }

        /// <summary>
        /// The sender's name as shown: a sender from another server carries the server name.
        /// </summary>
        public string F_GetChatPlayerName(ChatInfo info)
        {
            if (info == null)
            {
                return string.Empty;
            }
            if (!string.IsNullOrEmpty(info.V_ServerName) && BattleMgr.GetInstance().V_UserModel != null
                && info.V_ServerName != BattleMgr.GetInstance().V_UserModel.V_RealServerName)
            {
                return "[" + info.V_ServerName + "]" + info.V_chatername;
            }
            return info.V_chatername;
        }

        /// <summary>
        /// Shows the world-chat title sprite (child "title") of a line, or hides it for 0.
        /// </summary>
        public void F_SetWorldChatTitle(GameObject go, int titleId)
        {
            if (go == null)
            {
                return;
            }
            Transform title = go.transform.Find("title");
            if (title != null)
            {
                title.gameObject.SetActive(titleId > 0);
            }
        }

        /// <summary>
        /// Remembers a sent line for the input history; the same text is not kept twice and the
        /// oldest goes past v_InputCacheMax.
        /// </summary>
        public void F_AddInputCache(ChatCache cache)
        {
            if (cache == null || string.IsNullOrEmpty(cache.v_Content))
            {
                return;
            }
            m_InputCacheList.RemoveAll(c => c.v_Content == cache.v_Content);
            m_InputCacheList.Insert(0, cache);
            while (m_InputCacheList.Count > v_InputCacheMax)
            {
                m_InputCacheList.RemoveAt(m_InputCacheList.Count - 1);
            }
        }
    }
}
