/*
 * Title attribute kinds from Attack at 1 to MoveSpeed at 7; 0 is unnamed.
 */
namespace MU.Define
{
	public enum EM_TitleAddAttrType
	{
		Attack = 1,
		Defense,
		Hp,
		HuiXin,
		ShenYou,
		AttackSpeed,
		MoveSpeed
	}
}
