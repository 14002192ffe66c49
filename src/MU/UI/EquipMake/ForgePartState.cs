namespace MU.UI.EquipMake
{
    /// <summary>
    /// State of one part on the forge (zhuling) page, as EquipForgeItem works it out. Forge is the
    /// page's name for CanForge (its sort puts "可强化或升阶" first and picks it by default).
    /// </summary>
    public enum ForgePartState
    {
        NotOpen,
        CanOpen,
        CanForge,
        Forge = CanForge,
        NotWear,
    }
}
