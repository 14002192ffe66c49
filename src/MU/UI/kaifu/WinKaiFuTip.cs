/*
 * Shows a tip window whose text is chosen by an EM_KaiFuPage value. Opening always succeeds, and
 * the OK button closes the window through the same path as the close button.
 */
using UnityEngine;
using MU.Define;

namespace MU.UI.kaifu
{
    public class WinKaiFuTip : Core.Panel.BaseWindow
    {
        [SerializeField]
        private UILabel m_DescLabel;
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinKaiFuTip;
        }
        protected override void Start()
        {
            base.Start();
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }

        public override void F_OnCloseToDo()
        {
            base.F_OnCloseToDo();
        }

        public void F_SetDesc(EM_KaiFuPage page)
        {
            // The key is built from the enum's integer value, so a page whose value is 3 reads the
            // "KaiFuTip_3" entry.
            m_DescLabel.text = Localization.Get(string.Format("KaiFuTip_{0}", (int)page));
        }

        public void OnClickOKBtn()
        {
            OnClickCloseBtn();
        }
    }
}
