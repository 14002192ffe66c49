/*
 * Where a talisman tip is opened from, numbered 0 to 3.
 */
namespace MU.Define
{
	public enum EM_TalismanTipType
	{
		OnlyShow,
		InBag,
		InSlot,
		InAuction
	}
}
