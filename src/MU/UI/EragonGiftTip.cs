/*
 * Shows a gift tip whose effect restarts on each refresh. The tip removes itself from the main-UI
 * queue once a configured lifetime has passed since the last gift drop, or when clicked, just
 * before the gift window opens.
 */
namespace MU.UI
{
    using MU.Common;
    using MU.Data.Net;
    using MU.Define;
    using MU.Scence;
    using MU.Scence.Battle;
    using MU.Scence.Battle.Model;
    using MU.UI.Puppet;
    using Core.MVC;
    using Core.Panel;
    using System;
    using UnityEngine;

    public class EragonGiftTip : Core.MVC.View, IRefresh
    {
        /// <summary>
        /// Static, so the lifetime is parsed once and shared by all instances; -1 means it has not
        /// been read yet.
        /// </summary>
        public  static float liftTime = -1;
        [UnityEngine.SerializeField]
        private UnityEngine.GameObject m_fx;


        public void F_Refresh(params object[] ps)
        {
            // Turning the effect off and then on restarts it from its first frame.
            m_fx.SetActive(false);
            m_fx.SetActive(true);
        }

        private void Clear()
        {
            MainUIView mainUI = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MainUIView;
            if (mainUI != null && mainUI.V_QueueTip != null)
            {
                mainUI.V_QueueTip.F_ClearTip(EM_QueueTip.EragonGiftMsg);
            }
        }
        void Update()
        {
            if (liftTime == -1)
            {
                // Takes the third underscore-separated field of global config 1042 as a lifetime
                // in seconds, compared against Time.time below; int.Parse throws if that field is
                // not an integer.
                liftTime = int.Parse( MU.Manager.DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1042).q_string_value.Split(new char[]{'_'})[2]);
            }
            
            float time = MU.Scence.Battle.ActivityMgr.GetInstance().V_Model.EragonActivityGiftLastDropTime;

            if (time == 0)
            {
                UnityEngine.Debug.LogError("逻辑错误，最后一次出现红包雨的时间为0");
                return ;
            }
            if (time + liftTime <= Time.time)
            {
                Clear();
            }
        }

        private void OnClick()
        {
            Clear();
            Core.Panel.UIManager.GetInstance().F_ShowWin(EM_WinType.WinEragonActivityGift, true, null, true, false, false);
        }
    }
}
