/*
 * Ring activity event identifiers; GainReward is the only one, with value 0.
 */
namespace MU.Define
{
  public enum EM_RingActivityEventType
  {
    GainReward,//领取活动奖励
  }
}
