/*
 * Tracks which game functions are open, closed, banned or foreshown, driven entirely by server
 * messages registered in F_InitEvent. Full-list and single-open messages are filtered by the
 * account type from LoginMgr, so accounts with a type other than 0 or 1 never record one
 * particular function. Every callback writes into FunctionOpenMgr's models or ActivityMgr's model,
 * and some also refresh the main UI's activity icons. A single open is always recorded in the
 * model first. The visible opening then happens immediately, is deferred through
 * F_AddFunctionDelayOpen when the current map or certain open windows block it, or is skipped for
 * one function type.
 */
namespace MU.Scence.Battle.Logic
{
    using System;
    using MU.Data.Config;
    using MU.Data.Net;
    using MU.Define;
    using MU.Manager;
    using MU.Scence.Battle.Model;
    using MU.Scence.GameLogin;
    using MU.Skill;
    using MU.UI;
    using Core.Net;
    using Core.Net.Sockets;
    using Core.Panel;
    using UnityEngine;

    public class FunctionOpenNetLogic
    {
        public void F_InitEvent()
        {
            MessagePool.GetInstance().F_Register(0xaaece, typeof(ResOpenFunctionMessage), new MessagePool.NetMessageCallback(this.ResFunctionOpen));
            MessagePool.GetInstance().F_Register(0xaaed1, typeof(ResCloseFunctionMessage), new MessagePool.NetMessageCallback(this.ResFunctionClose));
            MessagePool.GetInstance().F_Register(0xaaecf, typeof(ResAllOpenFunctionMessage), new MessagePool.NetMessageCallback(this.ResAllFunctionHasOpen));
            MessagePool.GetInstance().F_Register(0xaaed0, typeof(ResFunctionForeshowMessage), new MessagePool.NetMessageCallback(this.ResFunctionForeshowMessage));
            MessagePool.GetInstance().F_Register(0x23604, typeof(ResCrossServerFunctionMessage), new MessagePool.NetMessageCallback(this.ResCrossServerFunction));
            MessagePool.GetInstance().F_Register(0x1d1a0, typeof(ResBanFunctionMessage), new MessagePool.NetMessageCallback(this.ResBanFunctionMessage));
        }

        /// <summary>
        /// Handles the full open list. Entries are added with false, whereas single opens in
        /// ResFunctionOpen pass true.
        /// </summary>
        private void ResAllFunctionHasOpen(Message pInfo)
        {
            ResAllOpenFunctionMessage message = pInfo as ResAllOpenFunctionMessage;
            FunctionOpenModel model = FunctionOpenMgr.GetInstance().V_Model;
            int vTencentType = LoginMgr.GetInstance().V_AccoutInfo.V_TencentType;
            // For account types other than 0 and 1, id 0x16ad is stripped from the message's own
            // list before it is applied.
            if ((vTencentType != 0) && (vTencentType != 1))
            {
                if (message.functionIds.Contains(0x16ad))
                {
                    message.functionIds.Remove(0x16ad);
                }
            }
            for (int i = 0; i < message.functionIds.Count; i++)
            {
                int functionId = message.functionIds[i];
                model.F_AddOpenFunction((EM_QFunction) functionId, false);
            }
            // The icon refresh happens once, after the whole list is applied, and only when the
            // main view and its activity panel both exist.
            MU.UI.MainUIView view = Core.Panel.UIManager.GetInstance().F_GetWindowByType(MU.Define.EM_WinType.MainUIView) as MU.UI.MainUIView;
            if ((view != null) && (view.V_PanelActivityIcon != null))
            {
                view.V_PanelActivityIcon.F_CheckBtnOpenState(EM_FunctionType.None);
                view.V_PanelActivityIcon.F_RefreshAllButtonState();
            }
        }

        private void ResBanFunctionMessage(Message pInfo)
        {
            ResBanFunctionMessage message = pInfo as ResBanFunctionMessage;
            // A message of the wrong type is ignored instead of reaching the model.
            if (message != null)
            {
                FunctionOpenMgr.GetInstance().V_Model.F_InitBanFunctionInfo(message);
            }
        }

        private void ResCrossServerFunction(Message pInfo)
        {
            ResCrossServerFunctionMessage message = pInfo as ResCrossServerFunctionMessage;
            if (message != null)
            {
                ActivityMgr.GetInstance().V_Model.F_InitCrossServerAvtivityList(message.enableIds);
            }
        }

