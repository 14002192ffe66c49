/// <summary>
/// A shop row's q_shop_type as CShopConfigDB reads it; the value is the one EM_ShopType gives the
/// travelling-merchant stall (PrivateShop = 5), whose shops sell one item each to the player.
/// </summary>
public enum EM_CShopType
{
    eCST_Sell_Personal = 5,
}
