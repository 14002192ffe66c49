/*
 * An item icon type that adds nothing to ItemIconBase.
 */
using MU.UI.Base;

namespace MU.UI.activity
{
	public class UIDonateShowReward : ItemIconBase
	{
	}
}
