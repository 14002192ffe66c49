/*
 * Main panel window that keeps the base window's start and close behaviour unchanged, reports
 * EM_WinType.WinBag as its window type, and never refuses opening, returning true without any
 * check.
 */
using MU.Define;
using MU.UI.Common;
using UnityEngine;
namespace MU.UI.MainPanel
{    
    public class MainPanelView : Core.Panel.BaseWindow
    {
       
        public MainPanelView()
        {

        }

        protected override void Start()
        {
            base.Start();           
        }

        protected override void OnClickCloseBtn()
        {
            base.OnClickCloseBtn();
        }
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinBag;
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }
        
    }

}
