/*
 * Chat notifications numbered 0 to 9 by position; ShowMainChat 8 and HideMainChat 9 come last.
 */
namespace MU.Define
{
    public enum EM_ChatEventType
    {
        ReceiveChatInfo,
        ReceiveRoleInfo,
        ReceiveLaBaChatInfo,
        ReceivePlayVoice,
        ReceiveVoiceText,               //接收到语音文字
        ReceiveTransLateText,           //接收到翻译过的文字
        ChangeNewMsg,
        ChangeChatType,
        ShowMainChat,
        HideMainChat,
    }
}
