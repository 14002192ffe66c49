/*
 * Ring races, numbered in declaration order from None at 0 to King at 6.
 */
namespace MU.Define
{
  /// <summary>
  /// 圣战环类型
  /// </summary>
  public enum EM_RingRaceType
  {
    None,
    Human,
    Dwarf,
    Genius,
    God,
    FiveRing,
    King,
  }
}
