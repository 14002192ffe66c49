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
		SheepSurgery
	}
}
