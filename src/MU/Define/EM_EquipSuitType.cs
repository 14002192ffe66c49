namespace MU.Define
{
    public enum EM_EquipSuitType
    {
        /// <summary>
        /// Starts at 1; 0 is not a named suit type.
        /// </summary>
        BaseSuit = 1,
        StrengthSuit = 2,
        // The names CheckSuitView uses: the normal suit and the legend (surpass/strengthen) suit.
        Normal = BaseSuit,
        Legend = StrengthSuit,
    }
}
