/*
 * Hosts the ranking window's tab grid. The window reports itself as WinRank, plays the top-window
 * effect whenever it is asked whether it can open, and tells the tab grid when the opening effect
 * finishes. It also forwards a requested start tab to the grid and clears the activity model's
 * rank data when destroyed.
 */
using MU.Common;
using MU.Define;
using MU.Scence.Battle;
using MU.UI.Common;

namespace MU.UI
{
    public class WinRank : Core.Panel.BaseWindow
    {
        [UnityEngine.SerializeField]
        TabPanelGrid m_TabBtnList;

        public int V_RankType = -1;

        protected override void Start()
        {
            base.Start();
            EventDelegate.Add(V_OnEffectFinish, onEffFinish);
        }
        private void onEffFinish()
        {
            m_TabBtnList.F_WinAnimIsEnd();
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Rank data lives in the shared activity model, so it is cleared when this window is
            // destroyed.
            ActivityMgr.GetInstance().V_Model.F_ClearRankInfo();
        }

        protected override void OnClickCloseBtn()
        {
            base.OnClickCloseBtn();
        }

        public void F_SetRankType(int pType)
        {
            V_RankType = pType;
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinRank;
        }

        public override bool F_CheckCanOpen()
        {
            ShowTopWindowEffect();
            return true;
        }

        public override void F_ShowIndexTab(int pTabIndex)
        {
            m_TabBtnList.F_SetStartToShowTab(pTabIndex);
        }

    }
}
