namespace MU.Define
{
    /// <summary>
    /// Members as the code names them; no caller or shipped data fixes their values, so they run in order.
    /// </summary>
    public enum EM_MonsterDefaultCfg
    {
        Default_999999999,
        Default_888888888,
    }
}
