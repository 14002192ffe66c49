/*
 * Hides the main chat display while this chat window is open and shows it again when the window
 * goes away. F_CheckCanOpen hides it before opening and always allows the open, while the close
 * button, F_Close and destruction each show it again.
 */
using UnityEngine;

namespace MU.UI.Chat
{
    public class WinChatView : Core.Panel.BaseWindow
    {
        public override MU.Define.EM_WinType F_GetWinType()
        {
            return MU.Define.EM_WinType.WinChat;
        }

        [SerializeField]
        ChatPanel m_ChatPanel;

        protected override void OnDestroy()
        {
            ChatManager.GetInstance().V_ChatModel.F_ShowMainChat(true);

            base.OnDestroy();
        }

        protected override void Start()
        {
            base.Start();
        }

        public override bool F_CheckCanOpen()
        {
            ChatManager.GetInstance().V_ChatModel.F_ShowMainChat(false);

            return true;
        }

        protected override void OnClickCloseBtn()
        {
            ChatManager.GetInstance().V_ChatModel.F_ShowMainChat(true);
            base.OnClickCloseBtn();
        }

        public void F_Close()
        {
            this.OnClickCloseBtn();
        }
    }
}
