namespace MU.UI.SystemTip
{
	/// <summary>
	/// One entry of an item-get tip (EM_TipsType.ItemGetTips, which receives a List of these):
	/// the item's model id, whose config gives the icon and name, and how many were got.
	/// </summary>
	public class IconGetInfo
	{
		public int m_ModelId;
		public int m_Num;

		public IconGetInfo(int pModelId, int pNum)
		{
			m_ModelId = pModelId;
			m_Num = pNum;
		}
	}
}
