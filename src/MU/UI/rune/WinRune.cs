/*
 * Hosts the rune tabs and relays outside events to them: level-up plays an effect, while swallow
 * and compound results go to the pack and compound panels that registered through F_SetPackWin and
 * F_SetCopoundWin. Closing first hides the return-to-main guide.
 */
using System.Collections.Generic;
using UnityEngine;
using MU.Common;
using MU.Data.Config;
using MU.UI.Common;
using MU.Manager;
using MU.Define;
using Core.Panel;
using MU.Scence.Battle;

namespace MU.UI.rune
{
    public class WinRune : BaseWindow
    {

        [SerializeField]
        private TabPanelGrid m_TabBtnList;

        [SerializeField]
        private UIPlayAnimation m_LvUpEff;

        PanelRunePack m_PackWin;
        PanelRuneCompound m_CompoundWin;

        protected override void Start()
        {
            base.Start();
            // Adds the tab grid's F_WinAnimIsEnd to the callbacks run when the window's opening
            // effect finishes.
            EventDelegate.Add(V_OnEffectFinish, m_TabBtnList.F_WinAnimIsEnd);
        }

        protected override void OnClickCloseBtn()
        {
            GuideMgr.GetInstance().F_HideUIGuide(EM_GuideType.Rune_ReturnMainUI);
            base.OnClickCloseBtn();
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinRune;
        }

        public override bool F_CheckCanOpen()
        {
            ShowTopWindowEffect();
            return true;
        }

        public override void F_ShowIndexTab(int pTabIndex)
        {
            // Opens on the given tab, e.g. WinRuneList passes Rune_Common.
            this.m_TabBtnList.F_SetStartToShowTab(pTabIndex);
        }

        public void F_OnRuneLvUp()
        {
            m_LvUpEff.Play(true, false);
        }

        public void F_SetPackWin(PanelRunePack win)
        {
            m_PackWin = win;
        }

        public void F_OnRuneSwallow(List<long> lst)
        {
            // Results arriving before a pack panel registers are dropped; the same holds for
            // compound results below.
            if (null != m_PackWin)
            {
                m_PackWin.F_OnRuneSwallow(lst);
            }
        }

        public void F_SetCopoundWin(PanelRuneCompound win)
        {
            m_CompoundWin = win;
        }

        public void F_OnCompoundResult(bool result)
        {
            if (m_CompoundWin != null)
            {
                m_CompoundWin.F_OnCompoundResult(result);
            }
        }
    }
}
