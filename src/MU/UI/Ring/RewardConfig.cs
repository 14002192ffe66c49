/*
 * Holds activity reward configuration: a points threshold and its reward items, each with id, bind
 * flag, count and a job value compared with the player's job for display.
 */
using System.Collections.Generic;
namespace MU.UI.Ring
{
	public class RewardItemConfig
    {
        public int ItemId;
        public int bind;
        public int num;
        public int job;
		public RewardItemConfig()
        {
        }
    }
    public class RewardConfig
    {
        public int actId;
        public int needPoint;
        public System.Collections.Generic.List<MU.UI.Ring.RewardItemConfig> rewardItems;
		public RewardConfig() : base()
        {
        }
    }
}
