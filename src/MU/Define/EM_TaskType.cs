namespace MU.Define
{
	/// <summary>
	/// Starts at 1, so 0 is unnamed; AddFriend ends this run at 22.
	/// </summary>
	public enum EM_TaskType
	{
		Dialogue = 1,
		KillMonster,
		Collect,
		Pass,
		Movie,
		GetItem,
		Copy,
		Wear,
		Strengthening,
		UseItem,
		GetRing,
		CollectRing,
		CopyLevel,
		SystemLevel,
		WearNum,
		WearNumLevel,
		DungeonExp,
		KillMonsterNum,
		CompoundPass,
		GetActivity,
		DungeonRandom,
		AddFriend,
		/// <summary>
		/// Skips 23; None is not 0 here but comes last at 30, so a zero value is not None.
		/// </summary>
		EquipStrengthNum = 24,
		EquipStarNum,
		Soul,
		CollectDragonChip,
		KillMonsterRecommend,
		MapKillMonster,
		None,
		/// <summary>
		/// q_task_type of the last (dragon-chip lighting) quest of a fifth-promotion stage; no
		/// data fixes it, so it follows in order (31).
		/// </summary>
		SOUL_AWAKENING
	}
}
