using System.Collections.Generic;
using Core.MVC;
using MU.Define;
using MU.Scence.Battle.Model;
using UnityEngine;

namespace MU.UI.Chat
{
    /// <summary>
    /// The chat page of WinChatView: channel buttons (world, guild, team, private), the lines of the
    /// current channel (ChatModel) and the input box. Send (button or the input's submit) goes
    /// through ChatNetLogic.F_ReqChat, which refuses an empty line; the input is cleared only when a
    /// line went out; the private channel sends to its chosen player, and nothing with none chosen.
    /// The server's echo arrives as ChatResponse and shows through ReceiveChatInfo.
    /// The voice button records while held (ChatVoice) and sends the line on release; a click on a
    /// voice line plays it (its data is asked for the first time).
    /// </summary>
    public class ChatPanel : View
    {
        [SerializeField]
        private UIInput m_Input;
        [SerializeField]
        private UIButton m_SendBtn;
        [SerializeField]
        private UILabel m_ChannelLabel;
        [SerializeField]
        private UIGrid m_Grid;
        [SerializeField]
        private UILabel m_LineTemplate;
        [SerializeField]
        private UIButton m_WorldBtn;
        [SerializeField]
        private UIButton m_GuildBtn;
        [SerializeField]
        private UIButton m_TeamBtn;
        [SerializeField]
        private UIButton m_PrivateBtn;
        [SerializeField]
        private UIEventTrigger m_VoiceBtn;

        private List<GameObject> m_LineObjs = new List<GameObject>();

        private ChatModel V_Model { get { return ChatManager.GetInstance().V_ChatModel; } }

        protected override void Start()
        {
            base.Start();
            Init(V_Model);
            BindModel(EM_ChatEventType.ReceiveChatInfo, OnReceiveChatInfo);
            BindModel(EM_ChatEventType.ChangeChatType, OnChangeChatType);
            BindModel(EM_ChatEventType.ReceivePlayVoice, OnChangeChatType);
            AddClick(m_SendBtn, F_OnClickSend);
            AddClick(m_WorldBtn, delegate { F_SetChannel(EM_ChatType.WORLD); });
            AddClick(m_GuildBtn, delegate { F_SetChannel(EM_ChatType.GROUP); });
            AddClick(m_TeamBtn, delegate { F_SetChannel(EM_ChatType.TEAM); });
            AddClick(m_PrivateBtn, delegate { F_SetChannel(EM_ChatType.ROLE); });
            if (m_Input != null)
            {
                EventDelegate.Add(m_Input.onSubmit, F_OnClickSend);
            }
            if (m_VoiceBtn != null)
            {
                EventDelegate.Add(m_VoiceBtn.onPress, F_OnPressVoice);
                EventDelegate.Add(m_VoiceBtn.onRelease, F_OnReleaseVoice);
            }
            if (m_LineTemplate != null)
            {
                m_LineTemplate.gameObject.SetActive(false);
            }
            F_Refresh();
        }

        public void F_OnPressVoice()
        {
            EM_ChatType type = V_Model.m_ChatUIType;
            if (type == EM_ChatType.ROLE && PrivateTarget() <= 0)
            {
                return;
            }
            ChatVoice.GetInstance().F_StartRecord(null, type, type == EM_ChatType.ROLE ? PrivateTarget() : 0);
        }

        public void F_OnReleaseVoice()
        {
            ChatVoice.GetInstance().F_StopRecord();
        }

        private static void AddClick(UIButton pBtn, EventDelegate.Callback pCall)
        {
            if (pBtn != null)
            {
                EventDelegate.Add(pBtn.onClick, pCall);
            }
        }

        /// <summary>
        /// The channel to show and send on; the private channel keeps the model's private target.
        /// </summary>
        public void F_SetChannel(EM_ChatType pType)
        {
            V_Model.F_ChangeChatType(pType, V_Model.m_ChatPrivateName, V_Model.m_ChatPrivateId);
        }

        public void F_OnClickSend()
        {
            if (m_Input == null)
            {
                return;
            }
            EM_ChatType type = V_Model.m_ChatUIType;
            long target = type == EM_ChatType.ROLE ? PrivateTarget() : 0;
            // With no private target chosen nothing is sent: the private page shows no input then
            // (PanelRelation.F_SelItem).
            if (type == EM_ChatType.ROLE && target <= 0)
            {
                return;
            }
            if (ChatManager.GetInstance().V_ChatNetLogic.F_ReqChat(type, target, m_Input.value))
            {
                m_Input.value = string.Empty;
            }
        }

        /// <summary>
        /// The private channel's target: the player chosen on the private page (PanelRelation.F_SelItem,
        /// also after a member's or friend's talk action opens it); none once the choice is cleared
        /// (its name emptied).
        /// </summary>
        private long PrivateTarget()
        {
            return string.IsNullOrEmpty(V_Model.m_ChatPrivateName) ? 0 : V_Model.m_ChatPrivateId;
        }

        private void OnReceiveChatInfo(params object[] args)
        {
            ChatInfo info = args.Length > 0 ? args[0] as ChatInfo : null;
            if (info == null || info.V_chattype == V_Model.m_ChatUIType)
            {
                F_Refresh();
            }
        }

        private void OnChangeChatType(params object[] args)
        {
            F_Refresh();
        }

        /// <summary>
        /// "[channel] name: text" for each line of the current channel, oldest first.
        /// </summary>
        public void F_Refresh()
        {
            EM_ChatType type = V_Model.m_ChatUIType;
            if (m_ChannelLabel != null)
            {
                m_ChannelLabel.text = type == EM_ChatType.ROLE && !string.IsNullOrEmpty(V_Model.m_ChatPrivateName)
                    ? type + " " + V_Model.m_ChatPrivateName : type.ToString();
            }
            for (int i = 0; i < m_LineObjs.Count; i++)
            {
                Destroy(m_LineObjs[i]);
            }
            m_LineObjs.Clear();
            if (m_LineTemplate == null)
            {
                return;
            }
            List<ChatInfo> lines = V_Model.F_GetChatList(type);
            GameObject parent = m_Grid != null ? m_Grid.gameObject : m_LineTemplate.transform.parent.gameObject;
            for (int i = 0; i < lines.Count; i++)
            {
                GameObject go = NGUITools.AddChild(parent, m_LineTemplate.gameObject);
                go.name = "line" + i;
                go.SetActive(true);
                ChatInfo info = lines[i];
                string text = info.V_condition;
                if (info.V_VoiceMsgId > 0)
                {
                    // A line whose voice has been fetched and played is marked "(played)".
                    text = "(" + info.V_VoiceMsgTime + "s" + (info.V_VoicePlay ? ", played" : string.Empty) + ") "
                        + (string.IsNullOrEmpty(text) ? Localization.Get("chat_YuYinText") : text);
                    UIEventListener.Get(go).onClick = delegate (GameObject g)
                    {
                        V_Model.F_GetVoiceData(info.V_VoiceMsgId, info).F_PlayVoice();
                    };
                }
                go.GetComponent<UILabel>().text = "[" + info.V_chattype + "] " + V_Model.F_GetChatPlayerName(info) + ": " + text;
                m_LineObjs.Add(go);
            }
            if (m_Grid != null)
            {
                m_Grid.Reposition();
            }
        }
    }
}
