/*
 * Shows one auction sub-category entry: F_Refresh stores a marketing config row, shows its name
 * and resets the icon sprite. The icon is loaded from the bag-item icon path once the parent view
 * reports it is loaded, either right away or later from Update. Clicking the entry copies the
 * search filters encoded in the row's key into the shared auction model and sends a market query
 * from index zero.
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
	public class AuctionNodeChild : BaseMonoBehaviour
	{
		[SerializeField]
		private UILabel m_txt_activeName;
		[SerializeField]
		private UISprite m_sp_Icon;
		
		[SerializeField]
		private Core.MVC.View m_parent;
		
		private CMarketing m_Market;
		
		private bool m_isLoaded;
		
		private string m_toLoadName = string.Empty;
		public void F_Refresh(CMarketing pMarket)
		{
			m_Market = pMarket;
			m_txt_activeName.text = pMarket.q_name;
			m_sp_Icon.spriteName = "null";
			m_toLoadName = pMarket.q_icon;
			if(m_parent.V_Isloaded)
			{
			string assetPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.BagItemIcon,m_toLoadName);
			AtlasHelper.GetInstance().F_ChangeImageAtlas(m_sp_Icon, assetPath,true);
			}
		}
		// Update is called once per frame
		void Update()
		{
			// This loads the icon for a refresh made before the parent view finished loading.
			// m_isLoaded is never cleared, so this branch runs at most once per component.
			if(!m_isLoaded&&m_parent.V_Isloaded)
			{
				string assetPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.BagItemIcon,m_toLoadName);
				AtlasHelper.GetInstance().F_ChangeImageAtlas(m_sp_Icon, assetPath,true);
				m_isLoaded = true;
			}
		}
		
		void OnClick()
		{
			ReqInfo();
		}
		
		void ReqInfo()
		{
			// q_key holds underscore-separated integers: type, kind and job limit, then an
			// optional model id and small type. For example, "2_7_0" has three parts, so the model
			// id becomes 0 and the small type -1.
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
		}
	}
}
