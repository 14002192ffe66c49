/*
 * Drives two red-dot tips for the gold investment feature once its function is open. Until then
 * the view listens to the function-open model. After the function opens, InitEvent subscribes to
 * the activity model's invest-info notifications and, while there are no invest records, to the
 * player's gold property. Gold changes set TabDot_GoldInvest, while invest-info changes recompute
 * the GoldInvest tip from record status values. The gold subscription is dropped as soon as any
 * record appears.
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
    public class CheckInvestView : View
    {
        /// <summary>
        /// True while OnGoldChange is registered on the user model. ChcekGoldInvest reads it to run
        /// one last gold check when records arrive.
        /// </summary>
        private bool m_IsAddGoldEvt = false;

        public CheckInvestView()
            : base()
        { }

        void Start()
        {
            // If the function is already open, the real events are wired up now; otherwise setup
            // is deferred until OnFunctionOpen sees the function open.
            if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.Invest))
                InitEvent();
            else
            {
                Init(FunctionOpenMgr.GetInstance().V_Model);
                BindModel(EM_QFunction.Invest, OnFunctionOpen);
            }
        }

        protected override void OnDestroy()
        {
            // The gold subscription goes straight to the user model rather than through BindModel,
            // so it is removed here explicitly before base cleanup.
            RemoveGoldEvent();

            base.OnDestroy();
        }

        void InitEvent()
        {
            Init(ActivityMgr.GetInstance().V_Model);
            BindModel(EM_ActivityEvent.InvestInfos, OnInvestInfos);
            BindModel(EM_ActivityEvent.InvestSingleInfo, OnSingleInvestInfo);

            // With no invest records yet, gold is watched and the tab dot is evaluated
            // immediately. With records, only the record status check runs.
            if (ActivityMgr.GetInstance().V_Model.V_InvestInfos.Count < 1)
            {
                AddGoldEvent();
                OnGoldChange();
            }
            else
                ChcekGoldInvest();
        }

        void AddGoldEvent()
        {
            // The event key is the user model's name followed by "GOLD". RemoveGoldEvent builds
            // the identical string, so the removal matches this registration.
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
            if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.Invest))
            {
                // Unbinding first stops later function-open notifications from running InitEvent
                // again.
                UnBindModel(EM_QFunction.Invest, OnFunctionOpen);
                InitEvent();
            }
        }

        void ChcekGoldInvest()
        {
            var investInfos = ActivityMgr.GetInstance().V_Model.V_InvestInfos;
            if (investInfos.Count > 0)
            {
                // Records have just arrived while gold is still watched. OnGoldChange then takes
                // its else branch, clears TabDot_GoldInvest and unsubscribes.
                if (m_IsAddGoldEvt)
                    OnGoldChange();

                foreach (var info in investInfos.Values)
                {
                    // A single record with status 1 or 3 turns the GoldInvest tip on. With no
                    // match, or no records, it is turned off below.
                    if (info.status == 1 || info.status == 3)
                    {
                        FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.GoldInvest, true);
                        return;
                    }
                }
            }

            FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.GoldInvest, false);
        }

        void OnInvestInfos(params object[] args)
        {
            ChcekGoldInvest();
        }

        void OnSingleInvestInfo(params object[] args)
        {
            ChcekGoldInvest();
        }

        void OnGoldChange(params object[] args)
        {
            // Any gold above zero counts. For example, 0 gold gives false, and the tab dot is
            // cleared.
            bool canInvest = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.GOLD) > 0;
            if (ActivityMgr.GetInstance().V_Model.V_InvestInfos.Count < 1)
            {
                if (canInvest)
                {
                    // The dot is raised only once. After V_HasShowInvestDot is set, later positive
                    // gold changes return without refreshing the tip.
                    if (ActivityMgr.GetInstance().V_Model.V_HasShowInvestDot)
                        return;

                    ActivityMgr.GetInstance().V_Model.V_HasShowInvestDot = true;
                }

                FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.TabDot_GoldInvest, canInvest);
            }
            else
            {
                // Once records exist the gold-based tab dot no longer applies, so it is cleared
                // and the gold handler is removed.
                FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.TabDot_GoldInvest, false);
                RemoveGoldEvent();
            }
        }
    }
}
