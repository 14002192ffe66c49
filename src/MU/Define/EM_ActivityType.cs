namespace MU.Define
{
    /// <summary>
    /// 活动类型
    /// (从 1 - 玩家挑战的类型开始)
    /// </summary>
    public enum EM_ActivityType
    {
        /// <summary>
        /// Starts at 1, so 0 is not a defined activity type and casting 0 yields an unnamed value.
        /// </summary>
        SingleTask = 1,     //单人任务
        SingleDungeon = 2,  //单人副本
        Team = 3,           //组队副本
        KillMonster = 4,    //击杀怪物
        MultiActivity = 5,  //世界活动
        NotOpen = 6,        //未开启类型
        SingTeam = 7,       //单人组队副本
        GuildTask = 8,      // 公会任务
        Guild = 9,          //公会
        LixianGuaji = 10,   //离线挂机时间到
        ShiLianBoss = 11,
        FestivalFight = 12, //节日战斗类
        FestivalExchange = 13,//节日兑换
        DoubleExp = 14,  //双倍经验
        KuaFuTianTi = 15, //跨服天体战场
        YuanDan = 16,   //元旦
        SpringFesActivity = 17, //春节活动
        LaborDayVault = 18,  //劳动节活动
        MineTask = 19, //采矿任务
        // Spring-festival merry-go-round and red-pack activities (PanelActivityIcon); no caller
        // or data fixes their codes, so they follow in order.
        SpringFesMerryGoRound,
        SpringFesRedPack,
        // The guild activity ActivityMgr closes for players without a guild: the Guild type (9).
        GUILD_ACTIVITY = Guild,
    }
}
