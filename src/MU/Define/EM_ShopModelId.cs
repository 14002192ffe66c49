namespace MU.Define
{
  /// <summary>
  /// 商店模块的Id
  /// </summary>
  public enum EM_ShopModelId
  {
    /// <summary>
    /// These ids are explicit and not contiguous; Carry_Shop 100 and Guild_Shop 405 lie outside the
    /// 300 to 310 mall range.
    /// </summary>
    Mall_VipShop = 300,//VIP商城
    Mall_Normal = 301,//商城普通
    Mall_GrowUp = 302,//商城成长
    Mall_Buff = 303,//商城buff
    Mall_Bind = 304,//商城绑元
    Mall_WeekLimit = 306,//商城周限购

    NewOpenServer_Shop = 307,//开服商城
	
	  Mall_Charge = 308,	//商城充值
    Mall_Score = 310,   //积分商城
	
    Carry_Shop = 100,//行商

    Guild_Shop=405,//行会商店
  }
}
