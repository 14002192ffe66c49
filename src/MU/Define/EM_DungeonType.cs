namespace MU.Define
{
    public enum EM_DungeonType
    {
        /// <summary>
        /// Values are sparse: 10 to 13 and 15 are unused, and members without a value count on from
        /// the one before.
        /// </summary>
        None = 0,
        PVEDungeon = 1,
        PVPDungeon = 2,
        DailyDungeon = 3,
        GuildDungeon = 4,			//公会副本
        ServerDungeon = 5,
        EliteChallenge = 6,
        StoryDungeon = 7,
        ArenaDungeon = 8,
        Angmar = 9,               //迷雾难度
        TaskDungeon = 14,			//任务副本
        EudemonDungeon = 16,//英灵副本
        GuildBattleField = 17,
        RingDungeon = 18,           //功勋神殿
        RingDungeon2 = 19,              //行会神殿
        PersonalBoss = 20,
        MaterialDungeon = 21,       //材料副本
        HomeBossDungeon = 22,       //海底寻宝
        Nargul = 23,             // 恶魔之影战场
        TryBoss = 24,             // 挑战Boss
        TempleBoss = 25,            // 神殿boss
        GuildParty = 26,            // 行会宴会
        DungeonRound = 27,          // 副本轮次
        Challenge = 30,//天空之城
        /// <summary>
        /// Follows Challenge = 30, so it is 31 and LostTower is 32; 33 is unused.
        /// </summary>
        CrossServerAlliance, //跨服联盟战场地图
        LostTower,          //失落塔楼

        TwillightTemple = 34,    //暮光神殿

        /// <summary>
        /// Counts on from TwillightTemple = 34, giving 35 to 38 for MagicHollowDungeon through
        /// LostWorld.
        /// </summary>
        MagicHollowDungeon, //魔力空洞
        PrivateBoss,
        TitansWar,          //泰坦之怒
        LostWorld,          //失落世界

        Mordor = 100,//莫多带魔戒副本
        PrisonDungeon = 999,    //监狱副本


        /// <summary>
        /// 99999 sits far outside the other dungeon codes.
        /// </summary>
        CrossServer = 99999,  //跨服战场地图
        // Named by WinRoundDone (boss-home runs, element dungeons); no caller or data fixes
        // their codes, so they follow CrossServer in order.
        BossHome,
        ElementDungeon,
    }
}
