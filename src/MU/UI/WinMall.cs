using MU.Define;
using MU.Scence.Battle;

namespace MU.UI
{
    /// <summary>
    /// 商城 (EM_WinType.WinMall): the same list-and-buy window as the NPC shop, for the shops of
    /// type 2 (ShopNetLogic opens it with their lists; the main UI's mall icon opens it too).
    /// The mall sells what the server lists for it: opened without a list, it asks for the
    /// normal mall's (EM_ShopModelId.Mall_Normal), which comes back through ShopNetLogic.
    /// </summary>
    public class WinMall : WinNpcShop
    {
        protected override void Start()
        {
            base.Start();
            if (m_Items.Count == 0)
            {
                BattleMgr.GetInstance().V_ShopNetLogic.F_ReqShopList((int)EM_ShopModelId.Mall_Normal);
            }
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinMall;
        }
    }
}
