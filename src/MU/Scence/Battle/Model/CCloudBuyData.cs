/*
 * Client copy of a ResActivityYunBuyMessage for the cloud-buy activity. The constructor and
 * F_RefresAll copy every field across, and several names differ from their source: V_TotalVal
 * comes from priceClient, V_CanBuyCnt from selfSurplusCount, V_CopiesNum from bigRewardNum,
 * V_OpenState from openRewardStatus and V_GetState from rewardStatus. V_HasBigReward is the only
 * field converted rather than copied.
 */
namespace MU.Scence.Battle.Model
{
    using MU.Data.Net;
    using System.Collections.Generic;

    public class CCloudBuyData
    {
        public string V_BigRewardStr = string.Empty;
        public List<YunBuyCount> V_BigRewardPlayers = new List<YunBuyCount>();
        public int V_BuyNum;
        public int V_CanBuyCnt;
        public int V_CopiesNum;
        public int V_ActivityId;
        public long V_EndTime;
        public int V_GetState;
        public bool V_HasBigReward;
        public int V_JoinNum;
        public int V_LastCount;
        public List<ItemInfo> V_MyRewards;
        public string V_NormalRewardStr = string.Empty;
        public int V_OpenState;
        public int V_Price;
        public List<YunBuyCount> V_RollInfos = new List<YunBuyCount>();
        public int V_TotalVal;

        public CCloudBuyData(ResActivityYunBuyMessage info)
        {
            this.F_RefresAll(info);
        }

        public void F_RefresAll(ResActivityYunBuyMessage info)
        {
            // There is no null check, so info must be non-null here and in the constructor.
            this.V_ActivityId = info.activityId;
            this.V_EndTime = info.endTime;
            this.V_OpenState = info.openRewardStatus;
            this.V_BuyNum = info.buyCount;
            this.V_JoinNum = info.participateCount;
            this.V_LastCount = info.surplusCount;
            this.V_BigRewardStr = info.bigReward;
            this.V_NormalRewardStr = info.commonReward;
            // The reward and player lists are assigned by reference, replacing the lists created
            // by the field initializers.
            this.V_MyRewards = info.selfReward;
            this.V_RollInfos = info.partakePlayer;
            this.V_BigRewardPlayers = info.bigRewardPlayer;
            this.V_CopiesNum = info.bigRewardNum;
            this.V_Price = info.price;
            this.V_TotalVal = info.priceClient;
            this.V_GetState = info.rewardStatus;
            this.V_CanBuyCnt = info.selfSurplusCount;
            // Only the exact value 1 becomes true; any other number gives false.
            this.V_HasBigReward = info.hasBigReward == 1;
        }
    }
}
