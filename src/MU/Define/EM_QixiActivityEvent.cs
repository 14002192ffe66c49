/*
 * Qixi activity event identifiers, numbered from 0 in declaration order; the regions only group
 * them.
 */
namespace MU.Define
{
  public enum EM_QixiActivityEvent
  {
    #region 七夕摇钱树
    QixiShakeTreeRecordChanged,
    QixiShakingTreeActivityInfo,//摇钱树-活动数据
    QixiShakingTreeLeftTimesChanged,//摇钱树-剩余次数改变
    ShakeTreeRewardBack,//摇钱树奖励返回
    #endregion
    #region 国庆节-福满九州
    /// <summary>
    /// The donation events continue the numbering, starting at 4.
    /// </summary>
    ResetQixiDonateServerData,  //重置详细信息
    UpdateQixiDonateLiveness,  //更新捐赠信息(积分)
    BackQixiDonateReward,  //返回福满九州领取奖励结果
    EnougthDonateGoodsStateChanged,  //捐赠物品数量改变
    CanGetDonateRewardStateChanged,  //捐赠物品领取状态
    #endregion
  }
}
