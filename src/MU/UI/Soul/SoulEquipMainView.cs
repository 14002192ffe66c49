/*
 * Keeps the star-soul operation tips up to date. On start, on the soul model's info, discharge and
 * wear events, and on any item change, it checks each of the five star-soul slots whose function
 * is open. Each result is pushed to the function-open model. Every handler bound in Start is
 * unbound in OnDestroy.
 */
using MU.Define;
using MU.UI.Base;
using UnityEngine;
using MU.Manager;
using Core.MVC;
using MU.Scence.Battle;

namespace MU.UI.Soul
{
    /// <summary>
    /// 星魂主界面(检查是否可穿戴)
    /// </summary>
    public class SoulEquipMainView : View
    {
        void Start()
        {
            this.Init(SoulEquipMgr.GetInstance().V_Model);
            BindModel(EM_SoulEquipEventType.SoulEquipInfo, OnCheckSoulCanEquip);
            BindModel(EM_SoulEquipEventType.Discharge, OnCheckSoulCanEquip);
            BindModel(EM_SoulEquipEventType.Wear, OnCheckSoulCanEquip);
            EventMgr.GetInstance().AddEventHandler(EM_EventType.ItemChanged.ToString(), OnCheckSoulCanEquip);
            // Runs once right away, so the tips are set before any event arrives.
            OnCheckSoulCanEquip();
        }

        protected override void OnDestroy()
        {
            UnBindModel(EM_SoulEquipEventType.SoulEquipInfo, OnCheckSoulCanEquip);
            UnBindModel(EM_SoulEquipEventType.Discharge, OnCheckSoulCanEquip);
            UnBindModel(EM_SoulEquipEventType.Wear, OnCheckSoulCanEquip);
            // Removes the same handler that Start registered, pairing each subscription.
            EventMgr.GetInstance().RemoveEventHandler(EM_EventType.ItemChanged.ToString(), OnCheckSoulCanEquip);
            base.OnDestroy();
        }

        /// <summary>
        /// pArgs is ignored, so every event triggers the full five-slot recheck.
        /// </summary>
        private void OnCheckSoulCanEquip(params object[] pArgs)
        {
            // isCanEquip is reassigned before each use, so one slot's result never carries into
            // the next.
            bool isCanEquip = false;
            FunctionOpenMgr fun = FunctionOpenMgr.GetInstance();
            if (fun.V_Model.F_IsFunctionOpen(EM_FunctionType.SoulEquip))
            {
                // Slot indices 0 to 4 map, in order, to SoulEquip, SoulEquipTwo, SoulEquipThird,
                // SoulEquipFour and SoulEquipFive; a function that is not open gets no refresh
                // call.
                isCanEquip = SoulEquipMgr.GetInstance().V_Model.F_CheckCanEquip(0);
                fun.V_Model.F_RefreshOperateTip(EM_FunctionType.SoulEquip, isCanEquip);
            }
            if (fun.V_Model.F_IsFunctionOpen(EM_FunctionType.SoulEquipTwo))
            {
                isCanEquip = SoulEquipMgr.GetInstance().V_Model.F_CheckCanEquip(1);
                fun.V_Model.F_RefreshOperateTip(EM_FunctionType.SoulEquipTwo, isCanEquip);
            }
            if (fun.V_Model.F_IsFunctionOpen(EM_FunctionType.SoulEquipThird))
            {
                isCanEquip = SoulEquipMgr.GetInstance().V_Model.F_CheckCanEquip(2);
                fun.V_Model.F_RefreshOperateTip(EM_FunctionType.SoulEquipThird, isCanEquip);
            }
            if (fun.V_Model.F_IsFunctionOpen(EM_FunctionType.SoulEquipFour))
            {
                isCanEquip = SoulEquipMgr.GetInstance().V_Model.F_CheckCanEquip(3);
                fun.V_Model.F_RefreshOperateTip(EM_FunctionType.SoulEquipFour, isCanEquip);
            }
            if (fun.V_Model.F_IsFunctionOpen(EM_FunctionType.SoulEquipFive))
            {
                isCanEquip = SoulEquipMgr.GetInstance().V_Model.F_CheckCanEquip(4);
                fun.V_Model.F_RefreshOperateTip(EM_FunctionType.SoulEquipFive, isCanEquip);
            }
        }
    }
}
