namespace MU.Define
{
  /// <summary>
  /// 圣战环活动领取状态(获取C活动可以领取 B活动未领取 A已领取)
  /// </summary>
  public enum EM_RingActivityState
  {
    /// <summary>
    /// Values are implicit: CanGet 0, NotGet 1, HasGet 2.
    /// </summary>
    CanGet,//可领取
    NotGet,//未领取
    HasGet,//已领取  
    CanGain = CanGet,//可领取 (RingActivityModel)
    Enable = CanGet//可领取 (PanelRingActivity, RingActivityItem)
  }
}
