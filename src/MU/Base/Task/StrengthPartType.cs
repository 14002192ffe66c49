namespace MU.Base.Task
{
	/// <summary>
	/// Equipment part a strengthen task names in its config ("type_needLevel"); numbered from 1 in
	/// the order TaskData lists the parts.
	/// </summary>
	public enum StrengthPartType
	{
		E_StrengthWeapon = 1,
		E_StrengthSubweapon,
		E_StrengthClothes,
		E_StrengthHelment,
		E_StrengthNecklace,
		E_StrengthGlove,
		E_StrengthShoes,
		E_StrengthBelt,
		E_StrengthBracelet,
		E_StrengthAccessory2,
		E_StrengthReel
	}
}
