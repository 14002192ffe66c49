/*
 * Passes function-foreshow events from FunctionOpenMgr's foreshow model to the foreshow tip panel
 * of the main UI window. Start binds this view to that model and subscribes the show and close
 * handlers. It then replays any foreshow id already set, so a tip raised before this view existed
 * is still shown. Each handler looks up MainUIView again on every call and does nothing if that
 * window isn't found.
 */
using UnityEngine;
using Core.MVC;
using MU.Define;
using Core.Panel;
using MU.Manager;
using MU.Scence.Battle;

namespace MU.UI.Soul
{
    public class FunctioforeShowMainView : View
    {
        #region 初始化
        void Start()
        {
            Init(FunctionOpenMgr.GetInstance().V_ForeOpenModel);
           
			BindModel(EM_FunctionForeShowEventType.ShowForeOpen, OnShowForeOpen);
			BindModel(EM_FunctionForeShowEventType.CloseForeOpen, OnCloseForeOpen);
            int nForeId = FunctionOpenMgr.GetInstance().V_ForeOpenModel.F_GetFuntionForeShowId();
            // A zero id means no foreshow is pending, so nothing is replayed.
            if(nForeId != 0)
            {
                OnShowForeOpen(nForeId);
            }
        }
        #endregion

        #region 变量,组件,数据
        #endregion

        #region 功能
        protected override void OnDestroy()
        {
            UnBindModel(EM_FunctionForeShowEventType.ShowForeOpen, OnShowForeOpen);
			UnBindModel(EM_FunctionForeShowEventType.CloseForeOpen, OnCloseForeOpen);
			base.OnDestroy();
        }
        #endregion

        #region 功能函数

        #endregion

        #region 回调函数
        private void OnShowForeOpen(params object[] pArgs)
        {
            // The show message carries the foreshow id as a boxed int in pArgs[0].
            int nForeshowId = (int)pArgs[0];
            MainUIView mainuiView = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MainUIView;
            if (mainuiView != null)
            {
                mainuiView.F_ShowPanelForeOpenTips(nForeshowId);
            }
        }

        private void OnCloseForeOpen(params object[] pArgs)
        {
            MainUIView mainuiView = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MainUIView;
            if (mainuiView != null)
            {
                mainuiView.F_ClosePanelForeOpenTips();
            }
        }
        #endregion

        #region 测试函数
        #endregion
    }
}
