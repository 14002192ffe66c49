/*
 * Hosts the ring activity window with one tab per step. Awake gives the tab grid this window's
 * type and picks the highest open step (four, then three, then two) as the starting tab; if none
 * of these is open, the grid's default tab stands. Start fills each tab's two labels with its
 * reward ring name through F_Init, binds GainReward, and forwards the window's effect-finish event
 * to the tab grid.
 */
using UnityEngine;
using Core.MVC;
using Core.Panel;
using MU.Data;
using MU.Data.Config;
using MU.Ring;
using MU.Define;
using MU.Scence.Battle.Model;
using MU.UI.Common;
using MU.Common;
using MU.Scence.Battle;
using MU.Manager;
using System.Collections.Generic;
using static Core.MVC.Notifier;

namespace MU.UI.RingActivity
{
    public class WinRingActivity : Core.Panel.BaseWindow
    {
        #region UI Widgets
        [SerializeField]
        private TabPanelGrid m_TabBtnList;
        /// <summary>
        /// Indexed by step minus one, as is m_tabtextUnableList; SetTabText needs both lists to
        /// hold at least four labels.
        /// </summary>
        [SerializeField]
        private List<UILabel> m_tabtextableList;
        [SerializeField]
        private List<UILabel> m_tabtextUnableList;
        #endregion

        public WinRingActivity()
        {
        }

        protected override void Awake()
        {
            base.Awake();
            m_TabBtnList.TabListFormWinType = this.F_GetWinType();
            if (Scence.Battle.FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionOpen(EM_FunctionType.RingActivityFour))
            {
                // F_GetTabIndex turns this window type and the step's function type into the tab
                // index to start on.
                int pTab = MU.Common.Util.F_GetTabIndex(EM_WinType.WinRingActivity, EM_FunctionType.RingActivityFour);
                m_TabBtnList.F_SetStartToShowTab(pTab,-1);
            }else if (Scence.Battle.FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionOpen(EM_FunctionType.RingActivityThree))
            {
                int pTab = MU.Common.Util.F_GetTabIndex(EM_WinType.WinRingActivity, EM_FunctionType.RingActivityThree);
                m_TabBtnList.F_SetStartToShowTab(pTab,-1);
            }
            else if (Scence.Battle.FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionOpen(EM_FunctionType.RingActivityTwo))
            {
                int pTab = MU.Common.Util.F_GetTabIndex(EM_WinType.WinRingActivity, EM_FunctionType.RingActivityTwo);
                m_TabBtnList.F_SetStartToShowTab(pTab,-1);
            }
        }
        
        protected override void Start()
        {
            base.Start();
            F_Init();
            Init(RingMgr.GetInstance().v_ringactivity);
            BindModel(Define.EM_RingActivityEventType.GainReward, OnGainReward);
            // When V_OnEffectFinish fires, onEffFinish tells the tab grid that the window
            // animation has ended.
            EventDelegate.Add(V_OnEffectFinish, onEffFinish);
        }

        private void onEffFinish()
        {
            m_TabBtnList.F_WinAnimIsEnd();
        }
        
        public override MU.Define.EM_WinType F_GetWinType()
        {
            return MU.Define.EM_WinType.WinRingActivity;
        }

        public override bool F_CheckCanOpen()
        {
            // Plays the top-window effect and never blocks opening.
            ShowTopWindowEffect();
            return true;
        }
        
        protected override void OnDestroy()
        {
            UnBindModel(Define.EM_RingActivityEventType.GainReward, OnGainReward);
            base.OnDestroy();
        }

        protected override void OnClickCloseBtn()
        {
            base.OnClickCloseBtn();
        }

        public void F_Init()
        {
            SetTabText(EM_FunctionType.RingActivityOne, 1);
            SetTabText(EM_FunctionType.RingActivityTwo, 2);
            SetTabText(EM_FunctionType.RingActivityThree, 3);
            SetTabText(EM_FunctionType.RingActivityFour, 4);
        }

        /// <summary>
        /// Both labels start with the same placeholder text. The ring name replaces it only when a
        /// config ring exists for the step's reward ring id and the step is 1 or its function is
        /// open; e.g. a closed step 3 keeps the placeholder even if its ring is configured.
        /// </summary>
        private void SetTabText(EM_FunctionType ringActivityType, int ringId)
        {
            m_tabtextableList[ringId-1].text= Localization.Get("design_ring_activity_weihuodeiring");
            m_tabtextUnableList[ringId-1].text= Localization.Get("design_ring_activity_weihuodeiring");
            int pgainRingId= RingMgr.GetInstance().v_ringactivity.F_GetGainRingId(ringId);
            // A null result from F_GetRing leaves the placeholder on both labels.
            CRing ring = Manager.DBMgr.GetInstance().V_RingConfigDB.F_GetRing(pgainRingId);
            if (ring!=null)
            {
                if (ringId==1|| Scence.Battle.FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionOpen(ringActivityType))
                {
                    m_tabtextableList[ringId - 1].text = ring.q_name;
                    m_tabtextUnableList[ringId - 1].text =ring.q_name;
                }
              
            }
          
        }
        private void OnGainReward(params object[] pArgs)
        {

        }

    }
}
