/*
 * Keeps an auto-fight toggle in step with the shared auto-fight flag held by PlotManager and
 * drives a fight-state window from that flag. Start sets up the view from the battle user model,
 * hooks the toggle's change event and shows the toggle only once the user reaches the unlock level
 * from config. Every sixth frame, Update copies the flag into the toggle and shows the window only
 * while auto-fight is on and the skill UI is active. Toggle clicks write the flag, creating the
 * window through UIManager on first use; reset, disable and destroy hide or close it.
 */
using UnityEngine;
using Core.Panel;
using MU.Define;
using MU.Scence.Battle;
using MU.Data;
using MU.Data.Config;
using MU.Manager;

namespace MU.Scence.Plot
{
    public class PlotAutoFightBtn : Core.MVC.View
    {
        [SerializeField] //开启自动战斗
        private UIToggle m_TogAutoFight;
        [SerializeField] //当前经验效率
        private UILabel m_LblExpEfficency;
        [SerializeField]
        private GameObject m_skillUi;
        private WinUserFightState m_UserFightStateWin;
        /// <summary>
        /// Set to true by the first toggle change event, which is otherwise ignored.
        /// </summary>
        private bool m_initchange;

        private void Start()
        {
            m_initchange = false;
            Init(BattleMgr.GetInstance().V_UserModel);

            EventDelegate.Add(m_TogAutoFight.onChange, OnClickTogAutoFight);

            RefreshLevelUp();
        }

        private void Update()
        {
            // Polls every sixth frame (frames 6, 12, 18…), so changes to the flag made elsewhere
            // reach the toggle after a short delay.
            if (Time.frameCount % 6 == 0)
            {
                if (m_TogAutoFight.value != PlotManager.GetInstance().V_AutoFightState)
                {
                    m_TogAutoFight.value = PlotManager.GetInstance().V_AutoFightState;
                }

                if (!!m_UserFightStateWin)
                {
                    m_UserFightStateWin.gameObject.SetActive(PlotManager.GetInstance().V_AutoFightState && m_skillUi.activeSelf);
                }
            }
        }

        public void F_ResetAuto()
        {
            if(m_UserFightStateWin != null)
            {
                m_UserFightStateWin.gameObject.SetActive(false);
            }
            PlotManager.GetInstance().V_AutoFightState = false;
        }

        private void RefreshLevelUp()
        {
            m_TogAutoFight.gameObject.SetActive(false);

            //检查自动战斗开放等级
            CActive activeInfo = DBMgr.GetInstance().V_FunctionOpenConfigDB.F_GetActiveInfoByFunctionId(EM_QFunction.AutoFight);
            if (activeInfo != null)
            {
                int nLevel = 0;
                // q_key holds the unlock level; with no config entry or a key that does not parse,
                // the toggle stays hidden. With q_key "20", a level 19 user has no toggle and a
                // level 20 user sees it.
                if (int.TryParse(activeInfo.q_key, out nLevel))
                {
                    long nUserLevel = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.LEVEL);
                    m_TogAutoFight.gameObject.SetActive(nLevel <= nUserLevel);
                }
            }
        }
        private void OnDisable()
        {
            if(m_UserFightStateWin != null)
            {
                m_UserFightStateWin.gameObject.SetActive(false);
            }
        }
        protected override void OnDestroy()
        {
            if (m_UserFightStateWin != null)
            {
                // The window is closed through UIManager rather than destroyed here.
                UIManager.GetInstance().F_CloseWin(EM_WinType.WinUserFightState);
            }

            base.OnDestroy();
        }

        //点击自动战斗按钮
        private void OnClickTogAutoFight()
        {
            // Swallows the first change event so that it does not alter the flag.
            if(!m_initchange) 
            {
                m_initchange = true;
                return;
            }
            bool bLastValue = PlotManager.GetInstance().V_AutoFightState;
            // An equal value means the flag was already set, for example by Update's sync, so
            // returning here stops the sync from re-entering this logic.
            if(m_TogAutoFight.value == bLastValue)
            {
                return;
            }
            PlotManager.GetInstance().V_AutoFightState = m_TogAutoFight.value;

            if (PlotManager.GetInstance().V_AutoFightState)
            {
                //开启自动战斗，销毁引导扫描对象，根据自动战斗目标进行场景操作
                if (!!PlotObjMgr.GetInstance().V_WeakSkillGuide)
                {
                    Destroy(PlotObjMgr.GetInstance().V_WeakSkillGuide);
                    // AI is resumed only when a skill guide object existed to remove.
                    PlotObjMgr.GetInstance().V_StopAi = false;
                }
                if (null == m_UserFightStateWin)
                {
                    // The window field is filled only inside this callback, so until it runs the
                    // field stays null and the hide calls elsewhere do nothing.
                    UIManager.GetInstance().F_ShowWin(EM_WinType.WinUserFightState, false, delegate(BaseWindow v) {
                        m_UserFightStateWin = (WinUserFightState)v;
                        m_UserFightStateWin.F_ShowAutoFightState(true);
                    }, true, false, false);
                }
                else
                {
                    m_UserFightStateWin.F_ShowAutoFightState(true);
                }
            }
            else
            {
                if(m_UserFightStateWin != null)
                {
                    m_UserFightStateWin.F_ShowAutoFightState(false);
                }
            }
        }

    }
}
