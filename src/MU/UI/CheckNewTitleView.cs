/*
 * Keeps the NewTitle tip and a stored global flag in step with whether the bag model reports a new
 * title upgrade as possible. Before the function opens, it waits on the function-open model.
 * Afterwards it re-evaluates on fight score changes, title id changes and every global ItemChanged
 * event, and it removes that global handler on destroy.
 */
using UnityEngine;
using MU.Manager;
using MU.Define;
using Core.MVC;
using static Core.MVC.Notifier;
using MU.Scence.Battle;
using MU.Bag;

namespace MU.UI
{
    public class CheckNewTitleView : View
    {
        public CheckNewTitleView()
            : base()
        {

        }

        void Start()
        {
            if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.NewTitle))
                InitEvent();
            else
            {
                Init(FunctionOpenMgr.GetInstance().V_Model);
                BindModel(EM_QFunction.NewTitle, OnFunctionOpen);
            }
        }

        protected override void OnDestroy()
        {
            EventMgr.GetInstance().RemoveEventHandler(EM_EventType.ItemChanged.ToString(), F_Refresh);

            base.OnDestroy();
        }

        void InitEvent()
        {
            Init(BattleMgr.GetInstance().V_UserModel);

            BindModel(EM_Property.FIGHTSCORE, F_Refresh);
            BindModel(EM_Property.NEWTITLEID, F_Refresh);
            // ItemChanged comes from EventMgr rather than the bound model, which is why OnDestroy
            // unsubscribes it by hand.
            EventMgr.GetInstance().AddEventHandler(EM_EventType.ItemChanged.ToString(), F_Refresh);

            // The check runs once now, so the tip is correct before any change event fires.
            F_Refresh();
        }

        void OnFunctionOpen(params object[] args)
        {
            if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.NewTitle))
            {
                UnBindModel(EM_FunctionType.NewTitle, OnFunctionOpen);
                InitEvent();
            }
        }

        //是否可以升段位
        private void F_Refresh(params object[] arg)
        {
            bool canUp = BagMgr.GetInstance().V_BagModel.F_IsCanUpNewTitle();
            // The flag is stored as the bool's text, "True" or "False".
            DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.NewTitle, canUp.ToString());
            FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.NewTitle, canUp);

            // When no upgrade is possible, ShowUpGradeEf is raised with null arguments.
            if (!canUp)
                EventMgr.GetInstance().RaiseEvent(EM_EventType.ShowUpGradeEf.ToString(), null);
        }
    }
}
