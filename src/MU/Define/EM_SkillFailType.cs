namespace MU.Define
{
  /// <summary>
  /// 技能释放失败类型
  /// </summary>
  public enum EM_SkillFailType
  {
    /// <summary>
    /// 技能释放结果为null
    /// </summary>
    NullResult = -2,
    /// <summary>
    /// 技能释放结果为DllNative.csa_skill_magic接口返回-1
    /// </summary>
    NativeError = -1,
    /// <summary>
    /// 技能CD列表没有该技能ID
    /// </summary>
    InCD = 1,
    /// <summary>
    /// 角色死亡
    /// </summary>
    Dead = 2,
    /// <summary>
    /// 角色不是锁定或者睡眠状态
    /// </summary>
    LockOrSleep = 3,
    /// <summary>
    /// 角色模型为空
    /// </summary>
    ModelIsNull = 4,
    /// <summary>
    /// 技能不属于自己
    /// </summary>
    NotMine = 5,
    /// <summary>
    /// 目标已死亡
    /// </summary>
    TargetMonsterIsDead = 6,
    /// <summary>
    /// 目标不在该地图
    /// </summary>
    TragetError = 7,
    /// <summary>
    /// 技能不在该地图
    /// </summary>
    NotInMap = 8,
    /// <summary>
    /// 地图不能释放
    /// </summary>
    MapLimit = 9,
    /// <summary>
    /// 距离太远
    /// </summary>
    TagetFarAway = 10,
    /// <summary>
    /// 蓝不足
    /// </summary>
    NoMana = 11,
    /// <summary>
    /// 技能公共CD
    /// </summary>
    PublicCd = 12,
    /// <summary>
    /// 目标在非法区域
    /// </summary>
    TargetInBlock = 13,
    /// <summary>
    /// 蓄力不够
    /// </summary>
    NoStoreEnergy = 14,
    /// <summary>
    /// 目标已死亡
    /// </summary>
    TargetIsDead = 15,
    /// <summary>
    /// 自身在安全区
    /// </summary>
    InSafeArea = 16,
    /// <summary>
    /// 地图切换中
    /// </summary>
    ChangingMap = 17,
    /// <summary>
    /// 角色是某个buff，这个buff不允许释放技能
    /// </summary>
    BuffCanNotRelease = 18,
    /// <summary>
    /// 不存在这个地图
    /// </summary>
    MapNotExists = 19,
    /// <summary>
    /// 目标不存在
    /// </summary>
    TagetNotExits = 20,
    /// <summary>
    /// 角色没有待释放的技能
    /// </summary>
    SkillNull = 21,
    /// <summary>
    /// 角色不是avatar（玩家角色）
    /// </summary>
    NotAvatarNotSkill = 22,
    /// <summary>
    /// avatar拥有某个buff 并且该buff允许释放技能
    /// </summary>
    AvatarCanNotRelease = 23,
    /// <summary>
    /// 目标不在施法范围内
    /// </summary>
    NotInCollider = 24,
    /// <summary>
    /// 目标不在好友列表
    /// </summary>
    NotFriends = 25,
    /// <summary>
    /// 目标不在仇敌列表
    /// </summary>
    NotEnemy = 26,
    /// <summary>
    /// 角色处于登陆中
    /// </summary>
    InLogin = 28,
    /// <summary>
    /// 地图切换中
    /// </summary>
    ChangingMap2 = 29,
    /// <summary>
    /// 没有傀儡
    /// </summary>
    UserIsNull = 30,
    /// <summary>
    /// 传送残影
    /// </summary>
    NoSkillProcess = 31,
    /// <summary>
    /// 不可以所在魔法书
    /// </summary>
    NotSaveMap = 32,
    /// <summary>
    /// 钓鱼
    /// </summary>
    CallMonsterTargetError = 33,
    /// <summary>
    /// 瞬移
    /// </summary>
    TransportSkillTargetError = 34,
    /// <summary>
    /// 传送门
    /// </summary>
    MonsterError = 35,
    /// <summary>
    /// 净化
    /// </summary>
    CleanSkillError = 36,
    /// <summary>
    /// AOE编辑技能错误
    /// </summary>
    AoeTargetError = 37,
    /// <summary>
    /// AOE技能释放位置错误
    /// </summary>
    AoePositionError = 38,
  }
}
