namespace MU.Define
{
  /// <summary>
  /// 角色属性
  /// </summary>
  public enum EM_Property
  {
    /// <summary>
    /// Values below CLIENT_PROPETY_OFFSET are shared numeric codes with server messages and have
    /// gaps, such as 3, 14 and 17 to 21, so each member keeps its explicit number.
    /// </summary>
    LEVEL = 1,                   //等级
    EXP = 2,                     //经验
    INNATEPOINT = 4,             //天赋点
    HP = 5,                      //当前生命
    MP = 6,                      //当前魔法
    SP = 7,                      //当前体力
    MAXHP = 8,                   //生命
    MAXMP = 9,                   //魔法
    MAXSP = 10,                  //体力
    ATTACK = 11,                 //攻击
    SD = 12,                     //护盾
    MAXSD = 13,                  //护盾上限
    LUCK = 15,                   //暴击
    ATTACKSPEED = 16,            //攻速
    HIT = 22,                    //命中
    Q_HP_RECOVER = 23,           //生命恢复
    Q_ADD_MPLIMIT = 24,          //魔法上限
    Q_ADD_HP_LIMIT = 25,         //生命上线
    Q_REDUCE_DAMAGE = 26,        //伤害减免
    Q_REBOUND_DAMAGE = 27,       //伤害反弹
    Q_DODGE = 28,                //闪避
    Q_ADD_MONEY = 29,            //金币获取
    Q_REMARKBLE_ATTACK = 30,     //异常突破
    Q_PHYSICATTACK_BYLEVEL = 31, //物攻最大值系数
    Q_PHYSICATTACK_PERCENT = 32, //物攻最大值百分比
    Q_MAGICATTACK_BYLEVEL = 33,  //魔攻最大值系数
    Q_MAGICATTACK_PERCENT = 34,  //魔攻最大值百分比
    Q_ATTACKSPEED = 35,          //攻击速度
    Q_ADDHP_WHENKILL = 36,       //击杀增加生命恢复
    Q_ADDMP_WHENKILL = 37,       //击杀增加魔法恢复
    ICE_ATTACK = 38,             //冰系伤害
    RAY_ATTACK = 39,             //光系伤害
    POISON_ATTACK = 40,          //毒系伤害
    ICE_DEF = 41,                //冰系防御
    RAY_DEF = 42,                //光系防御
    FIGHTSCORE = 43,             //总战力
    IGNORE_ATTACKPERCENT = 44,   //异常命中几率
    DODGE = 45,                  //闪避
    DODGEPERCENT = 46,           //闪避几率
    PERFECT_ATTACKPERCENT = 47,  //异常命中几率（xx款技能）
    KNOWING_ATTACKPERCENT = 49,  //异常几率
    PHYSIC_ATTACKUPPER = 50,     //物理攻击上线
    PHYSIC_ATTACKLOWER = 51,     //物理攻击下限
    MAGIC_ATTACKUPPER = 52,      //魔法攻击上限
    MAGIC_ATTACKLOWER = 53,      //魔法攻击下限
    PHYSIC_ATTACKPERCENT = 55,   //物理攻击系数
    MAGIC_ATTACKPERCENT = 56,    //魔法攻击系数
    DEFENSE = 57,                //防御
    DEFENSEPERCENT = 58,         //防御系数
    SPEED = 59,                  //移动速度
    PERFECTATK_ADDPERCENT = 60,  //天赋技能触发异常几率系数
    IGNORE_ADD_DEFENSE = 63,     //增加异常攻击
    Q_ATTACK_BYLEVEL = 64,       //攻击范围系数
    Q_ATTACK_PERCENT = 65,       //攻击范围
    DOUBLE_INJURE = 66,          //全伤害
    ADD_INJURE = 67,             //增加伤害
    REDUCE_INJURE = 68,          //减少伤害
    DAMAGE_FIX_ADD = 69,         //属性固定伤害增加
    DMMAGE_FIX_REDUCE = 70,      //属性固定伤害减少
    /// <summary>
    /// Members are not in numeric order: CRIT is 82 while HP_RESTORE after it is 74, so check the
    /// whole list for a number before adding one.
    /// </summary>
    CRIT = 82,                   //暴击
    CRIT_PERCENT = 83,           //暴击触发
    HP_RESTORE = 74,             //生命回复
    SERVANT_HURT = 75,           //魔偶伤害加成
    CRIT_RESISTANCE = 80,        //暴击伤害降低
    ELEM_ATTACK_MIN = 90,        //魂的力量
    ELEM_ATTACK_MAX = 91,        //魂的力量上限
    ELEM_RESISTANCE = 92,        //魂的力量抗性
    /// <summary>
    /// IGNORE_DEFENSE is 61 even though it is declared after the nineties; the explicit value, not
    /// its position, is what counts.
    /// </summary>
    IGNORE_DEFENSE = 61,         //无视防御
    PARRY = 93,                  //格挡
    BLEED_HURT = 94,             //流血伤害
    ATTACK_RESTORE = 96,         //攻击回复
    GE_DANG = 97,                //格挡减免
    HEAVY_DEFENCE = 98,          //重甲术减免
    /// <summary>
    /// THUMP is 95, sitting between BLEED_HURT 94 and ATTACK_RESTORE 96 in value though declared
    /// after them.
    /// </summary>
    THUMP = 95,                  //碎甲
    CAROM = 111,                  //控球
    CAROM_RATE = 112,            //控球概率
    FP = 113,                    //风系伤害
    REDUCE_INJURIES = 114,       //稀释伤害
    SACRED_ATTK = 115,           //圣伤害
    SACRED_DEF = 116,            //圣防御
    CHAOS_ATTK = 117,            //混沌伤害
    CHAOS_DEF = 118,             //混沌防御
    DARK_ATTK = 119,             //暗伤害
    DARK_DEF = 120,              //暗防御


