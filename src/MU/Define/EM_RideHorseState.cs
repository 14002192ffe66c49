namespace MU.Define
{
  /// <summary>
  /// 上下坐骑状态
  /// </summary>
  public enum EM_RideHorseState
  {
    /// <summary>
    /// 下马
    /// </summary>
    RideDown = 0,
    /// <summary>
    /// 上马
    /// </summary>
    RideUp = 1,
  }
}
