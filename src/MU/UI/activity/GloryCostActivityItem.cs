/*
 * Shows a tab of reward items with a claim-button state, a price label and an optional per-second
 * countdown. A parent sets it up through the F_ setters. F_RefreshItems reuses pooled item objects
 * under the grid and creates only those beyond the pool size. F_SetDayItem starts a repeating
 * one-second invoke that counts the stored seconds down; once they drop below zero, the button
 * goes to style 0, type-16 award requests are sent for whichever glory cost infos the model holds,
 * and the timer is cancelled. F_ReqGetAward uses the id and type stored by F_SetAwardMessage and
 * the scroll view stored by F_SetScrollView, so both setters must run first.
 */
using System;
using System.Collections.Generic;
using MU.Common;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using MU.UI.Base;
using UnityEngine;
using Core.Panel;
using static Core.MVC.Notifier;
namespace MU.UI.activity
{
	public class GloryCostActivityItem : BaseTabPanel
	{
		/// <summary>
		/// Pool of item instances: it only grows, and entries beyond the current list length stay
		/// hidden.
		/// </summary>
		private List<GameObject> itemList = new List<GameObject>();

		public GameObject m_ItemPrefab;

		[SerializeField]
		private UILabel m_Price;

		[SerializeField]
		private GameObject m_CannotGain;

		[SerializeField]
		private GameObject m_Gain;

		[SerializeField]
		private GameObject m_SpGain;

		[SerializeField]
		private GameObject m_ItemGrid;

		[SerializeField]
		private UILabel m_LabelDayRemaindTime;

		[SerializeField]
		private UILabel m_LabelDayRemaindTimeDes;

		/// <summary>
		/// Seconds left in the daily countdown, decremented once per tick by
		/// ShowDayGloryCostRemaindTime.
		/// </summary>
		private int _dayremaindTime;

		private int _activityId;

		private byte _awardType;

		[SerializeField]
		private UILabel m_Label1;

		private GameObject m_SV;

		private float y;

		public void F_RefreshItems(List<ItemInfo> p_ItemList)
		{
			// Hide every pooled item first so surplus entries stay hidden; with a pool of 5 and a
			// list of 3, items 3 and 4 remain inactive.
			for (int i = 0; i < this.itemList.Count; i++)
			{
				this.itemList[i].active = false;
			}
			if (this.itemList.Count < p_ItemList.Count)
			{
				for (int j = this.itemList.Count; j < p_ItemList.Count; j++)
				{
					// Only the missing instances are created; with a pool of 2 and a list of 5,
					// three are added.
					GameObject gameObject = NGUITools.AddChild(this.m_ItemGrid, this.m_ItemPrefab);
					gameObject.active = false;
					this.itemList.Add(gameObject);
				}
			}
			for (int k = 0; k < p_ItemList.Count; k++)
			{
				this.itemList[k].active = true;
				this.itemList[k].GetComponent<GloryCostItem>().F_RefreshItem(p_ItemList[k]);
			}
			// Reposition after toggling so the grid lays out the current set of items.
			this.m_ItemGrid.GetComponent<UIGrid>().Reposition();
		}

		public void F_SetButtonStyle(byte style)
		{
			// 0 shows the cannot-gain state, 1 the gain button and 2 the special gain button; any
			// other value leaves all three as they were.
			switch (style)
			{
			case 0:
				this.m_CannotGain.active = true;
				this.m_Gain.active = false;
				this.m_SpGain.active = false;
				break;
			case 1:
				this.m_CannotGain.active = false;
				this.m_Gain.active = true;
				this.m_SpGain.active = false;
				break;
			case 2:
				this.m_CannotGain.active = false;
				this.m_Gain.active = false;
				this.m_SpGain.active = true;
				break;
			}
		}

		public void F_SetPrice(string price)
		{
			this.m_Price.text = price;
		}

		public void F_SetLabel1Localization(string loc)
		{
			this.m_Label1.text = Localization.Get(loc);
		}

		public void F_SetScrollView(GameObject p_SV, float p_y)
		{
			this.m_SV = p_SV;
			this.y = p_y;
		}

		public void F_SetDayItem(bool p_IsDayItem, int p_LeftSecond)
		{
			if (p_IsDayItem)
			{
				this._dayremaindTime = p_LeftSecond;
				// The guard stops repeated calls from stacking timers, so a later call only resets
				// the seconds.
				if (!base.IsInvoking("ShowDayGloryCostRemaindTime"))
				{
					// A delay of 0 runs the first tick at once. That tick decrements before
					// displaying, so 10 seconds first shows 9.
					base.InvokeRepeating("ShowDayGloryCostRemaindTime", 0f, 1f);
				}
			}
			else
			{
				this.m_LabelDayRemaindTime.transform.gameObject.active = false;
				this.m_LabelDayRemaindTimeDes.transform.gameObject.active = false;
			}
		}

		public void F_SetAwardMessage(int p_Id, byte p_Type)
		{
			this._activityId = p_Id;
			this._awardType = p_Type;
		}

		public void F_ReqGetAward()
		{
			// Two requests go out: one with the stored award type and one with type 16.
			ActivityMgr.GetInstance().V_NetLogic.F_ReqActivityReceiveAward(this._activityId, this._awardType);
			ActivityMgr.GetInstance().V_NetLogic.F_ReqActivityReceiveAward(this._activityId, 16);
			// m_SV is dereferenced here, so F_SetScrollView must have been called or this throws.
			this.RefreshScrollView();
		}

		private void RefreshScrollView()
		{
			// Resetting first means the stored offset is applied from the reset position rather
			// than added to the current scroll.
			this.m_SV.transform.GetComponent<UIScrollView>().ResetPosition();
			this.m_SV.transform.GetComponent<UIScrollView>().MoveRelative(new Vector3(0f, this.y, 0f));
		}

		private void ShowDayGloryCostRemaindTime()
		{
			if (base.gameObject == null)
			{
				return;
			}
			// With 0 seconds left, the first tick reaches -1 and ends at once; with 1, it shows 0
			// and ends on the next tick.
			this._dayremaindTime--;
			if (this._dayremaindTime < 0)
			{
				this.m_LabelDayRemaindTime.text = Localization.Get("design_return_desc13");
				this.m_LabelDayRemaindTimeDes.text = string.Empty;
				this.F_SetButtonStyle(0);
				// Each request is sent only when the model holds that info.
				if (ActivityMgr.GetInstance().V_Model.F_GetGloryCostInfo() != null)
				{
					ActivityMgr.GetInstance().V_NetLogic.F_ReqActivityReceiveAward(ActivityMgr.GetInstance().V_Model.F_GetGloryCostInfo().V_ActivityId, 16);
				}
				if (ActivityMgr.GetInstance().V_Model.F_GetDayGloryCostInfo() != null)
				{
					ActivityMgr.GetInstance().V_NetLogic.F_ReqActivityReceiveAward(ActivityMgr.GetInstance().V_Model.F_GetDayGloryCostInfo().V_ActivityId, 16);
				}
				// Stops the timer; calling F_SetDayItem again with true restarts it.
				base.CancelInvoke("ShowDayGloryCostRemaindTime");
			}
			else
			{
				this.m_LabelDayRemaindTime.text = Util.RoudTiemTextForSecs(this._dayremaindTime);
			}
		}
	}
}
