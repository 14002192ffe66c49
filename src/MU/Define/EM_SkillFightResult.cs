namespace MU.Define
{
  /// <summary>
  /// 技能命中结果
  /// </summary>
  public enum EM_SkillFightResult
  {
    /// <summary>
    /// 伤害
    /// </summary>
    Sucess = 0,
    /// <summary>
    /// 闪避
    /// </summary>
    Miss = 1,
    /// <summary>
    /// 吸收
    /// </summary>
    Jump = 2,
    /// <summary>
    /// 暴击
    /// </summary>
    Crit = 4,
    /// <summary>
    /// 格挡
    /// </summary>
    Block = 8,
  }
}
