namespace MU.UI.EquipMake
{
    /// <summary>
    /// State of one part on the forge (zhuling) page, as EquipForgeItem works it out.
    /// </summary>
    public enum ForgePartState
    {
        NotOpen,
        CanOpen,
        CanForge,
        Forge,
        NotWear,
    }
}
