namespace MU.Scence.Battle
{
	/// <summary>
	/// Creates the bag, auction and compound managers; each one registers its message handlers when created.
	/// One file per area, so a manager that does not build yet leaves out only its area.
	/// </summary>
	public partial class BattleMgr
	{
		partial void InitItemsMgrs()
		{
			MU.Bag.BagMgr.GetInstance();
			AuctionMgr.GetInstance();
			CompoundMgr.GetInstance();
		}
	}
}
