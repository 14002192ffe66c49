namespace MU.Define
{
  /// <summary>
  /// None is 0 and the real states start at 1.
  /// </summary>
  public enum EM_PuppetStatus
  {
    None = 0,
    NoEstablish = 1,//未建立关系
    Adopter = 2,//魔偶主人
    Enstrustor = 3,//委托人
    // PuppetModel's names: a delegator whose puppet nobody adopted yet has no relation (the
    // not-established view); one whose puppet is adopted has both sides (the delegator's view,
    // which names the adopter).
    Entrustor = NoEstablish,
    Both = Enstrustor
  }
}
