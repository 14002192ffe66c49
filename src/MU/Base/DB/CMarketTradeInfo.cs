/*
 * Copies one market trade log entry from a MarketingSingleLogInfoBean into flat fields, and the
 * constructor reuses F_UpdateAllAttrs for refreshes. The logged item becomes an equipment item
 * only when its model id counts as equipment; artifacts are not checked here and no V_ID is
 * assigned.
 */
using MU.Data.Net;
using MU.Manager;

namespace MU.Base.DB
{
	public class CMarketTradeInfo
	{

		public int V_TradeTime;

		public byte V_Tradetype;

		public string V_TraderName;

		public int V_Tax;

		public int V_TotalCost;

		public Property.CItemBase V_CItemBase;



		public CMarketTradeInfo(MarketingSingleLogInfoBean pInfo)
		{
			F_UpdateAllAttrs(pInfo);
		}



		public void F_UpdateAllAttrs(MarketingSingleLogInfoBean pInfo)
		{

			V_TradeTime =  pInfo.transactiontime;
			
			V_Tradetype = pInfo.transactiontype;

			V_TraderName = pInfo.tradersname;

			V_Tax = pInfo.tax;

			// The total cost is read from the bean's diamond field.
			V_TotalCost = pInfo.diamond;

			if (Common.UtilItem.GetItemIsEquip(pInfo.iteminfo.itemModelId))
			{
				Property.CEquipItem equipitem = new Property.CEquipItem(pInfo.iteminfo);
				V_CItemBase  = equipitem;
			}
			else
			{
				Property.CPackItem packitem = new Property.CPackItem(pInfo.iteminfo);
				V_CItemBase = packitem;
			}
		
			
		}


	}
	
}
