namespace MU.Scence.Battle
{
	/// <summary>
	/// Creates the character growth managers; each one registers its message handlers when created.
	/// One file per area, so a manager that does not build yet leaves out only its area.
	/// </summary>
	public partial class BattleMgr
	{
		partial void InitGrowthMgrs()
		{
			RuneMgr.GetInstance();
			MU.Ring.RingMgr.GetInstance();
			SoulMgr.GetInstance();
			SoulEquipMgr.GetInstance();
			TalismanMgr.GetInstance();
			EragonMgr.GetInstance();
			HorcruxMgr.F_GetInstance();
			NewArtifactMgr.GetInstance();
			MU.UI.MonsterBook.MonsterBookMgr.GetInstance();
			JobChangeMgr.GetInstance();
			PromotionMgr.GetInstance();
			PuppetMgr.GetInstance();
			FashionMgr.GetInstance();
			RingSkillOpenMgr.GetInstance();
			SoulGatherMgr.F_GetInstance();
		}
	}
}
