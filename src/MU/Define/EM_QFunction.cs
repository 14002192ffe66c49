namespace MU.Define
{
  /// <summary>
  /// Q占位功能
  /// </summary>
  public enum EM_QFunction
  {
    None = 0,     //无
    /// <summary>
    /// Values are explicit feature codes and are not in numeric order, so search the whole list
    /// before picking a new one.
    /// </summary>
    Player = 1101, //角色面板
    NewTitle = 1108,//战纹称号
    Skill = 1201, //技能
    WingCompose = 1502, //翅膀合成
    ItemCompose = 1501, //道具合成
    EquipCompose = 1503, //装备合成
    YonghengCompose = 1504, //永恒合成
    JIJINGLONGCHAO = 1506,
    Map = 4001,   //地图
    SystemSet = 1801,//系统设置
    Bag = 1001, //背包
    Market = 3201, //市场
    Activity = 3901, //活动大厅
    /// <summary>
    /// 限时活动
    /// </summary>
    TimeActivity = 3902,
    Shop = 3101,   //商城
    Chat = 4101,   //聊天
    Feedback = 4102, //意见反馈
    ASO = 4103,//应用商店
    EquipMake = 1301, //装备打造
    EquipRefine = 1304, //装备精炼
    EquipForge = 2695, //强化
    EquipSuit = 1305, //套装
    EquipPurify = 1306, //装备净化
    VersionUpdate = 2222, //版本更新
    Rune = 2001, //秘卷祭坛
    AutoFight = 4301, //自动战斗
    AutoAddPoint = 1102,//自动加点方案
    Gem = 1302,//宝石系统
    PKState = 4201,	//PK状态
    Pray = 3501, //祈祷
    RunTowner = 3301, //卷轴回城
    Guild = 1401, //行会
    BOSS = 3401,  //BOSS
    SoulStar = 3402, //魂之星图-BOSS挑战
    Horse = 1103, //坐骑面板
    HorseAttrItem = 1107, //坐骑属性道具
    Achievement = 1901, //成就
    RuneLottery = 3302, //秘卷抽奖
    Runeexchage = 3303, //秘卷兑换
    RuneLotteryLog = 2502, //抽奖记录
    RuneCompound = 1507, //秘卷合成
    FindTreasure = 3601, //副本寻宝
    FindTreasureLog = 2501, //副本寻宝日志
    DailyTask = 6001, //每日任务
    Ring = 3001, //圣战环
    SoulEquip1 = 1701, //魂之装备1
    SoulEquip2 = 1702, //魂之装备2
    SoulEquip3 = 1703, //魂之装备3
    SoulEquip4 = 1704, //魂之装备4
    SoulEquip5 = 1705, //魂之装备5
    Eudemon = 1601, //守护精灵
    EudemonAttrItem = 1602, //守护精灵属性道具
    GodWeapon = 1104, //神器
    PersonalBoss = 3405,//个人BOSS
    TempleBoss = 3407,//禁地BOSS

    LimitTimeActivity = 5101,//限时活动入口
    Merge_Login = 5401,//合服活动-登录豪礼
    Merge_First = 5402,//合服活动-冲级冲榜
    Merge_Double = 5403,//合服活动-充值翻倍
    Merge_League = 5404,//合服活动-结盟有礼
    Merge_AgainLeague = 5405,//合服活动-结盟再次有礼
    //2019年01月09日 增加回归活动
    GloryReturn = 5906,         //回归—归来豪礼【新】
    ReturnLogin = 5907,         //回归—登录豪礼
    GloryExclusive = 5908,      //回归—归来专属
    /// <summary>
    /// GloryCost is 9909 while its neighbours are in the 59xx range.
    /// </summary>
    GloryCost = 9909,           // 回归—消费储值
    // 2019年07月29日 增加回归活动
    GloryReturn1 = 5909,       // 回归VIP -归来豪礼
    CloudBuy = 5910,          //云购入口

    CarnivalTask = 9000,//嘉年华任务   2019年03月12日
    FlashSale = 6666,//每日限抢 2019年04月25日
    Totem = 2201,//图腾系统
    TotemStrength = 2202,//图腾强化
    Shield = 2301,//星盾
    Sign = 3801,//登录送好礼
    PromotionJobOne = 3701,//魔法到达60级进阶
    PromotionJobTwo = 3702,//魔法到达80级进阶
    PromotionJobThree  = 3703,//魔法到达100级进阶
    PromotionJobFour = 3704,//战士进阶
    PromotionJobFive = 3705,//圣祭进阶
    Rank = 4601,//排行榜
    WingRefine = 1303,//翅膀精炼
    LvReward =  3802,//等级奖励每日充值领取
    CollectWord = 3803,//收集好礼
    SevenDays = 3804,//七天好礼
    GiftExchange = 3805,//礼包兑换之音乐
    EragonCultivate = 6677,//龙之培养

    RingActivityOne = 4401,//圣战环成长福利
    RingActivityTwo = 4402,//圣战环晋升奖励
    RingActivityThree = 4403,//圣战环突破奖励
    RingActivityFour = 4404,//圣战环觉醒奖励

    TabBtn = 4501,//限时返利页签
    KaiFuActivity = 4701,//开服活动
    ChargeActivity = 4702,//充值活动
    FirstChargeActivity = 4703,//首冲活动
    CombineChargeActivity = 4704,//充值活动

    Invest = 4709,//定制投资
    MonthCardInvest = 4710,//月卡投资
    VIPInvest = 4711,//VIP投资
    TreasuresInvest = 5914,//宝藏投资

    /// <summary>
    /// KaiFu_Shop and BianQiang both equal 2002, so those two names are the same value and cannot
    /// be told apart by value in a switch or as dictionary keys.
    /// </summary>
    KaiFu_Shop = 2002,//开服商店
    KaiFu_LvRank = 4715,//等级排行付
    KaiFu_Guild = 4716,//公会副本
    KaiFu_Horse = 4717,//坐骑配饰
    KaiFu_Recharge = 4718,//充值优惠
    KaiFu_Gem = 4719,//宝石配额
    KaiFu_Fightpower = 4720,//战力战力
	
	MobileVerify = 5001,//手机验证
	
	Island = 3410,//岛台
    Activity_ChargeGit = 5201,
    Activity_FireWorks = 5202,
    Activity_ForeverDown = 5203,

    TencentActivity1 = 5301,//1天级2天级次日登录
    TencentActivity2 = 5302,//3天级领跑的雷霆
    Talent = 1202,//天赋系统

	HomeBoss = 3406,//家族BOSS
	PrivateBoss = 6121,

    SVIP = 5601,

    FestivalGiftBag = 5801,//节日礼包
    FestivalActivity = 5802,//全民庆典
    Festival = 5803,//国庆庆典
    NationalDay = 5804,//东风吹战鼓
    QQVip = 5805,//新朋友随心礼
    YuanDan1 = 5806,//元旦跨年灌篮赛     
    YuanDan2 = 5807,//元旦充值活动
    YuanDan3 =5808,//三冠王

    CupCompose = 1505,//冠军杯合成

    Dungeon = 6101,//远古幻境

    XueseDungeon = 6102, //血色幻境

    LinghunDungeon = 6103,//灵魂幻境

    AngemaDungeon = 6104,//天使幻境

    ModuoDungeon = 6105,//魔偶幻境

    YiwangDungeon = 6106,//遗忘幻境

	Hawkeye = 6107,//鹰眼

	EudmonDungeon = 6108,//精灵幻境

	PerBOSS = 6109, //个人BOSS

    FieldBOSS = 6110,//世界BOSS

    GuildTask = 6111,//惩罚入侵者

    RichangTask = 6112,//日常任务

    GuildYaosai = 6113,//公会要塞

    ZhongliBOSS = 6114,//终极BOSS

    DailyTaskTab = 6115,

    DungeonMaterial = 6116,// V1.5.7 材料副本
    DungeonRound = 6117,//V1.5.7 轮回副本

    RingTalent = 4801,//圣战环天赋库

    /// <summary>
    /// Same value as KaiFu_Shop above.
    /// </summary>
    BianQiang = 2002,//变强之路
    ChangeName = 5501,  //改名
    SoulGather = 1109,  //器灵汇聚

    EarningReplevy = 3903,//V1.6.2限时活动收益找回

    IOSUpgradeReward = 5702,//ios升级奖励 ShareOfferIOS

    ActivityHai = 5205,//开海入口 KaiHai

    FashionOpen  = 1110,   //时装主界面
    HotUpdate = 5850,   //游戏内热更新
    ArOpenFunction = 1111,   //AR开启

    IdentifyTreasure = 5905,    //鉴宝活动页签
    NewArtifact = 1112,         //新神器
    SpecialActivity = 1508,        //节日宠物蛋孵化
    GuildPacket = 1403,     //公会红包
    GuildAlliance = 1404,   //公会联盟

    VIP_Vip = 4901,         //vip页签

    FaceBookInvite = 9900,  // facebook邀请好友
    InviteFriends = 9901,  // 邀请好友
    ShareWithFriends = 9902,    // 分享给好友
    ServiceBtn = 9903,      //[客服系统]打开客服界面
    UserCenter = 9904,      // 用户中心
    FaceBookBind = 9905,   // facebook绑定
    FacebookLogin = 9906,   // 账号中心入口
    ChangeAccount = 9907,   // 账号中心入口
    LikeUs = 9999,          // like us
	GoogleTranslate = 9998, //google翻译
    LuckTurn = 5809,        //幸运转转转

    CrossServerAnswer = 6000,//跨服答题

	HorseSkill = 1113,//坐骑配饰
	
	CaptainShop = 7001,  //船长商店
    CaptainShop2 = 7101,  //船长商店new

    /// <summary>
    /// NewEquipSuit is 10001, the highest code apart from FBLive.
    /// </summary>
    NewEquipSuit = 10001,   //[装备新一代功能套装系统]
	
	ARRewadFuntion = 1405,  //AR红包
	
	Gather = 7777,			//采集
	
	SpringActivity = 5911, //新春活动
    SpringRedPack = 5912,   //幸运红包    --2019/1/24开服活动
    CollectFu = 5913,     //集福-活动
    ServerMap = 3409,       //跨服地图

    QFCrossServerAlliance = 6118,   //跨服联盟

    QFHorcrux = 2401,  //魂器

    LostTower = 6119,   //迷失塔

    Puppet = 2233,//魔偶

    TwillightTemple = 6120,//暮光神殿

    LaborDay = 5810,//劳动节活动

    FiveRingOpenFun = 3002,//功能开放更多英雄进度条

    ChangeLanguage = 9996,//切换语言
    MagicHollowDungeon = 6122,//魔之空洞
    MineTask = 6123,//采矿任务
    ReturnPrivilege = 5916, //2019年04月25日
    //三大活动
    ComradesRecall = 5917, //战友召回
    ThanksOldFriend = 5919, //感恩老友

    MageAll = 5901,			//大魔主入侵
    MageScore = 5902,       //功勋大魔

    MageCome = 5904,//大魔主来袭

    EragonActivityRiseUp = 6667,//龙之活动-龙之升阶
    EragonActivityCorssServer = 6668,//龙之活动-龙族历练·跨服争霸
    EragonActivityGift = 6669,//龙之活动-龙族礼包
    HotPoint = 5811,//十万火急

    IosTencentVIP = 6670,//ios腾讯视频会员   2019年7月8日
    KingWorship = 5812,//国王膜拜
    Radio = 5918,//广播站
    WelfareHall = 3904,  //福利大厅（原限时活动）
    LostWorld = 5819,//失落之地活动入口

    QixiShakeTree = 2003,//七夕摇钱树
    QixiBirdBridge = 2004,//七夕奇缘-鹊桥

    NationalDayHai = 2105,//国庆
    NationalDayShop = 2106,//国庆兑换

    ChristmasEntrance = 6321,//圣诞福利入口
    TitansGuess = 6125,//巨人的悬念2019年9月4日
    TitansGuessPlatform = 6126,//巨人的悬念2019年9月16日

    ExpBless = 1140,//难度系数福利
	
	/// <summary>
	/// FBLive is 99901, the largest value in this enum.
	/// </summary>
	FBLive = 99901, //facebook live

  }
}
