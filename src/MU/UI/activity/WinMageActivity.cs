/*
 * Window of type EM_WinType.WinMageActivity holding a tab grid; F_CheckCanOpen plays the
 * top-window effect and never refuses opening, while Start, OnDestroy and F_OnCloseToDo only defer
 * to the base window.
 */
using Core.Panel;
using MU.Common;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;
using MU.Scence.Battle;
using MU.UI.Ring;
using MU.UI.Task;
using UnityEngine;

namespace MU.UI.activity
{
    public class WinMageActivity : global::Core.Panel.BaseWindow
    {
        

        [SerializeField]
        private MU.UI.Common.TabPanelGrid m_TabBtnList;

        protected override void Start()
        {
            base.Start();


        }



        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinMageActivity;
        }

        public override bool F_CheckCanOpen()
        {
            ShowTopWindowEffect();
            return true;
        }

        protected override void OnDestroy()
        {

            base.OnDestroy();
        }

        public override void F_OnCloseToDo()
        {
            base.F_OnCloseToDo();

        }


    }
}
