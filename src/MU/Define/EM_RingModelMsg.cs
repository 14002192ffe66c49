namespace MU.Define
{
  /// <summary>
  /// 圣战环消息体类型
  /// </summary>
  public enum EM_RingModelMsg
  {
    /// <summary>
    /// Values are explicit and contiguous from 0 to 18; the next message type would be 19.
    /// </summary>
    None = 0, //无
    RingInit = 1, //服务器初始化所有圣战环数据
    RingGet = 2, //获得一个圣战环
    SPChange = 3, //小飞鼠数量变化
    LevelChange = 4, //改变等级
    SkillLevelUp = 5, //圣战环技能升级
    HideRingCDChange = 6, //隐藏环冷却改变
    SoulRing = 7, //器灵圣战环
    RingLevelUp = 8,      //圣战环升级
    RingLevelUpSkill = 9, //升阶成功后技能全满级
    SkillBookChange = 10,   //切换技能书
    SeasonRingInfo = 11,   // 赛季圣战环信息返回
    SeasonRingEquip = 12,  // 赛季圣战环信息变更，提升等级
    RingSoulChange = 13,  //圣战环魂值变化
    InvadeRingLvChange = 14,  //入侵圣战环等级改变
    RingMasteryChange = 15,//圣战环精通等级改变
    RingMasteryChangeRedTip = 16,//精通红点提示
    MobaSeasonRingInfo = 17,        // 活动环信息返回
    MobaSeasonRingEquip = 18,       // 活动环信息变更，提示等级
  }
}