    /// <summary>
    /// 只存在客户端 大于该值的属性会在客户端实现
    /// </summary>
    CLIENT_PROPETY_OFFSET = 10000,
    /// <summary>
    /// Every member from here on is above 10000 and, by the summary above, handled only on the
    /// client.
    /// </summary>
    MAXATKSPEED = 10001,      //攻速上限
    RINGCHAPTER = 10002,      //圣战环关卡
    RINGCHAPTER_PROGRESS = 10003,//圣战环关卡进度
    FRIEND = 10004,           //亲密度
    MORPH = 10005,            //角色形象（模型）
    JOB = 10006,              //职业
    TEAMID = 10007,           //队伍id
    GUILDID = 10008,          //公会id
    PKVALUE = 10009,          //pk值
    TOPTITLEID = 10010,       //最高称号id
    SHOWTITLEID = 10011,      //显示称号id
    /// <summary>
    /// 之前穿戴的称号 登出的时候 下线会系统自动卸下称号，导致登录后看不到称号
    /// </summary>
    LAST_TITLEID = 10012,      //显示称号id
    HORSEID = 10013,          //骑乘坐骑
    DAZUOSTATE = 10014,       //打坐状态
    SXROLEID = 10015,         //施洗角色
    SXTARGET_X = 10016,       //施洗目标x
    SXTARGET_Y = 10017,       //施洗目标y
    EQUIPPETID = 10018,       //携带魔偶
    ALLSTRENGTH = 10019,      //全身装备强化等级
    CSCYSKILL = 10020,        //传送残影技能buff
    MAGICBOOK_QUALITY = 10021,//魔法书品阶
    MAGICBOOK_STAR = 10022,   //魔法书星数
    GUILDGROUP = 10023,       //公会官职
    STATE = 10024,            //角色状态（详情看role state）
    WEAPON = 10025,           //武器
    WEAPONSTRENG = 10026,     //武器强化
    WEAPON_OTHER = 10027,     //赛车武器
    WEAPONSTRENG_OTHER = 10028, //赛车武器强化
    ARMOR = 10029,            //衣服
    ARMORSTRENG = 10030,      //衣服强化
    WING = 10031,             //翅膀
    WINGSTRENG = 10032,       //翅膀强化
    LINE = 10033,             //线路
    ACCOUNTID = 10034,        //账号
    TICKET = 10035,           //元宝
    CREATETIME = 10036,       //创建时间
    MAPID = 10037,            //地图id
    MONEY = 10038,            //金币
    GOLD = 10039,             //UU币
    BINDGOLD = 10040,         //lua绑定U币
    CHARGE = 10041,           //充值U币
    NEWTITLEID = 10042,       // 新的角色最高称号(战纹称号)
    SPIRIT = 10043,           //玩家游戏消耗时长
    NONAGE = 10044,           // 未成年状态 0成年 1未成年
    GM = 10045,               //玩家GM等级
    PKSTATE = 10046,          //pk状态
    CELLNUM = 10047,          //背包格子数量
    STORECELLNUM = 10048,     //仓库格子数量
    MAINTASKID = 10049,       //主线任务ID
    CLIENTCONFIG = 10050,     //客户端配置的ID
    ISINBLACKROOM = 10051,    //是否在小黑屋
    JOBLEVEL = 10052,         // 职业进阶等级
    InvadeCurrency = 10053,   //入侵货币
    DefendCurrency = 10054,    //防守货币
    HORSELEVEL = 10055,     //马的境界等级
    FIGHTPOWER = 10056,     //客户端战力
    DRAGONID = 10057,       //龙魂ID
    VIPLevel = 10058,       //VIP等级
    VIPType = 10059,        //VIP类型
    ATTRIBUTECOUNT = 10060,      //升级的属性分配点
    ARTIFACTLV = 10061,      //神器技能等级
    EHEARTVALUE = 10062,//黑水心的能量推送
    SHIELDLV         = 10063,      //星盾的等级
    SHIELDSTEP         = 10064,      // 星盾的2级阶段
    SHILDEXP         = 10065,    //星盾经验
    OFFLINEFIGHT        = 10066,
    REVIVETIREDTIME        = 10067,//厌倦时间
    GUILDWINTIMES       =  10068,//公会近10场胜利
    GUILDENDWINTIMES    = 10069,//公会上次帮派胜利的时候
    TEAMSCORE = 10070,
    RENAME          = 10071,  // 改名
    PLAYERRENAME    = 10072,  // 玩家改名
    VipServiceBtn   = 10073,  // VIP9客服按钮
    SHIELD          = 10074, // 护盾
    /// <summary>
    /// The last member has no trailing comma, so a comma must be added before appending another.
    /// </summary>
    MAXSHIELD       = 10075,  // 护盾上限
    /// <summary>
    /// Other names the code uses for server attribute codes above: DEF/BELMEZA beside HP in the
    /// soul-awakening attributes (read into defence and attack); the wing-refine stats add-injure
    /// ratio (refineAddInjure), damage reduce ratio and vampire (attack restore) ratio.
    /// ToString (the Property_ keys) gives either name of a shared value: 11 gives BELMEZA, 68 MEL_DAMAGE_REDUCE.
    /// </summary>
    DEF = DEFENSE,
    BELMEZA = ATTACK,
    MEL_ATTACK = ADD_INJURE,
    MEL_DAMAGE_REDUCE = REDUCE_INJURE,
    ATTACK_RECOVER_HP = ATTACK_RESTORE
  }
}
