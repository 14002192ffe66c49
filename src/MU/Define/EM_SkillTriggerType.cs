namespace MU.Define
{
  /// <summary>
  /// 技能触发类型
  /// </summary>
  public enum EM_SkillTriggerType
  {
    /// <summary>
    /// 主动
    /// </summary>
    Initiative = 1,
    /// <summary>
    /// 被动
    /// </summary>
    Passive,
  }
}
