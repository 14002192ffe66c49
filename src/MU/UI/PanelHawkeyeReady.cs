/*
 * Shows the pre-round ready screen for a Hawkeye round and starts the round. F_InitHawkeyeReady
 * rebuilds the target rows from the bank's condition table and resets the click flag. The mask
 * click handler wired in Start either goes straight to StartCountDown or, when WinHawkeye.V_Ping
 * is above 300, first asks for confirmation and then runs a one-second timer. When the counter
 * runs out, StartCountDown cancels that timer, sends the start request, hides the panel and tells
 * the WinHawkeye window to begin. m_StartTimer is shared by the confirm path and
 * ClearStartCountDownTimer, so any running countdown is cancelled before a new one starts.
 */
using UnityEngine;

using MU.Define;
using Core.Panel;
using System.Collections.Generic;
using MU.Data.Config;
using MU.Entity;
using MU.Scence.Battle.EntityView;
using MU.Scence.Battle;
using MU.Manager;

namespace MU.UI {
    public class PanelHawkeyeReady : BaseMonoBehaviour {

        [SerializeField]
        GameObject m_goCellTarget;
        [SerializeField]
        UISprite m_SpStartCountDown;
        [SerializeField]
        UILabel m_LblCurLevel;
        [SerializeField]
        UIEventTrigger m_Trigger;
        [SerializeField]
        GameObject m_GoReadyInfo;

        /// <summary>
        /// Timer handle from TimerHeap; 0 means no countdown is running.
        /// </summary>
        uint m_StartTimer = 0;
        /// <summary>
        /// Remaining countdown steps, set from pStartCount on each init and decremented before it
        /// is shown.
        /// </summary>
        int m_StartCountDown = 0;

        List<GameObject> m_ListTarget = new List<GameObject>();

        /// <summary>
        /// Only the first click after init can raise the high-ping alert; if the player declines
        /// it, the next click starts at once.
        /// </summary>
        bool m_FirstClick = true;

        User m_User
        {
            get
            {
                return BattleMgr.GetInstance().V_UserModel;
            }
        }
        UserView m_UserView
        {
            get
            {
                return BattleMgr.GetInstance().V_AllViewMgr.V_UserView;
            }
        }

        void Start()
        {
            EventDelegate.Add(m_Trigger.onClick, OnClickMask);
        }

        void OnClickMask()
        {
            // A click while the confirmed countdown is running also falls to the else branch and
            // starts immediately, cutting the countdown short.
            if (m_FirstClick)
            {
                m_FirstClick = false;

                ClearStartCountDownTimer();
                // 延迟时间超过300，询问玩家是否开始
                if (WinHawkeye.V_Ping > 300)
                {
                    UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert, new object[] { 10, 1 },
                        // 打开
                        (view) =>
                        {
                            SystemTwoAlert tView = view as SystemTwoAlert;
                            if (tView != null)
                            {
                                CSystemmessage tConfig = MU.Manager.DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(149013);
                                if (tConfig != null)
                                {
                                    // The alert text comes from system message config 149013; if
                                    // that entry is missing, the alert keeps its default content.
                                    tView.F_Refresh(tConfig.q_system_message, string.Empty, string.Empty, string.Empty, 0);
                                }
                            }
                        },
                        // 操作
                        (type, b) =>
                        {
                            bool tResult = false;
                            if (b != null && b.Length > 0)
                            {
                                tResult = (bool)b[0];
                            }
                            // A missing or empty answer array counts as a refusal, so nothing
                            // starts and the ready info stays visible.
                            if (tResult)
                            {
                                m_SpStartCountDown.gameObject.SetActive(true);
                                m_GoReadyInfo.gameObject.SetActive(false);
                                // Shows the full count at once, because StartCountDown decrements
                                // before it draws. With a count of 3, the sprites go 3, 2, 1 over
                                // about three seconds, then the round starts.
                                m_SpStartCountDown.spriteName = "yingyan_" + m_StartCountDown.ToString();
                                m_StartTimer = Core.Timer.TimerHeap.AddTimer(1000, 1000, StartCountDown);
                            }
                        }, true, false);
                }
                // 否则直接读条
                else
                {
                    // Setting 0 makes the decrement reach -1, so the round starts on this call
                    // without waiting.
                    m_StartCountDown = 0;
                    StartCountDown();
                }
            }
            else
            {
                m_StartCountDown = 0;
                StartCountDown();
            }
        }

