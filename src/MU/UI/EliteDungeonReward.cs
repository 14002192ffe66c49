using MU.UI.Base;

namespace MU.UI
{
	/// <summary>
	/// One reward shown for a dungeon layer (q_reward_show "id_num"): the item's icon with the
	/// amount; a click shows the item's tip (ItemIconBase).
	/// </summary>
	public class EliteDungeonReward : ItemIconBase
	{
		public void F_Refresh(int pModelId, int pNum)
		{
			F_Refresh(pModelId);
			F_SetNum(pNum);
		}
	}
}
