namespace MU.Define
{
  /// <summary>
  /// 商店类型
  /// 种类+模块ID 可以唯一确定一个商店
  /// </summary>
  public enum EM_ShopType
  {
    /// <summary>
    /// The summary says the type combined with a module id from EM_ShopModelId identifies a shop;
    /// values skip 10 and 11.
    /// </summary>
    CarryShop = 0,//行商
    NpcShop = 1,//NPC商店
    Mall = 2,//商城
    Stall = 3,//摆摊
    BagSale = 4,//背包出售
    PrivateShop = 5,//行商摆摊
    GuildShop = 6,//行会商店
    NewOpenShop = 7,//开服商城
    Charge = 8,//充值大厅
    LimitTime = 9, //限时商城
    SealShop = 12,//天诅音乐商店
  }
}
