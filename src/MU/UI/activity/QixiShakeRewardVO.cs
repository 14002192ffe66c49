/*
 * Carries one shake reward's item, count, bind flag and position to the reward tip.
 */
namespace MU.UI.activity
{
	public class QixiShakeRewardVO
	{
		public int goodsId;

		public int count;

		public bool bind;

		/// <summary>
		/// The slot position counts from 1.
		/// </summary>
		public int index;
	}
}
