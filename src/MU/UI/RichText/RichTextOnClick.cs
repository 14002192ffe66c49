using System.Collections.Generic;
using MU.Data.Net;
using MU.Define;
using MU.Property;

namespace MU.UI.RichText
{
	/// <summary>
	/// Click handler on a rich-text label (chat lines, guild logs). The label's text names its goods
	/// ("[#d1]" filled with the item's coloured name); info carries those goods, so a touch on the
	/// text opens the item tip of the goods the line shows. A line without goods does nothing.
	/// </summary>
	public class RichTextOnClick : BaseMonoBehaviour
	{
		/// <summary>Goods of the line now shown; the owner replaces it when the label is reused.</summary>
		public RichTextClickInfo info;

		void OnClick()
		{
			if (info == null || info.V_goods == null || info.V_goods.Count == 0)
			{
				return;
			}
			GoodsInfoRes goods = info.V_goods[0];
			if (goods == null || goods.ItemInfo == null)
			{
				return;
			}
			// Goods from a mail or the market are only looked at here; the owner windows do the taking.
			CEquipItem item = new CEquipItem(goods.ItemInfo);
			UtilTip.F_ShowTip(item, EM_ItemTipType.ItemOnlyShow);
		}
	}
}
