/*
 * Tracks whether a resource update is waiting and drives the hot-update entry in the function
 * menu. An incoming notice starts a size check through GameResDownLoadMgr, and a positive size
 * marks the update pending, formats the notice text and opens the HotUpdate function. Opening the
 * detail shows that text, and two confirmations clear the entry and call
 * BattleMgr.F_LoginOutCleanRes.
 */
using Core.Panel;
using MU.Common;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Scence.GameResDownLoad;
using MU.UI;
using MU.UI.SystemTip;
using UnityEngine;

namespace MU.Scence.Battle
{
    internal class OnlineHotUpdateMgr
    {
        private static OnlineHotUpdateMgr m_Instance;

        /// <summary>
        /// m_IsChecking is true from the start of a size check until its callback runs.
        /// m_NeedShowUpdate and m_Size hold the last positive result.
        /// </summary>
        private bool m_IsChecking;
        private bool m_NeedShowUpdate;

        private string m_UpdateContent = string.Empty;
        private long m_Size;

        public OnlineHotUpdateMgr()
        {
        }

        public static OnlineHotUpdateMgr GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new OnlineHotUpdateMgr();
            }
            return m_Instance;
        }

        /// <summary>
        /// While a check is running, the call is dropped and its content is not stored.
        /// </summary>
        public void F_RecvNeedHotUpdate(string updateContent)
        {
            if (!m_IsChecking)
            {
                m_UpdateContent = updateContent;

                CheckNeedUpdate();
            }
        }

        private void CheckNeedUpdate()
        {
            // The flag is set before the request, so a callback that fires at once still clears
            // it.
            m_IsChecking = true;

            GameResDownLoadMgr.GetInstance().F_CheckResUpgrade(CheckCallBack);
        }

        private void CheckCallBack(long size)
        {
            m_IsChecking = false;

            // A size of zero or less resets the pending state but does not remove an entry already
            // shown; F_ClearUpdateIcon does that.
            if (size > 0)
            {
                m_Size = size;
                m_NeedShowUpdate = true;

                this.F_RefreshUpdateIcon();
            }
            else
            {
                m_Size = 0;
                m_NeedShowUpdate = false;
            }
        }

        public void F_RefreshUpdateIcon()
        {
            if (m_NeedShowUpdate)
            {
                // The formatted text, holding the readable size and the notice, replaces
                // m_UpdateContent and is what the detail alert shows.
                m_UpdateContent = string.Format(Localization.Get("design_update_title_2"), FileUtil.CountSize(m_Size), m_UpdateContent);

                FunctionOpenMgr.GetInstance().V_Model.F_AddOpenFunction(EM_QFunction.HotUpdate, true);
                FunctionOpenMgr.GetInstance().F_OpenFunction(EM_QFunction.HotUpdate);
                FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.HotUpdate, true);
            }
        }

        /// <summary>
        /// Resets the pending state, so the refresh and detail calls do nothing until a later check
        /// finds a positive size.
        /// </summary>
        public void F_ClearUpdateIcon()
        {
            m_NeedShowUpdate = false;
            m_Size = 0;

            FunctionOpenMgr.GetInstance().V_Model.F_RemoveOpenFunction(EM_QFunction.HotUpdate, true);
        }

        public void OpenHotUpdateDetail()
        {
            if (m_NeedShowUpdate)
            {
                UIManager.GetInstance().F_ShowAlert(EM_AlertType.HotUpdate,
                    null, (view) =>
                    {
                        AlertHotUpdate alertHotUpdate = view as AlertHotUpdate;
                        if (alertHotUpdate != null)
                        {
                            alertHotUpdate.SetUpdateContent(m_UpdateContent, string.Empty);
                        }
                    }
                    , (type, args) =>
                    {
                        // args[0] carries the player's choice as a bool, and only true leads on to
                        // the second prompt.
                        if (args != null && args.Length > 0)
                        {
                            bool isOK = (bool) args[0];
                            if (isOK)
                            {
                                // 二次确认
                                this.DoubleConfirm();
                            }
                        }
                    }, false, false);
            }
        }
        
        private void DoubleConfirm()
        {
            UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert,
                null, (view) =>
                {
                    SystemTwoAlert alertDouble = view as SystemTwoAlert;
                    if (alertDouble != null)
                    {
                        // The prompt text comes from system message config 189002. The alert is
                        // left unrefreshed if that entry is missing.
                        CSystemmessage data = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(189002);
                        if (data != null)
                        {
                            alertDouble.F_Refresh(data.q_system_message, string.Empty, string.Empty, string.Empty, 0);
                        }
                    }

                }
                , (type, args) =>
                {
                    if (args != null && args.Length > 0)
                    {
                        bool isOK = (bool) args[0];
                        if (isOK)
                        {
                            // Clears the pending update and its menu entry, then calls
                            // F_LoginOutCleanRes with true.
                            F_ClearUpdateIcon();
                            BattleMgr.GetInstance().F_LoginOutCleanRes(true);
                        }
                    }
                }, false, false);
        }
    }
}
