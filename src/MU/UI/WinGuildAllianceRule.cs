/*
 * A window with no data of its own that opens with the second-level effect, reports
 * WinGuildAllianceRule and closes through OnSureClick.
 */
using MU.Base.Guild;
using MU.Define;
using MU.Guild;
namespace MU.UI
{
    internal class WinGuildAllianceRule : Core.Panel.BaseWindow
    {

        #region 生命周期

        protected override void Start()
        {
            base.Start();

        }

        /// <summary>
        /// Tab requests are ignored.
        /// </summary>
        public override void F_ShowIndexTab(int pTabIndex)
        {
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }
        #endregion


        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinGuildAllianceRule;
        }

        public void OnSureClick()
        {
            OnClickCloseBtn();
        }
    }
}
