/*
 * Shop events; RefreshCarryShop is the only one, with value 0.
 */
namespace MU.Define
{
	public enum EM_ShopEventType
	{
		RefreshCarryShop,
    }

   
}
