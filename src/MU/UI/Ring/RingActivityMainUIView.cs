/*
 * Keeps the tip on the main-interface ring activity button up to date. Start subscribes
 * UpdateRedMark to three user-model properties, equipment changes and two global events, then runs
 * it once, and OnDestroy removes each subscription. UpdateRedMark checks whether any open step has
 * a claimable reward, shows the main-interface guide at most once, and passes the result to
 * F_RefreshOperateTip.
 */
using UnityEngine;
using Core.MVC;
using MU.Scence.Battle.Model;
using Core.Timer;
using MU.Common;
using MU.Define;
using MU.Data.Config;
using MU.Ring;
using MU.Scence.Battle;

namespace MU.UI.Ring
{
    public class RingActivityMainUIView : Core.MVC.View
    {
        public RingActivityModel RingData;
        /// <summary>
        /// Set after the main-interface guide is first shown and never reset here, so this view
        /// shows the guide at most once.
        /// </summary>
        private bool isShowGuide = false;
        public RingActivityMainUIView()
        {
        }

        void Start()
        {
            RingData = new RingActivityModel();
            Init(BattleMgr.GetInstance().V_UserModel);

            BindModel(EM_Property.MAGIC_ATTACKUPPER, UpdateRedMark);
            BindModel(EM_Property.PHYSIC_ATTACKUPPER, UpdateRedMark);
            BindModel(EM_Property.DEFENSE, UpdateRedMark);
            BindModel(EM_PlayerEvent.EquInfoChange, UpdateRedMark);
            MU.Manager.EventMgr.GetInstance().AddEventHandler(EM_EventType.RingActivityGainReward.ToString(), UpdateRedMark);
            MU.Manager.EventMgr.GetInstance().AddEventHandler(EM_EventType.FunctionOpen.ToString(), UpdateRedMark);
            UpdateRedMark();
        }

        /// <summary>
        /// Each subscription made in Start must be removed here; EventMgr handlers are registered
        /// under the event type's ToString name, so the same string must be used.
        /// </summary>
        protected override void OnDestroy()
        {
            UnBindModel(EM_Property.MAGIC_ATTACKUPPER, UpdateRedMark);
            UnBindModel(EM_Property.PHYSIC_ATTACKUPPER, UpdateRedMark);
            UnBindModel(EM_Property.DEFENSE, UpdateRedMark);
            UnBindModel(EM_PlayerEvent.EquInfoChange, UpdateRedMark);
            MU.Manager.EventMgr.GetInstance().RemoveEventHandler(EM_EventType.RingActivityGainReward.ToString(), UpdateRedMark);
            MU.Manager.EventMgr.GetInstance().RemoveEventHandler(EM_EventType.FunctionOpen.ToString(), UpdateRedMark);
            base.OnDestroy();
        }

        void UpdateRedMark(params object[] pArgs)
        {
            // If none of the four step functions is open, the method returns and leaves the tip
            // unchanged.
            if (!FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(Define.EM_QFunction.RingActivityOne) &&
                !FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(Define.EM_QFunction.RingActivityTwo) &&
                !FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(Define.EM_QFunction.RingActivityThree) &&
                !FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(Define.EM_QFunction.RingActivityFour))
            {
                return;
            }
            // Step 1 is checked whenever any step is open, and only a claimable step 1 can trigger
            // the guide.
            bool isCanGain = RingMgr.GetInstance().v_ringactivity.F_ISCanGain(1);
            if (isCanGain && !GuideMgr.GetInstance().F_IsGuideObsolete(Define.EM_GuideType.RingActivity_MainUI) && !isShowGuide)
            {
                GuideMgr.GetInstance().F_ShowGuide(Define.EM_GuideType.RingActivity_MainUI);
                isShowGuide = true;
            }
            // Steps 2 to 4 are checked in order, each only if its function is open and no earlier
            // step is claimable; e.g. step 1 not claimable, step 2 closed and step 3 claimable
            // gives true.
            if (!isCanGain)
            {
                if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(Define.EM_QFunction.RingActivityTwo))
                {
                    isCanGain = RingMgr.GetInstance().v_ringactivity.F_ISCanGain(2);
                }
            }
            if (!isCanGain)
            {
                if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(Define.EM_QFunction.RingActivityThree))
                {
                    isCanGain = RingMgr.GetInstance().v_ringactivity.F_ISCanGain(3);
                }
            }
            if (!isCanGain)
            {
                if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionIdOpen(Define.EM_QFunction.RingActivityFour))
                {
                    isCanGain = RingMgr.GetInstance().v_ringactivity.F_ISCanGain(4);
                }
            }
            // The combined result turns the button tip on or off.
            FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(Define.EM_FunctionType.Btn_RingFind, isCanGain);
        }
    }
}
