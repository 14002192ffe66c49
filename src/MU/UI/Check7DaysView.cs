/*
 * Keeps the seven-days operate tip in step with login days and claimed rewards. If the function is
 * open at Start it watches reward changes at once; otherwise it waits on the function-open model
 * and switches over when the function opens.
 */
using System;
using Core.MVC;
using UnityEngine;
using MU.Scence.Battle;
using MU.Define;

namespace MU.UI
{
	public class Check7DaysView : View
	{
		#region init
		public Check7DaysView ()
		{
		}

		private void Start ()
		{
			if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.SevenDays)) {
				InitEvent ();
			} else {
				Init (FunctionOpenMgr.GetInstance ().V_Model);
				BindModel (EM_QFunction.SevenDays, OnFunctionOpen);
			}
		}

		private void InitEvent ()
		{
			Init (ActivityMgr.GetInstance ().V_Model);
			BindModel (EM_ActivityEvent.SevenDaysRewardChange, OnSevenDaysRewardInfo);
			// Runs once so the tip reflects current state before any change event.
			OnSevenDaysRewardInfo ();
		}

		private void OnSevenDaysRewardInfo (params object[] args)
		{
			// Tip shows while login days exceed rewards taken, e.g. 3 days and 2 rewards gives
			// true.
			if (ActivityMgr.GetInstance ().V_Model.V_7LoginDays > ActivityMgr.GetInstance ().V_Model.V_7DaysRewards.Count) {
				FunctionOpenMgr.GetInstance ().V_Model.F_RefreshOperateTip (EM_FunctionType.SevenDays, true);
			} else {
				FunctionOpenMgr.GetInstance ().V_Model.F_RefreshOperateTip (EM_FunctionType.SevenDays, false);
			}
		}

		private void OnFunctionOpen (params object[] args)
		{
			if (FunctionOpenMgr.GetInstance ().V_Model.F_IsFunctionIdOpen (EM_QFunction.SevenDays)) {
				UnBindModel (EM_FunctionType.SevenDays, OnFunctionOpen);
				InitEvent ();
			}
		}
		#endregion
	}
}
