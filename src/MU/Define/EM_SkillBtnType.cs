namespace MU.Define
{
  /// <summary>
  /// 技能按钮类型
  /// </summary>
  public enum EM_SkillBtnType
  {
    /// <summary>
    /// 普通攻击
    /// </summary>
    NormalSkill = 1,
    /// <summary>
    /// 1号 位
    /// </summary>
    SkillOne,
    /// <summary>
    /// 2号 位
    /// </summary>
    SkillTwo,
    /// <summary>
    /// 3号 位
    /// </summary>
    SkillSceond,
    /// <summary>
    /// 4号 位
    /// </summary>
    SkillFour,
    /// <summary>
    /// 5号 位
    /// </summary>
    SkillFive,
    /// <summary>
    /// 6号 位
    /// </summary>
    SkillSix,
    /// <summary>
    /// 门神1号 位
    /// </summary>
    GodOne,
    /// <summary>
    /// 门神2号 位
    /// </summary>
    GodTwo,
    /// <summary>
    /// 门神3号 位
    /// </summary>
    GodSceond,
    /// <summary>
    /// 门神4号 位
    /// </summary>
    GodFour,
    /// <summary>
    /// 门神5号 位
    /// </summary>
    GodFive,
    /// <summary>
    /// 门神6号 位
    /// </summary>
    GodSix,

    /// <summary>
    /// GodSenven is implicitly 15, one past GodSix at 14.
    /// </summary>
    GodSenven
  }
}
