/*
 * A second-level suit tip window that always opens with the second-level effect, fills its label
 * from localized text on start, and closes through F_OnCloseToDo when F_Ok is called.
 */
namespace MU.UI.EquipMake
{
    using System;
    using UnityEngine;

    public class WinEquipSuitTip : Core.Panel.BaseWindow
    {
        [SerializeField]
        private UILabel m_label;

        public WinEquipSuitTip()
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
            return MU.Define.EM_WinType.WinEquipSuitTip;
        }

        protected override void Start()
        {
            base.Start();
            // The localized string holds line breaks as a literal backslash-n pair, which is
            // swapped for real newlines before display.
            this.m_label.text = Localization.Get("design_suit_desc1").Replace(@"\n", "\n");
        }
    }
}
