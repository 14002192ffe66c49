/*
 * A window that keeps no data itself: F_Resh hands the given equipment item straight to a
 * serialized strength panel, and the close button goes through the base close handler.
 */
using Core.Panel;
using MU.Define;
using MU.Property;
using UnityEngine;

namespace MU.UI.NewArtifact
{
    public class WinArtifactStrength : BaseWindow
    {
        /// <summary>
        /// Must be assigned in the Unity inspector, because F_Resh uses it without a null check.
        /// </summary>
        [SerializeField] private PanelArtifactStrength M_artifactStrengthView;

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.NewWinArtifactStrength;
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        protected override void Start()
        {
            base.Start();
        }

        public override void F_OnCloseToDo()
        {
            base.F_OnCloseToDo();
        }

        public void OnClickClose()
        {
            OnClickCloseBtn();
        }

        public void F_Resh(CEquipItem info)
        {
            M_artifactStrengthView.F_Refresh(info);
        }
    }
}
