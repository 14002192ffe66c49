using MU.Scence.Battle.Logic;
using MU.Scence.Battle.Model;

namespace MU.UI.Chat
{
    /// <summary>
    /// Lazily created holder of the chat logic and models; the chat handlers are registered once,
    /// in the private constructor.
    /// </summary>
    public class ChatManager
    {
        private static ChatManager _instance;

        public ChatNetLogic V_ChatNetLogic = new ChatNetLogic();
        public ChatModel V_ChatModel = new ChatModel();
        public RadioModel V_Radio = new RadioModel();

        private ChatManager()
        {
            V_ChatNetLogic.F_InitEvent();
        }

        public static ChatManager GetInstance()
        {
            if (_instance == null)
            {
                _instance = new ChatManager();
            }
            return _instance;
        }
    }
}
