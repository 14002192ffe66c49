/*
 * Skill book window that, on start, sets where the tab grid starts showing when the TalentFirst
 * function is open, asks SkillMgr to open delayed skills, and then runs the base start. Closing it
 * reactivates the main UI view, and opening it is always allowed.
 */
using Core.Panel;
using MU.Define;
using MU.Scence.Battle;
using MU.UI.Common;
using UnityEngine;
using MU.Skill;

namespace MU.UI.Skillbook
{
    /// <summary>
    /// 技能书窗口
    /// </summary>
    public class WinSkillbook : BaseWindow
    {
        [SerializeField] TabPanelGrid m_TabBtnList;
        PanelActiveSkill m_ActiveSkillPanel;

        protected override void Start()
        {
            
            // The tab start is changed only when this function is open; otherwise the grid keeps
            // its own starting tab.
            if (FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionOpen(EM_FunctionType.TalentFirst))
            {
                m_TabBtnList.F_SetStartToShowTab(13, -1);
            }

            SkillMgr.GetInstance().F_OpenDelaySkill();
            
            base.Start();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinSkillbook;
        }

        public override void F_OnCloseToDo()
        {
            // The main UI view may not exist, so it is reactivated only if the UI manager returns
            // it.
            BaseWindow win = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView);
            if (null != win)
            {
                win.gameObject.SetActive(true);
            }
            base.F_OnCloseToDo();
        }

        public override bool F_CheckCanOpen()
        {
            // The top-window effect plays on every open check, since this check always returns
            // true.
            ShowTopWindowEffect();
            return true;
        }

        /// <summary>
        /// Any requested tab index is ignored.
        /// </summary>
        public override void F_ShowIndexTab(int pTabIndex)
        {
        
        }

        public void F_SetActiveSkillPanel(PanelActiveSkill panel)
        {
            m_ActiveSkillPanel = panel;
        }
    }
}
