/*
 * Fills one row of the auction trade history from a CMarketTradeInfo. The row gets an alternating
 * background, the item name, the equipment stage, a buy or sell label, the trade time, the tax and
 * total cost, and the item icon with its count. Clicking the row requests that item's detail
 * message through the auction net logic.
 */
using UnityEngine;
using MU.Manager;
using MU.Common;
using MU.Data.Config;
using MU.Define;
using MU.Scence.Battle;
using MU.UI.Base;
using MU.Base.DB;
using MU.Data;
using MU.Tool;
using MU.Base;
namespace MU.UI.Auction
{
	public class AuctionRecordItem : BaseMonoBehaviour
	{
		[SerializeField]
		private UILabel m_txt_Name;
		
		[SerializeField]
		private UILabel m_txt_Stage;
		
		[SerializeField]
		private UILabel m_txtQualityDesc;
		
		[SerializeField]
		private UILabel m_txt_playerName;
		
		[SerializeField]
		private UILabel m_txt_tradingTime;
		
		[SerializeField]
		private UILabel m_txt_tax;
		
		[SerializeField]
		private UILabel m_txt_totalCost;
		
		[SerializeField]
		private ItemIconBase m_baseItem;
		
		[SerializeField]
		private UISprite m_sp_bg;
		
		[SerializeField]
		private UISprite m_sp_bg2;
		
		private MU.Base.DB.CMarketTradeInfo m_MarkTradeInfo;
		public void F_Refresh(MU.Base.DB.CMarketTradeInfo pInfo,int index)
		{
			m_MarkTradeInfo = pInfo;
			// Even indices use the first background and odd ones the second, so rows 0, 1 and 2
			// show bg, bg2, bg.
			if(index%2==0)
			{
				m_sp_bg.gameObject.SetActive(true);
				m_sp_bg2.gameObject.SetActive(false);
			}
			else
			{
				m_sp_bg.gameObject.SetActive(false);
				m_sp_bg2.gameObject.SetActive(true);
			}
			m_txt_Name.text = pInfo.V_CItemBase.V_Cfg.q_name;
			// The stage and quality labels only appear for equipment items.
			if(pInfo.V_CItemBase.V_IsEquip)
			{
				m_txt_Stage.text = pInfo.V_CItemBase.V_Cfg.q_equip_steplv.ToString();
				m_txtQualityDesc.gameObject.SetActive(true);
				m_txt_Stage.gameObject.SetActive(true);
			}
			else
			{
				m_txtQualityDesc.gameObject.SetActive(false);
				m_txt_Stage.gameObject.SetActive(false);
			}
			
			// Trade type 1 shows the buy text; any other value shows the sell text.
			if(pInfo.V_Tradetype == 1)
			{
				m_txt_playerName.text = Localization.Get("market_Buy");
			}else
			{
				m_txt_playerName.text = Localization.Get("market_Sele");
			}
			m_txt_tradingTime.text = MU.Common.Util.GetDetailTimeTxtBySecond(pInfo.V_TradeTime);
			// A total of zero or less replaces the tax with a localized "none" text and colours
			// the total with NGUI's red [ff0000]...[-] markup. A positive total shows the tax
			// number instead.
			if(pInfo.V_TotalCost <= 0)
			{
				m_txt_tax.text = Localization.Get("martet_costNone");
				m_txt_totalCost.text = "[ff0000]"+pInfo.V_TotalCost.ToString()+"[-]";
			}else
			{
				m_txt_tax.text = pInfo.V_Tax.ToString();
				m_txt_totalCost.text = "[eee1bd]"+pInfo.V_TotalCost.ToString()+"[-]";
			}
			m_baseItem.F_Refresh(pInfo.V_CItemBase);
			// The item count is cast to int before it is shown on the icon.
			m_baseItem.F_SetNum((int)pInfo.V_CItemBase.V_Num);
		}
		
		
		void OnClick()
		{
			AuctionMgr.GetInstance().V_NetLogic.F_ReqMarketingQueryDetailMessage(m_MarkTradeInfo.V_CItemBase.V_ID,2);
		}
	}
}
