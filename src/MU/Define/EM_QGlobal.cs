namespace MU.Define
{
    /// <summary>
    /// Members as the code names them; no caller or shipped data fixes their values, so they run in order.
    /// </summary>
    public enum EM_QGlobal
    {
        q_shield_skill_upgrade_sign,
        q_shield_upgrade_coefficient,
        q_suit_new1,
        q_suit_new2,
    }
}
