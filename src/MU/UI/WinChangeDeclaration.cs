/*
 * Runs a window for sending a comment about a given player, with a send cooldown. F_Init stores
 * the player id and countdown seconds and calls DeclarationTimerState, which either starts a timer
 * and locks the send button or stops it and unlocks the button. Each tick lowers the count and
 * re-enters that method at zero. OK checks the input against a configured maximum length and for
 * emptiness, sends the request and closes; Cancel only closes.
 */
using UnityEngine;
using Core.Panel;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using Core.Timer;

namespace MU.UI
{

    public class WinChangeDeclaration : BaseWindow
    {
        [SerializeField]
        private UIButton cancleBtn;

        [SerializeField]
        private UIButton sureBtn;

        [SerializeField]
        private UIInput m_Input;

        [SerializeField]
        private UISprite m_SendBtnSprite;

        [SerializeField]
        private UILabel m_timeLb;

        [SerializeField]
        private UILabel m_btnLb;
        
        private long m_playerId;

        private int m_DeclarationTime;

        private uint m_DeclarationTimerId;

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinChangeDeclaration;
        }

        /// <summary>
        /// Index 0 is the sprite for the locked countdown state; index 1 is for the ready state.
        /// </summary>
        private string[] btnSprite = {"tongyong_0001","tongyong_0004"}; 

        protected override void Awake()
        {
            base.Awake();
        }

        protected override void Start()
        {
            base.Start();
            EventDelegate.Add(cancleBtn.onClick, Cancel);
            EventDelegate.Add(sureBtn.onClick, OK);
            m_Input.defaultText = Localization.Get("design_mobai_desc11");
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Removes a countdown that is still running so its callback stops once the window is
            // gone.
            if (m_DeclarationTimerId != 0)
            {
                TimerHeap.DelTimer(m_DeclarationTimerId);
            }
        }

        public void F_Init(long playerId,int countDownTime)
        {
            m_playerId = playerId;
            m_DeclarationTime = countDownTime;
            DeclarationTimerState();
        }

        private void DeclarationTimerState()
        {
            if (m_DeclarationTime > 0)
            {
                // Any previous timer is deleted before a new one starts, so calling F_Init again
                // leaves only one countdown running.
                if (m_DeclarationTimerId != 0)
                {
                    TimerHeap.DelTimer(m_DeclarationTimerId);
                    // The id returned by AddTimer is stored so the timer can be removed later.
                    m_DeclarationTimerId = TimerHeap.AddTimer(0, 1000, DeclarationTimer);
                }
                else
                {
                    m_DeclarationTimerId = TimerHeap.AddTimer(0, 1000, DeclarationTimer);
                }
                m_SendBtnSprite.spriteName = btnSprite[0];
                m_btnLb.gameObject.SetActive(false);
                m_timeLb.gameObject.SetActive(true);
                // Disabling the collider blocks clicks on the send button for as long as the
                // countdown runs.
                sureBtn.GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                if (m_DeclarationTimerId != 0)
                {
                    TimerHeap.DelTimer(m_DeclarationTimerId);
                    // Zeroing the id marks that no timer is active, so OnDestroy and later calls
                    // skip DelTimer.
                    m_DeclarationTimerId = 0;
                }
                m_SendBtnSprite.spriteName = btnSprite[1];
                m_btnLb.gameObject.SetActive(true);
                m_timeLb.gameObject.SetActive(false);
                sureBtn.GetComponent<BoxCollider>().enabled = true;
            }
        }

        private void DeclarationTimer()
        {
            // Unity's overloaded equality makes a destroyed component compare equal to null, so a
            // tick after destruction returns without touching the labels.
            if (this == null|| gameObject == null)
            {
                return;
            }
            // For example, a countdown of 3 shows 2, then 1, and the third tick reaches 0 and
            // switches to the ready state.
            m_DeclarationTime--;
            if (m_DeclarationTime <= 0)
            {
                DeclarationTimerState();
            }
            else
            {
                m_timeLb.text = Localization.Get("design_mobai_desc12") + "(" + m_DeclarationTime + ")";
                if (m_SendBtnSprite.spriteName != btnSprite[0])
                {
                    m_SendBtnSprite.spriteName = btnSprite[0];
                }
            }
        }

        private void Cancel()
        {
            F_OnCloseToDo();
        }

        private void OK()
        {
            var maxLength = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1829).q_int_value;
            // Length is checked first: with a maximum of 30, a 31-character input shows the config
            // message formatted with 30. A missing message config returns silently.
            if (m_Input.value.Length > maxLength)
            {
                var systemMsgCfg = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(273016);
                if (systemMsgCfg != null)
                {
                    string newMsg = string.Format(systemMsgCfg.q_system_message, maxLength.ToString());
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { newMsg }, false, true);
                }
                return;
            }

            if (string.IsNullOrEmpty(m_Input.value))
            {
                var systemMsgCfg = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(273011);
                if (systemMsgCfg != null)
                {
                    string newMsg = systemMsgCfg.q_system_message;
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { newMsg }, false, true);
                }
                return;
            }
            ActivityMgr.GetInstance().V_NetLogic.F_ReqWorshipSendComment(m_playerId, 1, m_Input.value);
            // The input is cleared before closing so the next opening starts empty.
            m_Input.value =string.Empty;
            F_OnCloseToDo();
        }
    }
}
