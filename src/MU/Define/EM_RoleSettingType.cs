namespace MU.Define
{
  /// <summary>
  /// 角色设置项
  /// </summary>
  public enum EM_RoleSettingType
  {
    /// <summary>
    /// 音乐开启
    /// </summary>
    MusicOpen = 101,
    /// <summary>
    /// 音乐音量
    /// </summary>
    MusicVolume = 113,
    /// <summary>
    /// 音效开启
    /// </summary>
    SoundOpen = 102,
    /// <summary>
    /// 音效音量
    /// </summary>
    SoundVolume = 114,
    /// <summary>
    /// 图像质量
    /// </summary>
    ImageQuality = 103,
    /// <summary>
    /// 显示玩家
    /// </summary>
    ShowPlayer = 104,
    /// <summary>
    /// 显示怪物
    /// </summary>
    ShowNormalMonster = 105,
    /// <summary>
    /// 显示伙伴
    /// </summary>
    ShowSummon = 106,
    /// <summary>
    /// 显示技能特效
    /// </summary>
    ShowSkillEffect = 107,
    /// <summary>
    /// 快捷使用道具
    /// </summary>
    ShowQuickUseItemBtn = 108,
    /// <summary>
    /// 玩家频道自动播放
    /// </summary>
    AutoPlay_Role = 110,
    /// <summary>
    /// 临时频道自动播放
    /// </summary>
    AutoPlay_Temp = 111,
    /// <summary>
    /// 队伍频道自动播放
    /// </summary>
    AutoPlay_Group = 112,
    /// <summary>
    /// 世界频道自动播放
    /// </summary>
    AutoPlay_World = 115,
    /// <summary>
    /// 玩家频道声音播放
    /// </summary>
    AutoPlay_Role_g = 116,
    /// <summary>
    /// 临时频道声音播放
    /// </summary>
    AutoPlay_Temp_g = 117,
    /// <summary>
    /// 队伍频道声音播放
    /// </summary>
    AutoPlay_Group_g = 118,
    /// <summary>
    /// 世界频道声音播放
    /// </summary>
    AutoPlay_World_g = 119,
    /// <summary>
    /// 玩家频道播放类型
    /// </summary>
    VoiceType = 120,
    /// <summary>
    /// 地图频道自动播放
    /// </summary>
    AutoPlay_Map = 121,
    /// <summary>
    /// 地图频道声音播放
    /// </summary>
    AutoPlay_Map_g = 122,
    /// <summary>
    /// 联盟频道自动播放
    /// </summary>
    AutoPlay_Alliance = 123,
    /// <summary>
    /// 联盟频道声音播放
    /// </summary>
    AutoPlay_Alliance_g = 124,
    /// <summary>
    /// 全服世界频道自动播放
    /// </summary>
    AutoPlay_GlobalWorld = 125,
    /// <summary>
    /// 全服世界频道声音播放
    /// </summary>
    AutoPlay_GlobalWorld_g = 126,
    /// <summary>
    /// 广播站开启
    /// </summary>
    RadioOpen = 130,
    /// <summary>
    /// 广播音量
    /// </summary>
    RadioVolume = 131,

    /// <summary>
    /// 开启塔防自动进入下一场
    /// </summary>
    NewInTower = 1002,
    /// <summary>
    /// 切换开启  =1 自动挑战上次开始场次  =2 开启上次结束场次
    /// </summary>
    ChangeTower = 1003,

    /// <summary>
    /// 显示魔偶进阶特效
    /// </summary>
    ShowPromStepEffect = 1004,
    /// <summary>
    /// 吞噬界面保留品质
    /// </summary>
    EudemonSwallow_Quality = 900001,
    /// <summary>
    /// 吞噬界面保留阶级
    /// </summary>
    EudemonSwallow_Step = 900002,
    /// <summary>
    /// 吞噬界面保留星级
    /// </summary>
    EudemonSwallow_Star = 900003,
    //主界面精灵提升按钮
    WopUp_Btn = 900004,
    /// <summary>
    /// 召唤精灵数量
    /// </summary>
    Summon_Number = 900005,
    /// <summary>
    /// HideFullEudemon sits after the 9000xx spirit settings as 900006.
    /// </summary>
    HideFullEudemon = 900006,

    /// <summary>
    /// The App range starts at 1000000; values are not contiguous with the groups above, so each
    /// new key needs an explicit number.
    /// </summary>
    AppEvaluateVer = 1000000, //评分版本
    AppIsEvaluate = 1000001, //是否评分
    AppNextNoticeTime = 1000002, //下次提示评分时间
    AppFeedbackCount = 1000003, //发送意见次数
    AppFeedbackFristTime = 1000004, //第一次意见反馈时间

    //祝福装备是否自动分解
    TalismanResolveSetting = 1000005,


    /// <summary>
    /// HawkeyeActivityState is 1001000, apart from the 10000xx App group.
    /// </summary>
    HawkeyeActivityState = 1001000,
  }
}
