/*
 * A tabbed equipment-making window that keeps references to its strength, wing refine, suit and
 * purify panels, each handed in through a setter that keeps only the first panel given. Result
 * callbacks are passed on to the matching panel and are dropped while that panel is not set. A
 * strength item picked before the strength panel exists is parked in m_SelectId and applied by a
 * coroutine 0.2 seconds after the panel is set. Opening the window first closes the bag window if
 * it is open.
 */
namespace MU.UI.EquipMake
{
    using System.Collections;
    using UnityEngine;

    public class WinEquipMake : Core.Panel.BaseWindow
    {
        [SerializeField]
        private MU.UI.Common.TabPanelGrid m_TabBtnList;
        private PanelEquipStrength m_StrengthView;
        private PanelWingRefine m_WingRefineSubWin;
        private PanelEquipSuit m_EquSuitSubWin;
        private PanelEquipPurify m_EquPurifySubWin;
        /// <summary>
        /// Pending strength selection; -1 means none. Only values above 0 are later applied.
        /// </summary>
        private long m_SelectId = -1L;

        public WinEquipMake()
        {
        }

        /// <summary>
        /// The 0.2 second wait comes before the pending id is selected. The id is then reset to -1
        /// so a later panel assignment cannot apply it again.
        /// </summary>
        private IEnumerator DelaySetSelect()
        {
            yield return new WaitForSeconds(0.2f);
            this.m_StrengthView.F_SetSelectItem(this.m_SelectId, true);
            this.m_SelectId = -1L;
        }

        /// <summary>
        /// Opening is never refused. An open bag window is closed before the top-window effect
        /// plays.
        /// </summary>
        public override bool F_CheckCanOpen()
        {
            if (Core.Panel.UIManager.GetInstance().F_GetWindowByType(MU.Define.EM_WinType.WinBag) != null)
            {
                Core.Panel.UIManager.GetInstance().F_CloseWin(MU.Define.EM_WinType.WinBag);
            }
            this.ShowTopWindowEffect();
            return true;
        }

        public void F_OnEquipMakeResult(MU.Property.CEquipItem item, bool result)
        {
            if (this.m_StrengthView != null)
            {
                this.m_StrengthView.F_RefreshCurItem(item);
                if (result)
                {
                    // A successful result also writes the string "false" to the UpgradeEquipMak
                    // global value. A failed one only refreshes the current item.
                    MU.Manager.DBMgr.GetInstance().F_SetGlobalVal(MU.Define.EM_GlobalDataType.UpgradeEquipMak, "false");
                }
            }
        }

        public void F_OnEquipPurifyResult(long id, int type, bool isSucceed)
        {
            if (this.m_EquPurifySubWin != null)
            {
                this.m_EquPurifySubWin.F_OnEquipPurifyResult(id, type, isSucceed);
            }
        }

        public void F_OnEquipSuitResult(long id)
        {
            if (this.m_EquSuitSubWin != null)
            {
                this.m_EquSuitSubWin.F_OnSuitResult(id);
            }
        }

        public override MU.Define.EM_WinType F_GetWinType()
        {
            return MU.Define.EM_WinType.WinEquipMake;
        }

        public void F_RefreshWingRefineInfo()
        {
            if (this.m_WingRefineSubWin != null)
            {
                this.m_WingRefineSubWin.F_Refresh();
            }
            // The sound event is raised even when no wing refine panel is set.
            MU.Manager.EventMgr.GetInstance().RaiseEvent(MU.Define.EM_EventType.PlaySound.ToString(), new object[] { MU.Define.EM_EventSoundType.CommomComplete });
        }

        public void F_SetEquPurifyPanel(PanelEquipPurify panel)
        {
            // Once a panel is set, later calls are ignored, so a new panel cannot replace the
            // first one.
            if (null == this.m_EquPurifySubWin)
            {
                this.m_EquPurifySubWin = panel;
            }
        }

        public void F_SetEquSuitPanel(PanelEquipSuit panel)
        {
            if (null == this.m_EquSuitSubWin)
            {
                this.m_EquSuitSubWin = panel;
            }
        }

        public void F_SetStrengthItem(long id)
        {
            // The tab at index 11 is shown before the selection, whether the strength panel exists
            // yet or not.
            this.m_TabBtnList.F_SetStartToShowTab(11, -1);
            if (null != this.m_StrengthView)
            {
                this.m_StrengthView.F_SetSelectItem(id, true);
            }
            else
            {
                // The panel is not set yet, so the id waits here until F_SetStrengthView picks it
                // up.
                this.m_SelectId = id;
            }
        }

        public void F_SetStrengthView(PanelEquipStrength panel)
        {
            if (null == this.m_StrengthView)
            {
                this.m_StrengthView = panel;
                // Ids of 0 or below are never applied. For example, F_SetStrengthItem(0) leaves 0
                // stored and starts no coroutine.
                if (this.m_SelectId > 0L)
                {
                    base.StartCoroutine(this.DelaySetSelect());
                }
            }
        }

        public void F_SetWingRefinePanel(PanelWingRefine panel)
        {
            if (null == this.m_WingRefineSubWin)
            {
                this.m_WingRefineSubWin = panel;
            }
        }

        public override void F_ShowIndexTab(int pTabIndex)
        {
            this.m_TabBtnList.F_SetStartToShowTab(pTabIndex, -1);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        protected override void Start()
        {
            base.Start();
            // The tab list is told through F_WinAnimIsEnd when the window's opening effect
            // finishes.
            EventDelegate.Add(this.V_OnEffectFinish, new EventDelegate.Callback(this.m_TabBtnList.F_WinAnimIsEnd));
            PanelStoneInlay.CheckIsEquipCanInlay();
        }
    }
}
