/*
 * None is 0, so each Order member's value equals its order, 1 to 5.
 */
namespace MU.Define
{
	public enum EM_TransferLevel
	{
		None,
		FirstOrder,
		SecondOrder,
		ThirdOrder,
		FourOrder,
		FiveOrder
	}
}
