/*
 * A tip window with one label, filled by F_Refresh from a localized format string and a number; it
 * can always open.
 */
using UnityEngine;
using Core.Panel;
using MU.Define;

namespace MU.UI.activity
{
    /// <summary>
    /// 云购提示
    /// </summary>
    public class WinCloudBuyTip : BaseWindow
    {
        [SerializeField]
        private UILabel m_DescLabel;
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinCloudBuyTip;
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        public override void F_OnCloseToDo()
        {
            base.F_OnCloseToDo();
        }

        /// <summary>
        /// rfresh
        /// </summary>
        public void F_Refresh(int num)
        {
            // The localized text is used as a format pattern, so the number appears wherever that
            // pattern puts its placeholder.
            m_DescLabel.text = string.Format( Localization.Get("design_Activity_yunbuy_tip2"),num);
        }
    }
}
