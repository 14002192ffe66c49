/*
 * Shows or hides the main-UI promotion entrance. On Start it binds to the battle user model's JOB
 * property and runs the handler once. The handler asks PromotionMgr whether the button should
 * appear, then makes the main UI's activity panel refresh its button states. OnDestroy removes the
 * binding.
 */
using Core.Panel;
using Core.MVC;
using static Core.MVC.Notifier;
using MU.Base;
using MU.Base.Task;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI
{
    public class PromotionJobEnterance : View
    {
        [SerializeField]
        private GameObject m_Enterance;

        void Start()
        {
            Init(BattleMgr.GetInstance().V_UserModel);
            BindModel(EM_Property.JOB, OnRecvAllInfo);
            // The immediate call sets the correct state before any JOB change arrives.
            OnRecvAllInfo();
        }

        protected override void OnDestroy()
        {
            UnBindModel(EM_Property.JOB, OnRecvAllInfo);
            base.OnDestroy();
        }

        private void OnRecvAllInfo(params object[] pArgs)
        {
            m_Enterance.SetActive(PromotionMgr.GetInstance().V_model.F_IsShowPromotionMainuiBtn());
            RefreshIcon();
        }

        private void RefreshIcon()
        {
            BaseWindow win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView);

            // The activity icons are refreshed only while the main UI window exists.
            if (win != null)
            {
                var mainUi = win as MainUIView;
                mainUi.V_PanelActivityIcon.F_RefreshAllButtonState();
            }
        }
    }
}
