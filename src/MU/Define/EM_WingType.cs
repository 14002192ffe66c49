/*
 * Wing values are explicit except Def and BelmezaMax, which follow as 2 and 5.
 */
namespace MU.Define
{
	public enum EM_WingType
	{
		Hp = 1,
		Def,
		BelmezaMin = 4,
		BelmezaMax,
		AddHurt = 26,
		ReduceHurt = 57,
		Vampire = 60
	}
}
