/*
 * Copies one market listing from a MarketingCellInfoBean into flat fields and wraps its item data.
 * The item becomes an equipment item when its model id counts as equipment or artifact, and a pack
 * item otherwise. Both kinds get V_ID set to the listing's item id. The constructor reuses
 * F_UpdateAllAttrs, so an existing instance can be refreshed in place.
 */
using MU.Data.Net;
using MU.Manager;

namespace MU.Base.DB
{
	public class CDetailMarketInfo 
	{
		public long V_ItemId;

		public long V_RoleId;

		public string V_PlayerName;

		
		public string V_ItemName;

		public int V_UnitPrice;

		public int V_Price;

		public Property.CItemBase V_CItemBase;

		public long V_DeleteTime;
		



		public CDetailMarketInfo(MarketingCellInfoBean pInfo)
		{
			F_UpdateAllAttrs(pInfo);
		}


		public void F_UpdateAllAttrs(MarketingCellInfoBean pInfo)
		{

			V_ItemId = pInfo.itemId;

			V_RoleId = pInfo.roleId;

			V_PlayerName = pInfo.playerName;

			V_UnitPrice = pInfo.unitprice;
			
			V_Price = pInfo.price;
			
			V_DeleteTime = pInfo.deleteTime;

			if (Common.UtilItem.GetItemIsEquip(pInfo.itemdata.itemModelId) || MU.Common.UtilItem.GetItemIsArtifact(pInfo.itemdata.itemModelId))
			{
				Property.CEquipItem equipitem = new Property.CEquipItem(pInfo.itemdata);
				equipitem.V_ID = V_ItemId;
				V_CItemBase = equipitem;
			}
			else
			{
				Property.CPackItem packitem = new Property.CPackItem(pInfo.itemdata);
				packitem.V_ID = V_ItemId;
				V_CItemBase = packitem;
			}
		
			
		}

	}
	
}
