/*
 * A tip window with no state of its own: opening always succeeds after the second-level window
 * effect is shown, and its OK action just runs the shared close routine.
 */
using Core.Panel;
using MU.Define;
using MU.Property;
using UnityEngine;

namespace MU.UI.EquipMake
{
    public class WinArtifactStateTip : BaseWindow
    {
        public WinArtifactStateTip()
        {

        }

        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinArtifactStateTips;
        }

        public void F_Ok()
        {
            F_OnCloseToDo();
        }
    }
}
