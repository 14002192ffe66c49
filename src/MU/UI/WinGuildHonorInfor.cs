using MU.Define;

namespace MU.UI
{
    /// <summary>
    /// The guild honour page's help popup (its help button). Its invite button is wired to close the window.
    /// </summary>
    class WinGuildHonorInfor : Core.Panel.BaseWindow
    {
        protected override void Start()
        {
            base.Start();
            EventDelegate.Add(transform.FindChild("NearPlayerBtns/Btn_Invite").GetComponent<UIButton>().onClick, OnClickCloseBtn);
        }

        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinGuildHonorInfor;
        }
    }
}
