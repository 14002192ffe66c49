namespace MU.Define
{
  /// <summary>
  /// 资源路径存放类型
  /// </summary>
  public enum EM_ResPathStyle
  {
    /** 角色 **/
    //特效
    GameEff,
    //角色
    RoleAvatar,
    //部件
    RolePart,
    //武器
    RoleWeapon,
    //翅膀
    RoleWing,
    //坐骑
    RoleHorse,
    //守护精灵
    RoleEudemon,

    /** 怪物 **/
    //怪物
    Monster,
		//Npc
		Npc,
    /** 其他 **/
    //摄像机数据
    Camera,
    //技能图标
    SkillIcon,
    //称号图标
    TitleIcon,

    /** UI **/
    UI,
    /// <summary>
    /// Members after UI have no explicit values and number on from the categories above, so new
    /// folders should be appended at the end.
    /// </summary>
    UIEffect,
    MapBlock,
    SuitEffect,
    BagItemIcon,
    RuneItem,
    HitLostHp,
    BuffIcon, //buff图标
    BuffEffObj, //buff特效
    RoleGuard, //护镖
    MapUIResource,//地图UI资源
    MonsterHeadIcon,//怪物头像
    PlotConfig,//剧情配置文件
    Sound,//声音资源
    DropIcon,
    WordEffect,
    WarningEffect,
    WholeScene,
    Ring,
    NpcIcon,
    RingIcon,
    GodRes,
    Scene,//场景
    RoleOther,//角色其他杂的资源
    MonsterName,//怪物名字
    ShiLianBoss,//试炼之地BOSS
    Challenge,//挑战小怪
    Tuteng,//图腾大树
    ShieldModel,//星盾模型资源
    HorcruxModel,//魂器
    Common, //公共资源
  }
}
