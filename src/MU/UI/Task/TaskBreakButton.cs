/*
 * Shows a button whose label and click target come from the BreakLead given to F_Init. A click
 * does one of three things: it flashes a guide hand mark (win id -1), asks for a paid quick finish
 * of the guild task (-2), or opens a window and sets it up. The hand mark and break effect are
 * handed in through their own setters. The break effect is hidden after every click.
 */
using Core.Panel;
using MU.Base.Task;
using MU.Common;
using MU.Define;
using MU.Scence.Battle;
using MU.Task;
using UnityEngine;

namespace MU.UI.Task
{
    public class TaskBreakButton : BaseMonoBehaviour
    {

        [SerializeField]
        private UILabel m_BeakText;

        //这里储存跳转界面的信息
        private int m_WinId;
        private int m_PageId;
        private int m_IndexId;

        private GameObject m_HandMark;//引导

        private TaskBreakEffect m_BreakEffect;

        public void F_SetVisible(bool bVisible) {
            this.gameObject.SetActive(bVisible);
        }

        public void F_SetBreakEffect(TaskBreakEffect be)
        {
            m_BreakEffect = be;
        }

        /// <summary>
        /// Call this before F_Click so the label and jump target match the lead.
        /// </summary>
        public void F_Init(BreakLead bl) {

            m_BeakText.text = bl.v_ButtonName;
            m_WinId = bl.v_WinType;
            m_PageId = bl.m_PageId;
            m_IndexId = bl.m_IndexId;
        }
        public void F_SetHandMark(GameObject Mark)
        {
            m_HandMark = Mark;
        }
            
        public void F_Click() {
            
            if( m_WinId == -1 ){
                // The check for an already active mark stops repeated clicks from stacking up
                // extra delayed hides.
                if(m_HandMark!=null && !m_HandMark.activeSelf)
                {
                    m_HandMark.SetActive(true);
                    // Unity finds the method by its name string, so renaming HideHandMark would
                    // silently stop the mark from hiding after 4 seconds.
                    Invoke("HideHandMark", 4);
                }
                
            }
            else if (m_WinId == -2)
            {//2倍领取银币跳转
                long goldNum = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.GOLD);
                long bindgoldNum = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.BINDGOLD);
                int quickFinishGold = TaskMgr.GetInstance().v_model.V_GuildTaskModel.V_QuickOneFinshGlodNum;
                // The same cost fills both format slots of the prompt text.
                string lableInfo = string.Format(TaskText.v_ShuangBeiLingQuRiChangRiWu, quickFinishGold, quickFinishGold);
                // Either currency alone must cover the cost. For example, with a cost of 100, gold
                // of 50 and bound gold of 120, the request is still made.
                if (goldNum >= quickFinishGold || bindgoldNum >= quickFinishGold)
                {//直接购买
                    // When F_RemindOver is true for this remind type, the request goes out without
                    // the confirmation alert.
                    if (TaskMgr.GetInstance().v_model.V_TaskRemind.F_RemindOver((int)EM_RemindType.REISSUE_QUEST_CONFIRM))
                    {
                        // Auto-run is cleared before the quick-finish request, both here and in
                        // the confirm path.
                        TaskMgr.GetInstance().v_model.V_GuildTaskAutoRun = false;
                        TaskMgr.GetInstance().v_net.F_ReqQuickFinishMessage(0, TaskMgr.GetInstance().v_model.V_GuildTaskModel.V_ModelId);
                    }
                    else
                    {
                        UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert, null, (BaseAlert view) =>
                        {
                            var prompt = view as SystemTwoAlert;
                            if (prompt != null)
                            {
                                prompt.F_Refresh(lableInfo, string.Empty, string.Empty, string.Empty, (int)EM_RemindType.REISSUE_QUEST_CONFIRM);
                            }
                        }, (type, b) =>
                        {
                            // The alert result arrives as an object array. Only a true first
                            // element sends the request; an empty or null array does nothing.
                            if (b != null && b.Length > 0)
                            {
                                bool isOk = (bool)b[0];
                                if (isOk)
                                {//确认购买
                                    TaskMgr.GetInstance().v_model.V_GuildTaskAutoRun = false;
                                    TaskMgr.GetInstance().v_net.F_ReqQuickFinishMessage(0, TaskMgr.GetInstance().v_model.V_GuildTaskModel.V_ModelId);
                                }
                            }
                        }, true, false);
                    }
                }
                else
                {//弹窗元宝购买银币
                    // The callback is empty, so no request follows after the buy panel closes.
                    UIManager.GetInstance().F_ShowBuyGoldPanel((type1, b1) =>
                    {

                    }, false);
                }
            }
            else
            {
                // The win id is cast straight to a window type. The callback then sets up only the
                // task, map and auction windows.
                UIManager.GetInstance().F_ShowWin((EM_WinType)m_WinId,true, 
                    (BaseWindow panel) => 
                    {
                        if (m_WinId == (int)EM_WinType.WinTask)
                        {
                            WinTaskView view = panel as WinTaskView;
                            if (view != null)
                            {
                                view.F_ShowIndexTab(12);
                            }
                        }
                        else if (m_WinId == (int)EM_WinType.WinMapUI)
                        {
                            WinMapUI view = panel as WinMapUI;
                            if(view != null)
                            {
                                view.F_GuideClick();
                            }
                        }
                        else if (m_WinId == (int)EM_WinType.WinAuction)
                        {
                            MU.UI.Auction.WinAuctionView view = panel as MU.UI.Auction.WinAuctionView;
                            if (view != null)
                            {
                                // Hands the page and index stored by F_Init to the auction market
                                // before it loads.
                                MU.UI.Auction.PanelAuctionMarket.F_SetFirstRequire(m_PageId, m_IndexId);
                            }
                        }
                    }, true, false, false
                );
            }
            
            if (m_BreakEffect != null)
            {
                m_BreakEffect.F_SetVisible(false);
            }
        }

        /// <summary>
        /// Called only through Invoke. The null check covers a mark that was cleared or never set.
        /// </summary>
        void HideHandMark(){
            if(m_HandMark!=null){
                m_HandMark.SetActive(false);
            }
        }
    }
}
