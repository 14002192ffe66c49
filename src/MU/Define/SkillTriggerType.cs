namespace MU.Define
{
	/// <summary>
	/// How a skill is triggered (CSkillModel.q_trigger_type): SkillActive is cast by the player (0,
	/// what the shipped skill rows leave empty); any other value is passive.
	/// </summary>
	public enum SkillTriggerType
	{
		SkillActive,
	}
}
