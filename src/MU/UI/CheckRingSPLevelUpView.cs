/*
 * Records in global data whether the ring model reports a ring that can level up. It waits for the
 * RingTalent function to open before subscribing to ring level-up notifications, and it refreshes
 * no operate tip.
 */
using UnityEngine;
using MU.Define;
using MU.Manager;
using Core.MVC;
using static Core.MVC.Notifier;
using MU.Scence.Battle;
using MU.Ring;

namespace MU.UI
{
    public class CheckRingSPLevelUpView : View
    {
        public CheckRingSPLevelUpView()
            : base()
        {

        }

        void Start()
        {
            if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.RingTalent))
                InitEvent();
            else
            {
                Init(FunctionOpenMgr.GetInstance().V_Model);
                BindModel(EM_QFunction.RingTalent, OnFunctionOpen);
            }
        }

        void InitEvent()
        {
            Init(RingMgr.GetInstance().v_model);
            BindModel(EM_RingModelMsg.RingLevelUp, OnRingLevelUp);
            // The check runs once immediately, so the stored flag is current without waiting for a
            // level-up message.
            OnRingLevelUp();
        }

        void OnFunctionOpen(params object[] args)
        {
            if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(EM_QFunction.RingTalent))
            {
                UnBindModel(EM_QFunction.RingTalent, OnFunctionOpen);
                InitEvent();
            }
        }

        void SetCanLevelUp(bool val)
        {
            DBMgr.GetInstance().F_SetGlobalVal(EM_GlobalDataType.RingSPLevelUp, val.ToString());
        }

        void OnRingLevelUp(params object[] args)
        {
            int lvUpId = RingMgr.GetInstance().v_model.F_LevelUpRingId();
            // Any id above zero stores "True"; 0 or a negative id stores "False".
            if (lvUpId > 0)
                SetCanLevelUp(true);
            else
                SetCanLevelUp(false);
        }
    }
}
