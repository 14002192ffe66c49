namespace MU.Define
{
	/// <summary>
	/// Members take implicit values from 0 in declaration order, so inserting or reordering shifts
	/// every later value.
	/// </summary>
	public enum EM_SkillType
	{
		Normal,
		Ground,
		FastRun,
		Goto,
		Press,
		MutilTagetAoe,
		Thunder,
		CallMonster,
		CloneSelf,
		MonsterBuff,
		Wash,
		StealHp,
		CloneAvatar,
		TimeBroken,
		SheepSurgery,
		// Trigger kinds (CSkillModel.q_trigger_type, the type of a study request): active skills
		// are 0 in the skill data (as SkillTriggerType.SkillActive), passive ones 1.
		ActiveSkill = 0,
		Pasitive = 1
	}
}
