namespace MU.Define
{
  /// <summary>
  /// Pk状态
  /// 全局pk状态
  /// </summary>
  public enum EM_PkState
  {
    /// <summary>
    /// 平和
    /// </summary>
    Peace,
    /// <summary>
    /// 强制攻击, 只能pk对方,不会产生pk值
    /// </summary>
    Force,
    /// <summary>
    /// 全体, 全图所有玩家,随便pk
    /// </summary>
    All,
    /// <summary>
    /// 攻击模式
    /// </summary>
    Attack,
    /// <summary>
    /// 防御模式
    /// </summary>
    Defence,
    /// <summary>
    /// 阵营
    /// </summary>
    Camp,
    /// <summary>
    /// No pk mode chosen: the peaceful state (UserMotor gives it the peaceful target order; Peace
    /// has no branch of its own there).
    /// </summary>
    None = Peace,
  }
}
