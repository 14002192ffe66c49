namespace MU.Define
{
    /// <summary>
    /// Monster config ids (int keys of the monster table) used when a map has no entry for a
    /// monster: 999999999 stands in for an unknown boss, 888888888 for any other monster.
    /// </summary>
    public static class EM_MonsterDefaultCfg
    {
        public const int Default_999999999 = 999999999;
        public const int Default_888888888 = 888888888;
    }
}
