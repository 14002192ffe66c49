/*
 * Holds a client copy of one market listing; the constructor delegates to F_UpdateAllAttrs so the
 * same object can be refreshed in place from a newer bean.
 */
using MU.Data.Config;
using MU.Data.Net;
using MU.Manager;

namespace MU.Base.DB
{
	public class CSmallMarketInfo
	{
		public long V_ItemId;
		public int V_UnitPrice;
		public int V_Num;
		public int V_TotalPrice;
		public int V_Score;
		public int V_Quality;
		public byte V_IsRare;
		public byte V_HasPassword;
		public CItem V_Cfg;
		public CSmallMarketInfo(MarketingSmallBean pInfo)
		{
			this.F_UpdateAllAttrs(pInfo);
		}
		public void F_UpdateAllAttrs(MarketingSmallBean pInfo)
		{
			this.V_ItemId = pInfo.itemId;
			this.V_UnitPrice = pInfo.unitPrice;
			this.V_Num = pInfo.num;
			this.V_TotalPrice = pInfo.totalPrice;
			// The score shown for the listing comes from the bean's battle field.
			this.V_Score = pInfo.battle;
			// Config is found by the bean's model id, while V_ItemId keeps the bean's itemId.
			this.V_Cfg = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(pInfo.itemModelId, 0);
			this.V_Quality = pInfo.quality;
			this.V_IsRare = pInfo.rareStar;
			this.V_HasPassword = pInfo.hasPassword;
		}
	}
}
