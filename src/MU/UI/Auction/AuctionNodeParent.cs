/*
 * Shows one top-level auction category whose active and inactive labels cross-fade with the
 * background sprite's alpha. A click refreshes the parent panel's scroll and looks up the
 * category's children in the auction config. It then hands them, with this category, to the
 * callback given to F_Refresh. A category with no children first writes its key's filters into the
 * auction model and sends a market query.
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
using System.Collections.Generic;
using MU.Base;
using System;
namespace MU.UI.Auction
{
	public class AuctionNodeParent : BaseMonoBehaviour
	{
		[SerializeField]
		private UILabel m_txt_disActiveName;
		
		[SerializeField]
		private UILabel m_txt_activeName;
		[SerializeField]
		private UISprite m_back;
		[SerializeField]
		private PanelAuctionMarket m_parent;
		
		
		private bool m_Init;
		
		private CMarketing m_Market;
		
		private GameObject m_Obj_childItem;
		
		private Action<List<CMarketing>,CMarketing>clickAction; 
		void Update()
		{
			// The active label follows the background alpha and the inactive one takes the
			// remainder, so an alpha of 0.25 gives 0.25 and 0.75.
			m_txt_activeName.alpha = m_back.alpha;
			m_txt_disActiveName.alpha = 1-m_back.alpha;
		}
		public void F_Refresh(CMarketing pMarket,Action<List<CMarketing>,CMarketing>pAction)
		{
			m_Market = pMarket;
			m_txt_activeName.text = pMarket.q_name;
			m_txt_disActiveName.text = pMarket.q_name;
			clickAction = pAction;
		}
		
		
		void OnClick()
		{
			if(m_Init)
			{
				ReqInfo();
				return;
			}
			// Both paths call ReqInfo; m_Init only records that the node has been clicked at least
			// once.
			m_Init = true;
			ReqInfo();
		}
		
		public void ReqInfo()
		{
			if(m_parent!=null)
			{
				m_parent.F_RefreshScroll();
			}
			List<CMarketing>ListMarketing = Manager.DBMgr.GetInstance().V_AuctionConfigDB.F_GetMarketAllChild(m_Market.q_id);
			// This is a leaf category. Its key is parsed the same way as the child entries' keys,
			// so it needs at least three numeric parts, and the callback still receives the empty
			// list.
			if(ListMarketing.Count == 0)
			{
				string key = m_Market.q_key;
				string[] keys = key.Split('_');
				AuctionMgr.GetInstance().V_Model.V_searchType = int.Parse(keys[0]);
				AuctionMgr.GetInstance().V_Model.V_searchKind=int.Parse(keys[1]);
				AuctionMgr.GetInstance().V_Model.V_searchJobLimit=int.Parse(keys[2]);
				if(keys.Length>3)
					AuctionMgr.GetInstance().V_Model.V_ModelId = int.Parse(keys[3]);
				else
					AuctionMgr.GetInstance().V_Model.V_ModelId = 0;
				
				if(keys.Length>4)
					AuctionMgr.GetInstance().V_Model.V_SmallType = int.Parse(keys[4]);
				else
					AuctionMgr.GetInstance().V_Model.V_SmallType = -1;
				AuctionMgr.GetInstance().V_Model.V_startIndex = 0;
				AuctionMgr.GetInstance().V_NetLogic.F_ReqMarketingQuery();
				if(clickAction!=null)
				{
					clickAction(ListMarketing,m_Market);
				}
			}
			else
			{
				if(clickAction!=null)
				{
					clickAction(ListMarketing,m_Market);
				}
			}
		}
		
		
	}
}
