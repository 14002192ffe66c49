/*
 * A window that can always be opened and that asks UIManager to close it, by its window type, when
 * a TimerHeap timer set to 10000 fires after Start. Tab selection does nothing here.
 */
using Core.Panel;
using UnityEngine;
using MU.Define;

namespace MU.UI {
    class WinEmptyCollide:BaseWindow {
        public WinEmptyCollide() {
        }

        protected override void Start () {
            base.Start ();

            Core.Timer.TimerHeap.AddTimer (10000, 0, () =>
            {
                UIManager.GetInstance ().F_CloseWin (F_GetWinType ());
                return;
            });
        }



        public override void F_ShowIndexTab (int pTabIndex) {
        }

        protected override void OnDestroy () {
            base.OnDestroy ();
        }


        public override bool F_CheckCanOpen () {
            return true;
        }

        public override EM_WinType F_GetWinType () {
            return EM_WinType.WinEmptyCollide;
        }
    }
}
