/*
 * Drives two tips for the treasures-invest feature. If the function is closed at Start, the view
 * listens to the function-open model and unbinds that listener once it opens; InitEvent then
 * listens for investment info from the activity model. With no investment yet, a gold listener
 * sets the tab dot when gold is above zero. Once an investment exists, the gold listener clears
 * that dot and removes itself, and the main tip shows if any entry has status 1.
 */
using Core.MVC;

using MU.Scence.Battle.Model;
using MU.Scence.Battle;
using MU.Define;
using MU.Data.Net;
using System.Collections.Generic;

namespace MU.UI
{
    public class CheckTreasuresInvestView : View
    {
        /// <summary>
        /// True while OnGoldChange is registered on the user model, so ChcekTreasuresInvest only
        /// re-runs it while still listening.
        /// </summary>
        private bool m_IsAddGoldEvt;

        void Start()
        {
            if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.TreasuresInvest))
            {
                InitEvent();
            }
            else
            {
                Init(FunctionOpenMgr.GetInstance().V_Model);
                BindModel(EM_QFunction.TreasuresInvest, OnFunctionOpen);
            }
        }

        protected override void OnDestroy()
        {
            // Runs whether or not the handler was ever added.
            RemoveGoldEvent();
            base.OnDestroy();
        }

        #region Event

        private void InitEvent()
        {
            Init(ActivityMgr.GetInstance().V_Model);
            BindModel(EM_ActivityEvent.TreasuresInvestInfos, OnInvestInfos);
            BindModel(EM_ActivityEvent.SingleTreasuresInvestInfo, OnSingleInvestInfo);
            // Without an investment the gold check drives the tab dot; otherwise the entries
            // decide the main tip.
            if (!ActivityMgr.GetInstance().V_Model.V_HasTreasuresInvest)
            {
                AddGoldEvent();
                OnGoldChange();
            }
            else
            {
                ChcekTreasuresInvest();
            }
        }

        private void AddGoldEvent()
        {
            // RemoveGoldEvent builds the same key, so registration and removal must match.
            string modelName= BattleMgr.GetInstance().V_UserModel.GetModelName() + EM_Property.GOLD;
            BattleMgr.GetInstance().V_UserModel.AddEventHandler(modelName, OnGoldChange);
            m_IsAddGoldEvt = true;
        }

        private void RemoveGoldEvent()
        {
            string modelName= BattleMgr.GetInstance().V_UserModel.GetModelName() + EM_Property.GOLD;
            BattleMgr.GetInstance().V_UserModel.RemoveEventHandler(modelName, OnGoldChange);
            m_IsAddGoldEvt = false;
        }

        private void ChcekTreasuresInvest()
        {
            Dictionary<int, InvMonthGoodInfo> dic= ActivityMgr.GetInstance().V_Model.V_TreasuresInvests;
            // An empty dictionary falls through to clearing the tip.
            if (dic.Count>0)
            {
                if (m_IsAddGoldEvt)
                {
                    // If the model now reports an investment, this clears the tab dot and
                    // unregisters the gold handler.
                    OnGoldChange();
                }
                foreach (var info in dic.Values)
                {
                    // The first entry with status 1 sets the tip and stops the scan.
                    if (info.status==1)
                    {
                        FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.TreasuresInvest,true);
                        return;
                    }
                }
            }

            FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.TreasuresInvest, false);
        }

        #endregion



        #region 功能开启通知

        private void OnFunctionOpen(params object[] args)
        {
            if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.TreasuresInvest))
            {
                UnBindModel(EM_QFunction.TreasuresInvest, OnFunctionOpen);
                InitEvent();
            }
        }
        #endregion

        private void OnInvestInfos(params object[] args)
        {
            ChcekTreasuresInvest();
        }

        private void OnSingleInvestInfo(params object[] args)
        {
            ChcekTreasuresInvest();
        }

        private void OnGoldChange(params object[] args)
        {
            bool bShowDot = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.GOLD)>0;
            if (!ActivityMgr.GetInstance().V_Model.V_HasTreasuresInvest)
            {
                if (bShowDot)
                {
                    // The model flag lets the dot be set only once; later positive gold changes
                    // return early, while gold at zero still clears it.
                    if (ActivityMgr.GetInstance().V_Model.V_HasShowTreasuresInvestDot)
                    {
                        return;
                    }
                    ActivityMgr.GetInstance().V_Model.V_HasShowTreasuresInvestDot = true;
                }
                
                FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.TabDot_TreasuresInvest, bShowDot);
            }
            else
            {
                FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.TabDot_TreasuresInvest, false);
                RemoveGoldEvent();
            }
        }
    }

}
