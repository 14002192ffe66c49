/*
 * NPC kinds start at 1, so a zero value has no name.
 */
namespace MU.Define
{
  public enum EM_NpcType
  {
    Ordinary = 1,
    Figure,
    Mount,
  }
}
