namespace MU.Define
{
  /// <summary>
  /// 玩家事件
  /// </summary>
  public enum EM_PlayerEvent
  {
    /// <summary>
    /// Members are implicitly numbered from 0 in declaration order, so inserting or reordering
    /// shifts every later value and breaks any code that stores or compares them as integers.
    /// </summary>
    ArrInfoChange, //拥有称号变更
    EquInfoChange, //装备信息变更
    EquSuitEffChange, //装备套装效果变更
    BagInfoChange, //背包信息变更
    StoreInfoChange, //仓库信息变更
    ChangeAutoFight, //自动战斗
    HorseInfoChange, //坐骑信息
    HorseUpgradeResult,//坐骑升级
    HorseUnlock,//坐骑解锁
    BuffInfoChange, //BUFF信息
    PkStateChange, //Pk状态切换
    EnemyListChange, //仇敌列表
    LevelChange, //等级改变
    GuardOverDue,//护镖时间过期
    OblivionBuffChange, //遗忘藤蔓状态监听
    TitleChange,//称号变化
    ShowTitleChange,//显示的称号变化
    TitleTimeChange,//称号时效变化
    AddTitle,//呼叫的title
    LastTitleChange,//上一称号变化
    AddGuildTilte,//添加公会称号
    DelGuildTilte,//删除公会称号
    BlockTypeChange,//当前物体阻挡类型发生变化
    CrossMineToolChange,//跨服采矿工具变化
    PkValueChange,//pk值变化
    MapLineChange,//线路切换
    GuardPickUp,//拾取护镖物品
    PathListChange,//寻路路线改变
    OnMoveReachGrid,//当物体移动到下一个格子时
    StateStyleChange,//状态名字改变
    FightStateChange,//战斗状态改变
    PkChange,                   //后台主动推送pk状态改变
    GemStoneStateChange,        //宝石任务状态改变
    OffLineChange,				//角色下线提示状态改变
    OperateTipStateChange,		//操作界面提示图标状态改变
    ActivityStateChange,		//当前是否有活动状态改变
    RoleStateChange,            //玩家角色状态改变
    EquipStrengthFull,          //装备已经满强
    AttestationResultChange,    //查看玩家认证信息
    WorldLevelChange,           //世界等级改变
    AttackChange,               //玩家攻击状态改变
    FashionChange,				//外观切换
    FashionRefresh,				//外观刷新
    /// <summary>
    /// ShieldLvChange and ShieldStarExpChange carry no note, unlike the other shield events around
    /// them.
    /// </summary>
    ShieldLvChange,
    ShieldStepChange, //星盾大阶变化(星盾进阶)
    ShieldSkillLvChange, //星盾技能变化(阶段学习技能)
    ShieldExpChange, //星盾经验变化(星盾升级)
    ShieldStarChange, //星盾技能星级变化(技能升星)
    ShieldStarExpChange,
    ShieldSkillInfos, //星盾技能信息变化(技能升级)
    ExpBlessInfo,       //难度系数领奖预览奖励提示
  }
}
