/*
 * Hides the ring chapter entrance and calls F_Elongation(true) on the task lead view once the last
 * ring is held. Start binds to the ring model's RingGet message and also checks the model at once.
 * That covers a ring obtained before this view loads as well as one obtained later. OnDestroy
 * unbinds the handler before the base cleanup.
 */
using System;
using UnityEngine;
using MU.Scence.Battle;
using Core.MVC;
using MU.Define;
using Core.Timer;
using MU.Ring;
using MU.UI.Task;

namespace MU.UI
{
	public class RingChapterEnteranceView : Core.MVC.View
	{

        #region Variables
        [SerializeField]
        private GameObject RingChapterView;
        [SerializeField]
        private TaskLeadView m_TaskLeadView;
        #endregion 


        #region Unity Function
        void Start()
        {
            Init(RingMgr.GetInstance().v_model);
            BindModel(EM_RingModelMsg.RingGet, OnResRingStateNotify);
            // Runs after binding, so a last ring already held at load still hides the chapter.
            F_CheckRingChapter();
        }

        protected override void OnDestroy()
        {
            UnBindModel(EM_RingModelMsg.RingGet, OnResRingStateNotify);
            base.OnDestroy();
        }
        #endregion

        #region Notification Function
        private void OnResRingStateNotify(params object[] args)
        {
            // Messages with null or empty arguments are ignored.
            if (args != null && args.Length > 0)
            {
                int index = Convert.ToInt32(args[0]);
                // Only a first argument that converts to 17 hides the chapter.
                if (index == 17)
                {
                    F_HideRingChapter();
                }
            }
        }
        #endregion

        #region Private Function
        private void F_CheckRingChapter()
        {
            if (RingMgr.GetInstance().v_model.F_IsGetLastRing())
            {
                F_HideRingChapter();
            }
        }

        private void F_HideRingChapter()
        {
            RingChapterView.SetActive(false);
            m_TaskLeadView.F_Elongation(true);
        }
        #endregion
	}
	
}
