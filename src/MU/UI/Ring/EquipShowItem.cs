using MU.Define;
using MU.Property;
using MU.UI.Base;

namespace MU.UI.Ring
{
	/// <summary>
	/// Icon of an equipment a ring activity recommends (shown from its config only); a click
	/// opens the item tip with the ways to get it.
	/// </summary>
	public class EquipShowItem : ItemIconBase
	{
		public override void F_ShowTips()
		{
			if (m_Cfg == null)
			{
				return;
			}
			UtilTip.F_ShowTip(new CPackItem(m_Cfg), EM_ItemTipType.WaysForAchieving);
		}
	}
}
