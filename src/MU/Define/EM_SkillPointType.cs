namespace MU.Define
{
  /// <summary>
  /// 技能点类型
  /// </summary>
  public enum EM_SkillPointType
  {
    /// <summary>
    /// 自己为圆心
    /// </summary>
    Self = 0,
    /// <summary>
    /// 目标为圆新
    /// </summary>
    Taget = 1,
    /// <summary>
    /// 直线
    /// </summary>
    Direct = 2,
    /// <summary>
    /// 目标非空
    /// </summary>
    TagetNoNull = 3,
  }
}
