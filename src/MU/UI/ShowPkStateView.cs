/*
 * Shows or hides its own GameObject according to whether the function-open model reports PKState
 * as open. It checks once at Start, then again on every PKState message the model raises.
 */
using Core.MVC;
using UnityEngine;
using MU.Scence.Battle;
using MU.Define;

namespace MU.UI
{
    public class ShowPkStateView : Core.MVC.View
    {
        private GameObject m_go;

        void Start()
        {
            m_go = gameObject;
            Init(FunctionOpenMgr.GetInstance().V_Model);
            BindModel(EM_QFunction.PKState,OnRefreshFunctionBtn);
            m_go.SetActive(FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.PKState));
        }

        protected override void OnDestroy()
        {
            UnBindModel(EM_QFunction.PKState, OnRefreshFunctionBtn);
            base.OnDestroy();
        }
        private void OnRefreshFunctionBtn(params object[] args)
        {
            // Expects args[0] to be a boxed int holding the function id.
            var functionID = (EM_QFunction)(((int)args[0]));
            // The null check covers a message that arrives before Start has set m_go.
            if (functionID == EM_QFunction.PKState && m_go != null)
            {
                m_go.SetActive(FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(functionID));
            }
        }
    }
}
