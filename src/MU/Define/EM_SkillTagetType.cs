namespace MU.Define
{
  /// <summary>
  /// 技能目标类型
  /// </summary>
  public enum EM_SkillTagetType
  {
    /// <summary>
    /// 无
    /// </summary>
    None = 0,
    /// <summary>
    /// 自己
    /// </summary>
    Self = 1,
    /// <summary>
    /// 范围内友军
    /// </summary>
    Friend = 2,
    /// <summary>
    /// 范围内敌人
    /// </summary>
    Enemy = 3,
    /// <summary>
    /// 释放时选中的目标
    /// </summary>
    SelTaget = 4,
  }
}