        /// <summary>
        /// Runs both as the timer's one-second callback and directly from the click handler.
        /// </summary>
        void StartCountDown()
        {
            m_StartCountDown--;
            if (m_StartCountDown <= 0)
            {
                // Unity's overloaded equality reports a destroyed component as null, so a timer
                // firing after destruction stops here.
                if (this == null || gameObject == null)
                {
                    return;
                }
                // The timer is cleared before the panel is hidden, so no later tick can send a
                // second start request.
                ClearStartCountDownTimer();
                BattleMgr.GetInstance().V_HawkeyeNetLogic.F_ReqFindYourSisterStart();
                gameObject.SetActive(false);
                WinHawkeye tView = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinHawkeye) as WinHawkeye;
                if(tView != null)
                {
                    tView.F_StartGame();
                }
            }
            else
            {
                m_SpStartCountDown.spriteName = "yingyan_" + m_StartCountDown.ToString();
            }
        }
        void ClearStartCountDownTimer()
        {
            if (m_StartTimer > 0)
                Core.Timer.TimerHeap.DelTimer(m_StartTimer);
            m_StartTimer = 0;
        }
        public void F_InitHawkeyeReady(int pBank, int pCurLevel, int pStartCount, int pCostTime)
        {
            m_StartCountDown = pStartCount;
            // 初始化内容
            Dictionary<int, int> tDicCondition = MU.Manager.DBMgr.GetInstance().V_HawkeyeConfigDB.F_GetHawkeyeBankCondition(pBank);
            // Old rows are destroyed only when the bank has conditions; a null or empty table
            // leaves the previous rows in place.
            if (tDicCondition != null && tDicCondition.Count > 0)
            {
                for (int i = 0; i < m_ListTarget.Count; i++)
                {
                    GameObject.Destroy(m_ListTarget[i]);
                }
                m_ListTarget.Clear();
                
                int tIndex = 0;
                foreach (KeyValuePair<int, int> pair in tDicCondition)
                {
                    string tTarget = MU.Manager.DBMgr.GetInstance().V_HawkeyeConfigDB.F_GetHawkeyeAnswer(pair.Key);
                    // Each row is a clone of the inactive template, placed under the template's
                    // own parent and activated.
                    GameObject tObj = GameObject.Instantiate(m_goCellTarget);
                    if (tObj != null)
                    {
                        tObj.SetActive(true);
                        tObj.transform.parent = m_goCellTarget.transform.parent;
                        // Rows stack downward 37 units apart: the first at y 0, the second at -37,
                        // the third at -74.
                        tObj.transform.localPosition = new Vector3(0, -37 * tIndex++, 0);
                        tObj.transform.localScale = Vector3.one;
                        UILabel tLblInfo = tObj.transform.FindChild("LblTarget").GetComponent<UILabel>();
                        if (tLblInfo != null)
                        {
                            // The row label shows the answer text looked up from the condition
                            // key, and the second label shows the condition value as a count.
                            tLblInfo.text = tTarget;
                        }
                        UILabel tLblCount = tObj.transform.FindChild("LblTargetNum").GetComponent<UILabel>();
                        if (tLblCount != null)
                        {
                            tLblCount.text = pair.Value.ToString();
                        }
                        m_ListTarget.Add(tObj);
                    }
                }
            }
            m_FirstClick = true;
            m_LblCurLevel.text = Localization.Format("design_Hawkeye_CurLevel", pCurLevel);
            m_GoReadyInfo.gameObject.SetActive(true);
            m_SpStartCountDown.gameObject.SetActive(false);
        }
    }
}
