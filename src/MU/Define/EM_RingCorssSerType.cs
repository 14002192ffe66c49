namespace MU.Define
{
  /// <summary>
  /// 跨服圣战环类型
  /// </summary>
  public enum EM_RingCorssSerType
  {
    /// <summary>
    /// Invade is 1 and Defense 0, declared in reverse of their values.
    /// </summary>
    Rt_Invade = 1,
    Rt_Defense = 0,
  }
}
