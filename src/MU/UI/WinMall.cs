using MU.Define;

namespace MU.UI
{
    /// <summary>
    /// 商城 (EM_WinType.WinMall): the same list-and-buy window as the NPC shop, for the shops of
    /// type 2 (ShopNetLogic opens it with their lists; the main UI's mall icon opens it too).
    /// </summary>
    public class WinMall : WinNpcShop
    {
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinMall;
        }
    }
}