        /// <summary>
        /// The function is removed from the model before the event is raised, so listeners see the
        /// model already updated. The event name is the enum member's text, and the closed function
        /// is its only argument.
        /// </summary>
        private void ResFunctionClose(Message pInfo)
        {
            ResCloseFunctionMessage message = pInfo as ResCloseFunctionMessage;
            EM_QFunction data = (EM_QFunction) message.functionId;
            FunctionOpenMgr.GetInstance().V_Model.F_RemoveOpenFunction(data, true);
            EventMgr.GetInstance().RaiseEvent(EM_EventType.CloseFunctionMessage.ToString(), new object[] { data });
        }

        private void ResFunctionForeshowMessage(Message pInfo)
        {
            ResFunctionForeshowMessage message = pInfo as ResFunctionForeshowMessage;
            FunctionOpenMgr.GetInstance().V_ForeOpenModel.F_SetForeOpenShow(message.accomplishForeId, message.nextForeId);
        }

        private void ResFunctionOpen(Message pInfo)
        {
            ResOpenFunctionMessage message = pInfo as ResOpenFunctionMessage;
            EM_QFunction qFunc = (EM_QFunction) message.functionId;
            int vTencentType = LoginMgr.GetInstance().V_AccoutInfo.V_TencentType;
            // For account types other than 0 and 1, this function is dropped before it reaches the
            // model at all, matching the filter in ResAllFunctionHasOpen.
            if (((vTencentType != 0) && (vTencentType != 1)) && (qFunc == EM_QFunction.QQVip))
            {
                return;
            }
            // Recorded before any open-or-defer decision, so even deferred functions count as open
            // in the model.
            FunctionOpenMgr.GetInstance().V_Model.F_AddOpenFunction(qFunc, true);
            int vCurrentMapId = SceneMgr.GetInstance().V_CurrentMapId;
            // Eudemon is only recorded: it is neither opened nor queued for delay here.
            if (qFunc != EM_QFunction.Eudemon)
            {
                if (qFunc == EM_QFunction.Horse)
                {
                    SkillMgr.GetInstance().V_SkillModel.F_CheckNew(1, 1);
                }
                if (qFunc == EM_QFunction.FirstChargeActivity)
                {
                    MU.UI.MainUIView view = Core.Panel.UIManager.GetInstance().F_GetWindowByType(MU.Define.EM_WinType.MainUIView) as MU.UI.MainUIView;
                    if ((view != null) && (view.V_PanelActivityIcon != null))
                    {
                        view.V_PanelActivityIcon.F_ShowChargeEff();
                    }
                }
                if (qFunc == EM_QFunction.FestivalGiftBag)
                {
                    FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(MU.Define.EM_FunctionType.FestivalGiftBag, true);
                }
                if (qFunc == EM_QFunction.ArOpenFunction)
                {
                    WinARApp.V_FunctionOpen = true;
                    FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(MU.Define.EM_FunctionType.AR_Function, true);
                }
                // Any of these four windows being present blocks an immediate open.
                BaseWindow window = Core.Panel.UIManager.GetInstance().F_GetWindowByType(MU.Define.EM_WinType.WinHawkeye);
                BaseWindow window2 = Core.Panel.UIManager.GetInstance().F_GetWindowByType(MU.Define.EM_WinType.WinHawkeyeActivity);
                BaseWindow window3 = Core.Panel.UIManager.GetInstance().F_GetWindowByType(MU.Define.EM_WinType.WinSincereWords);
                BaseWindow window4 = Core.Panel.UIManager.GetInstance().F_GetWindowByType(MU.Define.EM_WinType.WinPlayerDie);
                CMap map = DBMgr.GetInstance().V_MapConfigDB.F_GetMapInfo(vCurrentMapId);
                if (map != null)
                {
                    // For example, a map with q_map_zones 2 always defers. A map with q_map_zones
                    // 0 opens the function now, but only if none of the four windows is present.
                    if (((map.q_map_zones != 0) || (window != null)) || ((window2 != null) || (window3 != null)) || (window4 != null))
                    {
                        FunctionOpenMgr.GetInstance().V_Model.F_AddFunctionDelayOpen(qFunc);
                        return;
                    }
                    FunctionOpenMgr.GetInstance().F_OpenFunction(qFunc);
                    return;
                }
                // When the current map has no config entry, the window checks are skipped and the
                // function opens immediately.
                FunctionOpenMgr.GetInstance().F_OpenFunction(qFunc);
            }
        }
    }
}
