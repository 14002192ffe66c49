/// <summary>
/// Members as the code names them; eCSMD_NewOpen is the shop type ShopNetLogic hands to the launch shop (7), the rest run in order.
/// </summary>
public enum EM_ShopModel
{
    eCSMD_Charge,
    eCSMD_NewOpen = 7,
    eCSST_Privilege,
    eCSST_Limit_Time,
}
