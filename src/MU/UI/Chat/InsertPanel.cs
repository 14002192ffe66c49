/*
 * Holds the chat insert area, with face, bag and history subpanels switched by three toggles.
 * Callers run F_Init once, then wire item-click callbacks through the setters, which pass them on
 * to the matching subpanel. Chat history entries are added through F_AddChatCache.
 */
using UnityEngine;

namespace MU.UI.Chat
{
    public class InsertPanel : BaseMonoBehaviour
    {
        [SerializeField]
        private UIToggle m_TogglePhiz; //表情
        [SerializeField]
        private UIToggle m_ToggleBag;  //背包
        [SerializeField]
        private UIToggle m_ToggleCache; //历史

        [SerializeField]
        private ChatFacePanel m_ChatFacePanel; //表情
        [SerializeField]
        private ChatBagPanel m_ChatBagPanel;  //背包
        [SerializeField]
        private ChatCachePanel m_ChatCachePanel; //历史

        /// <summary>
        /// Initialises the three subpanels before any toggle handler can show one of them, then
        /// registers one shared handler on all three toggles.
        /// </summary>
        public void F_Init()
        {
            m_ChatFacePanel.F_Init();
            m_ChatBagPanel.F_Init();
            m_ChatCachePanel.F_Init();

            //toggle 表情/背包/历史
            EventDelegate.Add(m_TogglePhiz.onChange, OnToggleChange);
            EventDelegate.Add(m_ToggleBag.onChange, OnToggleChange);
            EventDelegate.Add(m_ToggleCache.onChange, OnToggleChange);
        }

        /// <summary>
        /// onChange fires for the toggle turning off as well as the one turning on; only the one
        /// turning on acts. It is picked by GameObject name, so renaming a toggle object silently
        /// stops it switching panels.
        /// </summary>
        void OnToggleChange()
        {
                if (UIToggle.current.value)
                {
                    string name = UIToggle.current.name;
                    switch (name)
                    {
                        // Each case shows exactly one subpanel and hides the other two, keeping
                        // the three mutually exclusive.
                        case "biaoqing":
                            m_ChatFacePanel.F_SetVisible(true);
                            m_ChatBagPanel.F_SetVisible(false);
                            m_ChatCachePanel.F_SetVisible(false);
                            break;
                        case "beibao":
                            m_ChatFacePanel.F_SetVisible(false);
                            m_ChatBagPanel.F_SetVisible(true);
                            m_ChatCachePanel.F_SetVisible(false);
                            break;
                        case "lishi":
                            m_ChatFacePanel.F_SetVisible(false);
                            m_ChatBagPanel.F_SetVisible(false);
                            m_ChatCachePanel.F_SetVisible(true);
                            break;
                    }
                }
        }
  

       public void F_Show()
        {
            gameObject.SetActive(true);
        }

       public void F_Hide()
        {
            gameObject.SetActive(false);
        }

       /// <summary>
       /// Callback setters store nothing here; each forwards straight to its subpanel, which must
       /// already exist through serialization.
       /// </summary>
       public void F_SetBagCallBack(ChatBagPanel.ClickChatBagItemCallBack cb)
        {
            m_ChatBagPanel.F_SetItemClickCallBack(cb);
        }

       public void F_SetFaceCallBack(ChatFacePanel.ClickChatFaceItemCallBack cb)
        {
            m_ChatFacePanel.F_SetItemClickCallBack(cb);
        }

       public void F_SetChacheCallBack(ChatCachePanel.ClickChatCacheItemCallBack cb)
        {
            m_ChatCachePanel.F_SetItemClickCallBack(cb);
        }

       /// <summary>
       /// Forwards the entry unchanged to the history subpanel, which decides how it is stored.
       /// </summary>
       public void F_AddChatCache(System.Object obj)
        {
            m_ChatCachePanel.F_AddChatCache(obj);
        }

        void OnDestroy()
        {
        }
    }
}
