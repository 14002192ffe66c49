namespace MU.Define
{
    /// <summary>
    /// Members as the code names them. An outfit's kind is its item's q_kind, which FashionModel reads as
    /// EM_EquWearType: BODY is the armor's slot and WEAPON the main hand's; HORSE follows in order.
    /// </summary>
    public enum EM_PlayerFashionKind
    {
        BODY = EM_EquWearType.Armor,
        WEAPON = EM_EquWearType.MainHand,
        HORSE,
    }
}
