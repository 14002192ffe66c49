namespace MU.Define
{
    /// <summary>
    /// Values are single bits meant to be OR-combined into one filter mask; a new member needs the
    /// next unused power of two, 0x0020.
    /// </summary>
    public enum EM_PkFlilterPlayer
    {
        None = 0,
        /// <summary>
        /// 组队成员
        /// </summary>
        TeamMem = 0x0001,
        /// <summary>
        /// 公会成员
        /// </summary>
        GuildMem = 0x0002,
        /// <summary>
        /// 公会盟友
        /// </summary>
        GuildAllianceMem = 0x0004,
        /// <summary>
        /// 相同入侵状态
        /// </summary>
        SameInvadeState = 0x0008,
        /// <summary>
        /// 不同入侵状态, 并且不在线
        /// </summary>
        DiffInvadeStateOffLine = 0x0010,
    }
}
