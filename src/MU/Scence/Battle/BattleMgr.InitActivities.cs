namespace MU.Scence.Battle
{
	/// <summary>
	/// Creates the activities, dungeons and PvP managers; each one registers its message handlers when created.
	/// One file per area, so a manager that does not build yet leaves out only its area.
	/// </summary>
	public partial class BattleMgr
	{
		partial void InitActivitiesMgrs()
		{
			ActivityMgr.GetInstance();
			CrossServerMgr.GetInstance();
			TitansWarMgr.GetInstance();
			MonsterBossMgr.GetInstance();
			MU.UI.FindTreasure.FindTreasureMgr.GetInstance();
			global::Scence.Battle.QixiActivityMgr.F_GetInstance();
			DungeonMgr.GetInstance();
			Logic.DungeonResNetLogic.F_Init();
		}
	}
}
