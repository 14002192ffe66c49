namespace MU.Define
{
    /// <summary>
    /// A member's guildPowerLevel as the server sends it; a smaller number ranks higher. The chief
    /// is 1: GuildBaseView's default sort buckets members by guildPowerLevel - 1, and only levels
    /// 1 and 2 (chief, deputy) may handle join requests (GuildBaseView.F_ApplyList). None is the
    /// default value: WinGuildChangeView's m_Level stays None until a toggle is chosen.
    /// </summary>
    public enum EM_GuildPowerLevel
    {
        Chief = 1,
        DeputyChief,
        Elite,
        General,
        None = 0,
    }
}
