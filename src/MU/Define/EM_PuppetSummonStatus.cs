namespace MU.Define
{
  /// <summary>
  /// None is 0; the summon states run from 1 to 3.
  /// </summary>
  public enum EM_PuppetSummonStatus
  {
    None = 0,
    //没有召唤
    NoSummon = 1,
    //召唤着魔偶 并且 魔偶还活着
    HadSummonPuppetAlive = 2,
    //召唤着魔偶 并且 魔偶是死的
    HadSummonPuppetInDead = 3
  }
}
