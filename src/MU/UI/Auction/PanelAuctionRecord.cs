/*
 * Shows the player's auction trade records as a vertical list of cloned row objects, and reuses
 * existing rows whenever the list is refreshed. On Start the panel binds to the auction model's
 * TradeRecord event and sends a record request. When that event fires, RecvRecordList reads the
 * list from the model and F_ReSetRecordList matches rows to entries by index: it refreshes the
 * shared prefix, creates rows for extra entries and destroys trailing rows when the list shrinks.
 * marketInfoList and marketObDict together describe what is on screen and must stay the same
 * length.
 */
using System.Collections.Generic;
using MU.Base.DB;
using MU.Common;
using MU.Define;
using MU.Scence.Battle;
using UnityEngine;

namespace MU.UI.Auction
{
	public class PanelAuctionRecord : Core.Panel.BaseTabPanel
	{
		[SerializeField]
		private UIGrid m_RecordGrid;
		[SerializeField]
		private UIScrollView m_RecordScrollView;
		[SerializeField]
		private UISprite m_sp_existNext;
		[SerializeField]
		private GameObject m_recordItem;

		/// <summary>
		/// Copy of the last list shown; its Count tells F_ReSetRecordList how many rows currently
		/// exist.
		/// </summary>
		private List<CMarketTradeInfo> marketInfoList = new List<CMarketTradeInfo>();
		/// <summary>
		/// Maps row index to its live row; after each reset the keys run from 0 to Count-1.
		/// </summary>
		private Dictionary<int, AuctionRecordItem> marketObDict = new Dictionary<int, AuctionRecordItem>();
		/// <summary>
		/// Vertical spacing in local units between rows: row i sits 105*i below the template, so
		/// row 3 is 315 below.
		/// </summary>
		private float itemHeight = 105f;

		private void Start()
		{
			Init(AuctionMgr.GetInstance().V_Model);
			BindModel(EM_AuctionEventType.TradeRecord, RecvRecordList);
			AuctionMgr.GetInstance().V_NetLogic.F_ReqMarketingRecordMessage();
		}

		protected override void OnDestroy()
		{
			UnBindModel(EM_AuctionEventType.TradeRecord, RecvRecordList);
			base.OnDestroy();
		}

		#region UI Init

		private void RecvRecordList(params object[] pArgs)
		{
			List<CMarketTradeInfo> tempInfoList = AuctionMgr.GetInstance().V_Model.F_GetMyAuctionRecoardList();
			F_ReSetRecordList(tempInfoList);
		}

		private void F_ReSetRecordList(List<CMarketTradeInfo> pList)
		{
			// On the first fill, one row is created per entry; the ContainsKey check skips any
			// index that already has a row.
			if (marketInfoList.Count == 0)
			{
				if (pList.Count > 0)
				{
					for (int i = 0; i < pList.Count; i++)
					{
						if (!marketObDict.ContainsKey(i))
						{
							AddTradingInfoItem(i, pList[i]);
						}
					}
				}
			}
			else
			{
				if (pList.Count == marketInfoList.Count)
				{
					for (int i = 0; i < pList.Count; i++)
					{
						marketObDict[i].F_Refresh(pList[i], i);
					}
				}
				else
				{
					if (pList.Count > marketInfoList.Count)
					{
						// When the list grows, for example from 3 to 5, rows 0 to 2 are refreshed
						// in place and rows 3 and 4 are created.
						for (int i = 0; i < marketInfoList.Count; i++)
						{
							marketObDict[i].F_Refresh(pList[i], i);
						}
						for (int i = marketInfoList.Count; i < pList.Count; i++)
						{
							AddTradingInfoItem(i, pList[i]);
						}
					}
					else
					{
						if (pList.Count < marketInfoList.Count)
						{
							// When the list shrinks, for example from 7 to 4, rows 4 to 6 are
							// removed and destroyed first, so the refresh loop below finds exactly
							// keys 0 to 3.
							for (int i = pList.Count; i < marketInfoList.Count; ++i)
							{
								AuctionRecordItem tempItem = marketObDict[i];
								marketObDict.Remove(i);
								Destroy(tempItem.gameObject);
							}
							for (int i = 0; i < pList.Count; i++)
							{
								marketObDict[i].F_Refresh(pList[i], i);
							}
						}
					}
				}
			}
			// Entries are copied into the panel's own list, so the next call compares against the
			// count that was actually shown.
			marketInfoList.Clear();
			for (int i = 0; i < pList.Count; i++)
			{
				marketInfoList.Add(pList[i]);
			}
			// The more-below marker appears only when there are more than five records: it is
			// shown for 6 and hidden for 5.
			if (pList.Count > 5)
			{
				m_sp_existNext.gameObject.SetActive(true);
			}
			else
			{
				m_sp_existNext.gameObject.SetActive(false);
			}
		}

		private void AddTradingInfoItem(int pIndex, CMarketTradeInfo pInfo)
		{
			// Each row is a clone of the template object, placed under the grid at the template's
			// x and moved down by its index.
			Vector3 initPos = m_recordItem.transform.localPosition;
			GameObject itemOb = Instantiate(m_recordItem);
			itemOb.SetActive(true);
			itemOb.transform.parent = m_RecordGrid.transform;
			itemOb.transform.localPosition = new Vector3(initPos.x, initPos.y - (itemHeight * pIndex), 0);
			// Setting transform.parent keeps the world transform, so local scale is reset to one
			// after reparenting.
			itemOb.transform.localScale = Vector3.one;
			AuctionRecordItem item = itemOb.GetComponent<AuctionRecordItem>();

			item.F_Refresh(pInfo, pIndex);
			marketObDict.Add(pIndex, item);
		}


		#endregion

	}

}
