namespace MU.Define
{
  /// <summary>
  /// All values are negative, 1 to 4 below zero.
  /// </summary>
  public enum EM_PuppetGainRateType
  {
    //经验
    Rexp = -1,
    //绑金
    RMoney = -2,
    //金币
    Money = -3,
    //体力
    Sp = -4
  }
}
