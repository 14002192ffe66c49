/*
 * Holds the system-setting reminder state: a master switch, a deadline checked against server
 * time, per-id toggles, a string setting and a lock-screen flag. The master-switch and deadline
 * setters always raise a RemindOpen refresh, while the string setter refreshes only when its value
 * changes. F_GetRemindState combines the switch, the deadline and the toggles into one answer.
 * F_OpenRemind shows a confirmation alert and, on confirm, swaps the settings window for the
 * charge activity window.
 */
using System.Collections.Generic;
using Core.MVC;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using Core.Panel;
using MU.UI;
using MU.UI.activity;

namespace MU.Scence.Battle.Model
{
    public class SystemSettingModel : Core.MVC.Model
    {
        #region 字段
        /// <summary>
        /// 提醒已经开启
        /// </summary>
        private bool m_bRemindOpen = false;
        /// <summary>
        /// Guards F_OpenRemind so only one confirmation alert is open at a time; it is cleared in
        /// the alert's result callback.
        /// </summary>
        private bool V_bOpenAlert = false;
        private int m_LostTime = 0;
        private string m_ShunDisturb = string.Empty;
        private Dictionary<int, bool> m_OpenReminds = new Dictionary<int, bool>();
        private bool m_bLockScreen = false;
        #endregion

        #region 属性
        /// <summary>
        /// 提醒状态
        /// </summary>
        public bool V_IsRemindOpen
        {
            get { return m_bRemindOpen; }
            set
            {
                m_bRemindOpen = value;
                Refresh(EM_SettingEventType.RemindOpen);
            }
        }

        /// <summary>
        /// 提醒是否截止当前时间
        /// </summary>
        public bool V_TimeLost
        {
            get
            {
                // Reminders count as live only while the switch is on and the deadline is still
                // ahead: with m_LostTime 1000 and server time 900 the difference is 100, so this
                // returns false; at 1000 or later it returns true.
                if (m_bRemindOpen && m_LostTime - BattleMgr.V_ServerTime > 0)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// 截止时间
        /// </summary>
        public int V_LostTime
        {
            get { return m_LostTime; }
            set 
            { 
                m_LostTime = value;
                Refresh(EM_SettingEventType.RemindOpen);
            }
        }
        /// <summary>
        /// 顺风耳
        /// </summary>
        public string V_ShunDisturb
        {
            get { return m_ShunDisturb; }
            set 
            {
                // Skipping equal values avoids raising a ShunDisturb refresh when nothing changed.
                if (m_ShunDisturb != value)
                {
                    m_ShunDisturb = value;
                    Refresh(EM_SettingEventType.ShunDisturb);
                }
            }
        }
        /// <summary>
        /// 是否锁屏 锁屏后不显示除断线重连外所有提示框
        /// </summary>
        public bool V_bLockScreen
        {
            get
            {
                return m_bLockScreen;
            }
            set
            {
                // Unlike the other setters, this raises no refresh event.
                m_bLockScreen = value;
            }
        }
        #endregion

        #region 方法
        /// <summary>
        /// 修改提醒开关
        /// </summary>
        /// <param name="id"></param>
        /// <param name="isOpen"></param>
        public void F_ChangeRemindState(int id,bool isOpen)
        {
            // Adds or overwrites the toggle for this id and raises no refresh, so listeners are
            // not notified.
            m_OpenReminds[id] = isOpen;
        }

        /// <summary>
        /// 获取提醒开关
        /// </summary>
        /// <param name="id"></param>
        public bool F_GetRemindState(int id)
        {
            // Returns a stored toggle only when the master switch is on and the deadline has not
            // passed; an id never set through F_ChangeRemindState yields false.
            if(V_IsRemindOpen && !V_TimeLost && m_OpenReminds.ContainsKey(id))
            {
                return m_OpenReminds[id];
            }
            return false;
        }
        /// <summary>
        /// 释放数据
        /// </summary>
        public void F_Release()
        {
            m_bRemindOpen = false;
            m_LostTime = 0;
            m_ShunDisturb = string.Empty;
            m_OpenReminds.Clear();
            m_bLockScreen = false;
        }
        /// <summary>
        /// 关闭消息窗口时产出二次确认窗口
        /// </summary>
        /// <param name="bOpen"></param>
        public void F_OpenRemind(bool bOpen)
        {
            // The flag is set before the alert is shown, so repeated calls while it is open do
            // nothing.
            if (!V_bOpenAlert && bOpen)
            {
                V_bOpenAlert = true;
                UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert, null, delegate(BaseAlert view)
                {
                    SystemTwoAlert systemTwoAlert = view as SystemTwoAlert;
                    if (systemTwoAlert != null)
                    {
                        CSystemmessage systemmessage = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(125003);
                        if (systemmessage != null)
                        {
                            systemTwoAlert.F_Refresh(systemmessage.q_system_message, string.Empty, string.Empty, string.Empty, 0);
                        }

                    }
                }, delegate(EM_AlertType type, object[] objs)
                {
                    if (objs != null && objs.Length > 0)
                    {
                        // The first callback argument is read as the confirm result; any other
                        // result, or no arguments, just closes the alert.
                        bool IsOk = (bool)objs[0];
                        if (IsOk)
                        {
                            // The settings window is closed before the charge activity opens, and
                            // the VIP notice tab is selected in the show callback once the window
                            // exists.
                            UIManager.GetInstance().F_CloseWin(EM_WinType.WinSystemSet);
                            UIManager.GetInstance().F_ShowWin(EM_WinType.WinChargeActivity, true, delegate (BaseWindow view)
                            {
                                WinChargeActivity win = view as WinChargeActivity;

                                if (win != null)
                                {
                                    win.F_SetTabIndex((int)EM_ChargeActivity.eVIPNotice);
                                }
                            });
                        }

                    }
                    // Cleared on every result, whether confirmed or not, so a later call can show
                    // the alert again.
                    V_bOpenAlert = false;
                });
            }
        }

        /// <summary>
        /// 获取所有的提醒
        /// </summary>
        public List<CSystemsetting> F_GetAllRemind()
        {
            // Reads the reminder list straight from the config database rather than from this
            // model's state.
            return DBMgr.GetInstance().V_SystemSettingConfigDb.F_GetAllRemind();
        }
        #endregion
    }
}
