/*
 * Refreshes an inherited item icon from an item id, then shows its count.
 */
using MU.UI.Base;

namespace MU.UI
{
	public class AngmarItem : ItemIconBase
	{
		public void F_MsgIn(int id, int num)
		{
			base.F_Refresh(id);
			F_SetNum(num);
		}
	}
}
