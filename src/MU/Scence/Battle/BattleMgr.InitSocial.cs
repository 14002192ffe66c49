namespace MU.Scence.Battle
{
	/// <summary>
	/// Creates the guild, relation, mail and team managers; each one registers its message handlers when created.
	/// One file per area, so a manager that does not build yet leaves out only its area.
	/// </summary>
	public partial class BattleMgr
	{
		partial void InitSocialMgrs()
		{
			MU.Guild.GuildMgr.GetInstance();
			MU.Relation.RelationMgr.GetInstance();
			MailMgr.GetInstance();
			TeamMgr.GetInstance();
		}
	}
}
