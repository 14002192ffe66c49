/*
 * A locked bag slot that, when clicked, opens the bag-extension window and initialises it with
 * this slot's position, the current open cell count and 1.
 */
using Core.Panel;
using MU.Define;
using MU.Scence.Battle;
using UnityEngine;

namespace MU.UI.Bag
{
    public class PackLockItem : BaseMonoBehaviour
    {
        /// <summary>
        /// Assigned by the grid slot that creates this lock object.
        /// </summary>
        public int LockPos { get; set; }

        void OnClick()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinExtendBag, true, (view)=> {
                Core.MVC.ExtendBagGrid gridView = view as Core.MVC.ExtendBagGrid;
                gridView.F_Init(LockPos, MU.Bag.BagMgr.GetInstance().V_BagModel.F_GetCellNum(), 1);
                WinBag bag = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinBag) as WinBag;
            });
        }
    }
}
