/*
 * NPC function codes. Most members count on from the one before, but the explicit values leave 7,
 * 20 and 26 unused, so a member's value differs from its position.
 */
namespace MU.Define
{
    public enum EM_NpcFunction
    {
        None = 0,
        Task,
        Shop,
        Pass,
        Warehouse,
        Chat,
        Collect,
        /// <summary>
        /// Pinned to 8, so the members after it run 9, 10 and so on.
        /// </summary>
        DungedonTask = 8,
        DungedonGuild,
        RingChapterDungedon,
        GuildBattleGather,
        RingTaskDungeon,
        GuildBattleTransfer,
        BossHomeTransfer,
        DungedonRound,
        HolidayExchange,
        DailyTaskCollect1,
        DailyTaskCollect2,
        DailyTaskCollect3,
        /// <summary>
        /// Comes out as 25; SilverTotem then jumps to 27.
        /// </summary>
        DailyTaskCollect4 = 21,
        DailyTaskCollect5,
        CrossGatherSubmit,
        CrossAllianceGather,
        LostTowerCollect,
        /// <summary>
        /// 银色图腾
        /// </summary>
        SilverTotem = 27,
        /// <summary>
        /// 金色图腾
        /// </summary>
        GoldTotem = 28,
    }
}
