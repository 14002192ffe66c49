/// <summary>
/// Members as the code names them; no caller or shipped data fixes their values, so they run in order.
/// </summary>
public enum EM_ShopModel
{
    eCSMD_Charge,
    eCSMD_NewOpen,
    eCSST_Privilege,
    eCSST_Limit_Time,
}
