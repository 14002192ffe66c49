/*
 * Drives the spring festival panel from the activity model's spring info: a bound model event
 * re-runs OnInfoChange, which redraws the bless counters, the reward box list and the event list.
 * Reward views are pooled in a list and reused by position, while event views are cached by qid.
 * The box ids from the previous refresh are kept so CheckNewId can tell when the reward set has
 * changed and the grid needs repositioning.
 */
using UnityEngine;
using System.Collections.Generic;
using Core.Panel;
using static Core.MVC.Notifier;
using MU.Define;
using MU.Data.Net;
using MU.Scence.Battle;

namespace MU.UI.activity{
    
    public class PanelSpringFestival : BaseTabPanel
    {
		[SerializeField]private UILabel m_TotalNumLabel;			//累计祝福
		[SerializeField]private GameObject m_GiftObj;				//奖励Item原型
		[SerializeField]private GameObject m_EventObj;				//活动Item原型
		[SerializeField]private UIGrid m_GiftGrid;					//奖励列表
		[SerializeField]private UIGrid m_EventGrid;				//活动列表
		[SerializeField]private UILabel m_MaxLabel;					//可以祝福数量上线
		[SerializeField]private UILabel m_TodayGetLabel;			//今日获得数量上线
		
		private ResSpringFestivalPanelMessage m_Info;
		/// <summary>
		/// Set when a refresh brings a box qid absent from the previous refresh; it is consumed and
		/// reset after the gift grid is repositioned.
		/// </summary>
		private bool m_IsGiftUpGrade = false;

		/// <summary>
		/// Created once per event qid; a later refresh re-inits the cached view instead of
		/// instantiating another.
		/// </summary>
		private Dictionary<int, SpringFesActivityDoItem> m_EventDic = new Dictionary<int, SpringFesActivityDoItem>();		//缓存活动ItemList
		private List<SpringFesActivityItem> m_GiftItemObjList = new List<SpringFesActivityItem>();							//缓存奖励ItemList

		/// <summary>
		/// Filled by OnInfoChange and read by CheckNewId on the next refresh, before it is cleared.
		/// </summary>
		private List<int> m_GiftIdList = new List<int>();																	//上一次的奖启动ID列表

		protected override void Awake()
		{
			base.Awake();
		}
		
		private void Start()
		{
			// Model must be set via Init before BindModel, and OnInfoChange is called once
			// directly so the panel draws the current info without waiting for an event.
			this.Init(ActivityMgr.GetInstance().V_Model);
            this.BindModel(EM_ActivityEvent.SpringFesActivityInfo, OnInfoChange);

			OnInfoChange();
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			this.UnBindModel(EM_ActivityEvent.SpringFesActivityInfo, OnInfoChange);
		}

		private void OnInfoChange(params object[] args)
		{
			m_Info = ActivityMgr.GetInstance().V_Model.F_GetSpringActivityInfo();
			// Runs before m_GiftIdList is cleared below, so it compares the new boxes against the
			// previous refresh's ids.
			CheckNewId();
			
			if (m_Info != null)
			{
				int tmpInfo = m_Info.bless;
				// bless packs two 16-bit counts: e.g. 0x00050003 gives maxNum 5 (high half) and
				// todayCount 3 (low half).
				int maxNum = tmpInfo >> 16;
				int todayCount = tmpInfo & 0xFFFF;
				int todayGetNum = 0;
				
				m_TotalNumLabel.text = todayCount.ToString();
				m_MaxLabel.text = string.Format(Localization.Get("design_chunjie_desc2"), maxNum);

				// All pooled reward views are hidden first; the loop reactivates only the first
				// boxes.Count of them and instantiates more when the pool is short.
				m_GiftIdList.Clear();
				foreach (SpringFesActivityItem itemObj in m_GiftItemObjList)
				{
					itemObj.gameObject.SetActive(false);
				}
				for (int i = 0; i < m_Info.boxes.Count; i++)
				{
					SpringFesActivityItem itemObj = null;
					if (i < m_GiftItemObjList.Count)
					{
						itemObj = m_GiftItemObjList[i];
						itemObj.gameObject.SetActive(true);
					}
					else
					{
						GameObject obj = Instantiate(m_GiftObj);
						obj.SetActive(true);
						m_GiftGrid.AddChild(obj.transform);
						obj.transform.localScale = Vector3.one;
						itemObj = obj.GetComponent<SpringFesActivityItem>();
						m_GiftItemObjList.Add(itemObj);
					}
					itemObj.F_Init(m_Info.boxes[i], m_Info.activityId, EM_WinType.WinSpringFesActivity);
					itemObj.name = i.ToString();
					m_GiftIdList.Add(m_Info.boxes[i].qid);
				}

				if (m_IsGiftUpGrade)
				{
					m_GiftGrid.Reposition();
					m_GiftGrid.repositionNow = true;
					m_IsGiftUpGrade = false;
				}

				for (int i = 0; i < m_Info.events.Count; i++)
				{
					if (m_EventDic.ContainsKey(m_Info.events[i].qid))
					{
						m_EventDic[m_Info.events[i].qid].F_Init(m_Info.events[i]);
					}
					else
					{
						GameObject obj = Instantiate(m_EventObj);
						obj.SetActive(true);
						m_EventGrid.AddChild(obj.transform);
						obj.transform.localScale = Vector3.one;
						SpringFesActivityDoItem item = obj.GetComponent<SpringFesActivityDoItem>();
						item.F_Init(m_Info.events[i]);
						m_EventDic.Add(m_Info.events[i].qid, item);
					}
					// Sum of bless × progress per event, e.g. (2×3)+(5×1)=11; capped to maxNum
					// below, so with maxNum 10 the label shows 10.
					todayGetNum += (m_Info.events[i].bless * m_Info.events[i].progress);
				}

				if (todayGetNum > maxNum)
				{
					todayGetNum = maxNum;
				}
				m_TodayGetLabel.text = todayGetNum.ToString();
			}
		}

		private void CheckNewId()
		{
			// 如果是刷新之前，让相应UI reproduce
			if (m_Info != null && m_GiftIdList.Count != 0)
			{
				for (int i = 0; i < m_Info.boxes.Count; i++)
				{
					if (!m_GiftIdList.Contains(m_Info.boxes[i].qid))
					{
						m_IsGiftUpGrade = true;
					}
				}
			}
		}
		
		private void OnGiftUpGrade(params object[] args)
		{
			m_IsGiftUpGrade = true;
		}
    }
}
