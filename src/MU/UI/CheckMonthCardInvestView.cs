/*
 * Drives two red-dot tips for the month-card investment feature once its function opens. Before
 * that, it binds only the function-open notification. Afterwards InitEvent listens for month-card
 * invest-info notifications. While the player has no month-card invest records, it also watches
 * the gold property. Gold changes drive TabDot_MonthCardInvest, shown at most once through
 * V_HasShowMonthInvestDot. Record changes drive the MonthCardInvest tip from record status, and
 * the gold subscription ends once any record exists.
 */
using UnityEngine;
using System;
using Core.MVC;
using static Core.MVC.Notifier;
using MU.Manager;
using MU.Define;
using MU.Scence.Battle;
using MU.Data.Net;

namespace MU.UI
{
    public class CheckMonthCardInvestView : View
    {
        /// <summary>
        /// Tracks whether OnGoldChange is currently registered on the user model, so
        /// ChcekMonthCardInvest can finish the gold path when records appear.
        /// </summary>
        private bool m_IsAddGoldEvt = false;

        public CheckMonthCardInvestView()
            : base()
        { }

        void Start()
        {
            // If MonthCardInvest is already open, events are set up now; otherwise the view waits
            // for OnFunctionOpen.
            if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.MonthCardInvest))
                InitEvent();
            else
            {
                Init(FunctionOpenMgr.GetInstance().V_Model);
                BindModel(EM_QFunction.MonthCardInvest, OnFunctionOpen);
            }
        }

        protected override void OnDestroy()
        {
            // The gold handler is registered directly on the user model, not through BindModel, so
            // it is removed here before base cleanup.
            RemoveGoldEvent();

            base.OnDestroy();
        }

        void InitEvent()
        {
            Init(ActivityMgr.GetInstance().V_Model);
            BindModel(EM_ActivityEvent.MonthCardInvestInfos, OnMonthCardInvestInfos);
            BindModel(EM_ActivityEvent.MonthCardInvestSingleInfo, OnMonthCardSingleInvestInfo);

            // With an empty record set, gold is watched and the tab dot is evaluated at once.
            // Otherwise only the status check runs.
            if (ActivityMgr.GetInstance().V_Model.V_MonthCardInvestInfos.Count < 1)
            {
                AddGoldEvent();
                OnGoldChange();
            }
            else
                ChcekMonthCardInvest();
        }

        void AddGoldEvent()
        {
            // The key is the user model name plus "GOLD". RemoveGoldEvent builds the same string,
            // so the removal matches this registration.
            string gold = BattleMgr.GetInstance().V_UserModel.GetModelName() + EM_Property.GOLD.ToString();
            BattleMgr.GetInstance().V_UserModel.AddEventHandler(gold, OnGoldChange);
            m_IsAddGoldEvt = true;
        }

        void RemoveGoldEvent()
        {
            string gold = BattleMgr.GetInstance().V_UserModel.GetModelName() + EM_Property.GOLD.ToString();
            BattleMgr.GetInstance().V_UserModel.RemoveEventHandler(gold, OnGoldChange);
            m_IsAddGoldEvt = false;
        }

        void OnFunctionOpen(params object[] args)
        {
            if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.MonthCardInvest))
            {
                // Unbinding before InitEvent stops a repeated function-open notification from
                // setting up the events twice.
                UnBindModel(EM_QFunction.MonthCardInvest, OnFunctionOpen);
                InitEvent();
            }
        }

        void ChcekMonthCardInvest()
        {
            var investInfos = ActivityMgr.GetInstance().V_Model.V_MonthCardInvestInfos;
            if (investInfos.Count > 0)
            {
                // Records have arrived while gold is still watched. OnGoldChange then sees a
                // non-empty set, clears TabDot_MonthCardInvest and unsubscribes.
                if (m_IsAddGoldEvt)
                    OnGoldChange();

                foreach (var info in investInfos.Values)
                {
                    // Only status 1 counts here, and the first such record turns the tip on.
                    // Otherwise the tip is cleared below, including when there are no records.
                    if (info.status == 1)
                    {
                        FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.MonthCardInvest, true);
                        return;
                    }
                }
            }

            FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.MonthCardInvest, false);
        }

        void OnMonthCardInvestInfos(params object[] args)
        {
            ChcekMonthCardInvest();
        }

        void OnMonthCardSingleInvestInfo(params object[] args)
        {
            ChcekMonthCardInvest();
        }

        void OnGoldChange(params object[] args)
        {
            // Any gold above zero makes canInvest true; 0 gold clears the tab dot.
            bool canInvest = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.GOLD) > 0;
            if (ActivityMgr.GetInstance().V_Model.V_MonthCardInvestInfos.Count < 1)
            {
                if (canInvest)
                {
                    // The flag limits the dot to one showing. Once it is set, later positive gold
                    // changes leave the tip untouched.
                    if (ActivityMgr.GetInstance().V_Model.V_HasShowMonthInvestDot)
                        return;

                    ActivityMgr.GetInstance().V_Model.V_HasShowMonthInvestDot = true;
                }

                FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.TabDot_MonthCardInvest, canInvest);
            }
            else
            {
                // With records present, the gold-based tab dot is cleared and gold is no longer
                // watched.
                FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.TabDot_MonthCardInvest, false);
                RemoveGoldEvent();
            }
        }
    }
}
