/*
 * Shows, from the shared ChatModel, the private-channel lines between the user and one selected
 * player. F_SetPrivateRole picks that player, points the model's chat type and private target at
 * them and clears their unread mark. F_Refresh then rebuilds the rows from the model's ROLE list,
 * keeping only lines with that player. Incoming chat events redraw only for such lines, and
 * sending goes through ChatNetLogic.F_ReqChat.
 */
using System.Collections.Generic;
using Core.MVC;
using MU.Define;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using UnityEngine;

namespace MU.UI.Chat
{
    /// <summary>
    /// 私聊 page of the friends window (PanelRelation): the private lines between the user and the
    /// selected player, with an input to write to them. F_SetPrivateRole(0, "", 0) means no player
    /// is selected: nothing is shown and nothing can be sent.
    /// </summary>
    public class PanelRoleChat : View
    {
        [SerializeField]
        private UILabel m_NameLabel;
        [SerializeField]
        private UIInput m_Input;
        [SerializeField]
        private UIButton m_SendBtn;
        [SerializeField]
        private UIGrid m_Grid;
        [SerializeField]
        private UILabel m_LineTemplate;

        /// <summary>
        /// Zero or less means no player is selected; send, redraw and mark clearing all check it.
        /// </summary>
        private long m_PlayerId;
        private string m_PlayerName = string.Empty;
        private int m_PlayerLevel;
        private List<GameObject> m_LineObjs = new List<GameObject>();

        public long V_PlayerId { get { return m_PlayerId; } }

        private ChatModel V_Model { get { return ChatManager.GetInstance().V_ChatModel; } }

        protected override void Start()
        {
            base.Start();
            Init(V_Model);
            BindModel(EM_ChatEventType.ReceiveChatInfo, OnReceiveChatInfo);
            if (m_SendBtn != null)
            {
                EventDelegate.Add(m_SendBtn.onClick, F_OnClickSend);
            }
            if (m_Input != null)
            {
                EventDelegate.Add(m_Input.onSubmit, F_OnClickSend);
            }
            if (m_LineTemplate != null)
            {
                m_LineTemplate.gameObject.SetActive(false);
            }
            F_Refresh();
        }

        public void F_SetPrivateRole(long pPlayerId, string pName, int pLevel)
        {
            m_PlayerId = pPlayerId;
            m_PlayerName = pName ?? string.Empty;
            m_PlayerLevel = pLevel;
            // Only a positive id changes the model, so clearing the selection leaves the model's
            // chat type and private target as they were.
            if (m_PlayerId > 0)
            {
                V_Model.F_ChangeChatType(EM_ChatType.ROLE, m_PlayerName, m_PlayerId);
                // The conversation is now on screen, so the player's unread mark is dropped.
                V_Model.F_ClearRoleChatMark(m_PlayerId);
            }
            F_Refresh();
        }

        /// <summary>
        /// Empties the shown conversation and the input (the model keeps the lines).
        /// </summary>
        public void F_ClearChat()
        {
            ClearLines();
            if (m_Input != null)
            {
                m_Input.value = string.Empty;
            }
        }

        public void F_OnClickSend()
        {
            if (m_Input == null || m_PlayerId <= 0)
            {
                return;
            }
            // F_ReqChat reports whether the line went out; when it refuses, the typed text stays
            // in the input.
            if (ChatManager.GetInstance().V_ChatNetLogic.F_ReqChat(EM_ChatType.ROLE, m_PlayerId, m_Input.value))
            {
                m_Input.value = string.Empty;
            }
        }

        private void OnReceiveChatInfo(params object[] args)
        {
            ChatInfo info = args.Length > 0 ? args[0] as ChatInfo : null;
            // Lines with other players leave this page untouched; a matching line is seen at once,
            // so its mark is cleared again before the redraw.
            if (info != null && IsWithSelected(info))
            {
                V_Model.F_ClearRoleChatMark(m_PlayerId);
                F_Refresh();
            }
        }

        private bool IsWithSelected(ChatInfo info)
        {
            // Matches both directions: with player 42 selected, a line from 42 to the user and one
            // from the user to 42 both count.
            return m_PlayerId > 0 && info.V_chattype == EM_ChatType.ROLE
                && (info.V_chater == m_PlayerId || info.V_receiver == m_PlayerId);
        }

        private void ClearLines()
        {
            for (int i = 0; i < m_LineObjs.Count; i++)
            {
                Destroy(m_LineObjs[i]);
            }
            m_LineObjs.Clear();
        }

        public void F_Refresh()
        {
            if (m_NameLabel != null)
            {
                // The label is emptied when no player is selected.
                m_NameLabel.text = m_PlayerId > 0 ? m_PlayerName + "  Lv." + m_PlayerLevel : string.Empty;
            }
            ClearLines();
            if (m_LineTemplate == null || m_PlayerId <= 0)
            {
                return;
            }
            // The ROLE list holds the private lines with every player, so each row is filtered
            // here.
            List<ChatInfo> lines = V_Model.F_GetChatList(EM_ChatType.ROLE);
            GameObject parent = m_Grid != null ? m_Grid.gameObject : m_LineTemplate.transform.parent.gameObject;
            // n counts only the rows shown, so for lines [with selected, with other, with
            // selected] the objects are named line0 and line1.
            int n = 0;
            for (int i = 0; i < lines.Count; i++)
            {
                if (!IsWithSelected(lines[i]))
                {
                    continue;
                }
                GameObject go = NGUITools.AddChild(parent, m_LineTemplate.gameObject);
                go.name = "line" + n++;
                go.SetActive(true);
                go.GetComponent<UILabel>().text = V_Model.F_GetChatPlayerName(lines[i]) + ": " + lines[i].V_condition;
                m_LineObjs.Add(go);
            }
            if (m_Grid != null)
            {
                m_Grid.Reposition();
            }
        }
    }
}
