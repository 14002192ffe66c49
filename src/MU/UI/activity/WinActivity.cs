/*
 * Main activity window holding a tab list and a gift sub-window. Every time it is enabled it asks
 * the server for activity info, and on Start it attaches to the activity model and listens for
 * AddReward, passing the reward id on to the gift sub-window. Closing it while in an elite
 * challenge dungeon with the dungeon-done window open also requests leaving the dungeon and closes
 * that window.
 */
using static Core.MVC.Notifier;
using Core.Panel;
using MU.Define;
using MU.Data.Config;
using MU.Manager;
using MU.Scence.Battle;
using UnityEngine;

namespace MU.UI.activity
{
	public class WinActivity : BaseWindow
    {
        [SerializeField]
        private ActivityGiftSubWin m_GiftSubWin;
        [SerializeField]
        private Common.TabPanelGrid m_TabBtnList;

        public WinActivity() { }

        void OnEnable()
        {
            ActivityMgr.GetInstance().V_NetLogic.F_ReqActivityInfo();
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinActivity;
        }

        protected override void Start()
        {
            //绑定Model更新事件
            this.Init(ActivityMgr.GetInstance().V_Model);
            base.Start();

            this.BindModel(EM_ActivityEvent.AddReward, OnAddReward);
        }

         protected override void OnDestroy()
        {
            // Mirrors the binding made in Start so the handler is not called after the window is
            // gone.
            this.UnBindModel(EM_ActivityEvent.AddReward, OnAddReward);
            base.OnDestroy();
        }

         public override bool F_CheckCanOpen()
         {
             ShowTopWindowEffect();
             return true;
         }

        public override void F_OnCloseToDo()
        {
            // Only when the current dungeon is an elite challenge and its done window is still
            // open does closing this window also quit the dungeon.
            if (DungeonMgr.GetInstance().V_Model.V_CurDungeonType == EM_DungeonType.EliteChallenge)
            {
                var win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinEliteDungeonDone) as WinEliteDungeonDone;
                if (win != null)
                {
                   DungeonMgr.GetInstance().V_NetLogic.F_ReqQuitDungeon();
                   UIManager.GetInstance().F_CloseWin(EM_WinType.WinEliteDungeonDone);
                }
            }
            base.F_OnCloseToDo();
        }

        public override void F_ShowIndexTab(int pTabIndex)
       {
        // m_TabValue comes from the base window and is passed through unchanged.
        m_TabBtnList.F_SetStartToShowTab(pTabIndex, m_TabValue);
       }

        public void F_ShowGiftWin(bool show)
        {
            m_GiftSubWin.gameObject.SetActive(show);
        }

        public void F_OnGetLeaveTime(int rewardId, int time)
        {
            if( null != m_GiftSubWin)
            {
                m_GiftSubWin.F_OnGetLeaveTime(rewardId, time);
            }
        }

        private void OnAddReward(params object[] args)
        {
            if(m_GiftSubWin != null)
            {
                // The event is expected to carry the reward id as an int in its first argument;
                // any other type makes the cast throw.
                int rewardId = (int)args[0];
                m_GiftSubWin.F_OnRewardChange(rewardId);
            }
        }
    }
}
