/*
 * Tip window that always allows itself to open, plays the second-level window effect first, and
 * reports its own window type.
 */
using UnityEngine;
using Core.Panel;
using MU.Define;

namespace MU.UI.CrossServerAliance
{
    public class WinCrossServerAllianceTip : BaseWindow
    {
        #region 覆盖方法
        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinCrossServerAllianceTip;
        }

        #endregion
    }
}
