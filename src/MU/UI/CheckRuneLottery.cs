/*
 * Drives the rune lottery tip from the lottery cooldown. If the function is already open, Start
 * goes straight to the rune setup. Otherwise it waits on the function open model and rechecks on
 * each RuneLottery event, unbinding once the function is open. The setup turns the tip on when the
 * cooldown end time has passed.
 */
using UnityEngine;
using MU.Scence.Battle;
using MU.Define;
using Core.MVC;
using static Core.MVC.Notifier;
namespace MU.UI
{
    public class CheckRuneLottery : View
    {
        public CheckRuneLottery()
            : base()
        {

        }

        void Start()
        {
            if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.RuneLottery))
            {
                InitRuneEvent();
            }
            else
            {
                Init(FunctionOpenMgr.GetInstance().V_Model);
                BindModel(EM_FunctionType.RuneLottery, OnRuneOpen);
            }
        }

        private void InitRuneEvent()
        {
            Init(RuneMgr.GetInstance().V_Model);

            // Compared against Time.time, the seconds since startup, so the end time must use that
            // clock. An end time of 0 counts as expired and turns the tip on.
            if (RuneMgr.GetInstance().V_Model.V_LotteryCDEndTime <= Time.time)
            {
                FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.RuneLottery, true);
            }
        }

        private void Update()
        {
            // Runs every frame, even before the function opens. When a running cooldown ends, both
            // values are zeroed, so this reset happens only once.
            if (RuneMgr.GetInstance().V_Model.V_LotteryCDTime > 0 && RuneMgr.GetInstance().V_Model.V_LotteryCDEndTime <= Time.time)
            {
                RuneMgr.GetInstance().V_Model.V_LotteryCDTime = 0;
                RuneMgr.GetInstance().V_Model.V_LotteryCDEndTime = 0;
            }
        }

        private void OnRuneOpen(params object[] args)
        {
            if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.RuneLottery))
            {
                UnBindModel(EM_FunctionType.RuneLottery, OnRuneOpen);
                InitRuneEvent();
            }
        }
    }
}
