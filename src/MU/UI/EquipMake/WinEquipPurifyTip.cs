/*
 * A second-level purify tip window: it always opens with the second-level effect, and F_Ok closes
 * it through F_OnCloseToDo.
 */
namespace MU.UI.EquipMake
{
    public class WinEquipPurifyTip : Core.Panel.BaseWindow
    {
        public WinEquipPurifyTip()
        {
        }

        public void F_Ok()
        {
            this.F_OnCloseToDo();
        }

        public override bool F_CheckCanOpen()
        {
            this.ShowSecondLevelWindowEffect();
            return true;
        }

        public override MU.Define.EM_WinType F_GetWinType()
        {
            return MU.Define.EM_WinType.WinEquipPurifyTip;
        }
    }
}
