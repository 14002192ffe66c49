namespace MU.Define
{
  /// <summary>
  /// 秘卷类型
  /// </summary>
  public enum EM_RuneType
  {
    /// <summary>
    /// 普通秘卷
    /// </summary>
    Normal = 1,
    /// <summary>
    /// 至尊秘卷
    /// </summary>
    Essence,
    /// <summary>
    /// 双重属性秘卷
    /// </summary>
    DoubleAttrs,
    /// <summary>
    /// Rune kind WinRuneList never offers for embedding (no value fixed by data; in order)
    /// </summary>
    ATTR
  }
}
