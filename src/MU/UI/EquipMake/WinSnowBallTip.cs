/*
 * A popup window whose open check plays the second-level window effect and then returns true, and
 * whose F_Ok handler closes it through F_OnCloseToDo.
 */
using Core.Panel;
using MU.Define;

namespace MU.UI.EquipMake
{
    public class WinSnowBallTip : BaseWindow
    {
        public WinSnowBallTip()
        {

        }

        public override bool F_CheckCanOpen()
        {
            this.ShowSecondLevelWindowEffect();
            return true;
        }
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinSnowBallTip;
        }

        public void F_Ok()
        {
            this.F_OnCloseToDo();
        }
    }
}
