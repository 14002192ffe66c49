/*
 * Lays horse skill items out as pages in a centered scrolling grid. The caller creates pages with
 * F_CreatePageItem and then adds items to them by page index through F_CreateSkillItem. Each item
 * is recorded by skill group id, and F_RefreshItem and F_SetSelectItem find items through that
 * record. Selection moves the highlight, fills the detail view and reports back to the owning
 * WinHorseSkill if one was set. OnNext and OnFront page through the grid by parsing the centered
 * page's name.
 */
using System;
using System.Collections.Generic;
using Core.Panel;
using MU.Base.DB;
using MU.Data.Config;
using MU.Define;
using MU.UI.Skillbook;
using UnityEngine;

namespace MU.UI.HorseSkill
{
	public class PanelHorseSkillBase : BaseTabPanel
	{
		[SerializeField]
		protected UIScrollView m_ScrollView;
		[SerializeField]
		protected UIGrid m_Grid;
		[SerializeField]
		protected GameObject m_PagePrefab;
		[SerializeField]
		protected GameObject m_ItemPrefab;
		[SerializeField]
		protected HorseSkillInfoDetail m_SelectInfoView;
		[SerializeField]
		protected UICenterOnChild m_Center;
		[SerializeField]
		private GameObject m_UpEff;
		[SerializeField]
		private UIPanel m_UpEffPanel;
		/// <summary>
		/// Pages are stored in creation order, so a page index passed to F_CreateSkillItem is a
		/// position in this list.
		/// </summary>
		protected List<SkillbookPage> m_PageList = new List<SkillbookPage>();
		/// <summary>
		/// Keyed by skill group id. A later item with the same group id overwrites the earlier
		/// entry, though both objects stay in their pages.
		/// </summary>
		protected Dictionary<int, HorseSkillItem> m_SkillItems = new Dictionary<int, HorseSkillItem>();
		protected int m_SelectID = -1;
		protected int m_DefaultSelectId = -1;
		private WinHorseSkill m_Win;
		public void F_SetWin(WinHorseSkill win)
		{
			this.m_Win = win;
		}
		public void F_RepositionPageGrid()
		{
			for (int i = 0; i < this.m_PageList.Count; i++)
			{
				this.m_PageList[i].F_RepositonAll();
			}
			this.m_Grid.Reposition();
		}
		public void F_CreatePageItem(int idx)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.m_PagePrefab);
			if (null != gameObject)
			{
				gameObject.SetActive(true);
				// The page's name is its index as text. OnNext and OnFront int.Parse it back, so
				// the name must stay numeric.
				gameObject.name = idx.ToString();
				gameObject.transform.parent = this.m_Grid.transform;
				gameObject.transform.localPosition = Vector3.zero;
				gameObject.transform.localScale = Vector3.one;
				SkillbookPage component = gameObject.GetComponent<SkillbookPage>();
				if (null != component)
				{
					this.m_PageList.Add(component);
				}
			}
		}
		public int F_CreateSkillItem(CBaseHorseSkill data, int pageIdx, bool isShowLockEff = false)
		{
			// A page index at or past the page count creates nothing and returns 0.
			if (pageIdx < this.m_PageList.Count)
			{
				SkillbookPage skillbookPage = this.m_PageList[pageIdx];
				GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.m_ItemPrefab);
				if (null != gameObject)
				{
					gameObject.SetActive(true);
					skillbookPage.F_AddChild(gameObject.transform);
					HorseSkillItem component = gameObject.GetComponent<HorseSkillItem>();
					if (null != component)
					{
						component.F_SetParent(this);
						component.F_SetLockEffPlay(isShowLockEff);
						component.V_PageIdx = pageIdx;
						// The item is registered whether or not F_Refresh succeeds. The group id
						// is returned only on success, and 0 otherwise. WinHorseSkill uses the
						// nonzero return to find the first item that refreshed successfully.
						bool result = component.F_Refresh(data);
						this.m_SkillItems[data.V_GroupId] = component;
						if (result)
						{
							return data.V_GroupId;
						}
					}
				}
			}
			return 0;
		}
		public void F_ShowUpEff()
		{
			GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.m_UpEff);
			gameObject.transform.parent = this.m_UpEffPanel.transform;
			gameObject.transform.localPosition = Vector3.zero;
			gameObject.transform.localScale = Vector3.one;
		}
		public void F_RefreshItem(CBaseHorseSkill data)
		{
			if (this.m_SkillItems.ContainsKey(data.V_GroupId))
			{
				this.m_SkillItems[data.V_GroupId].F_Refresh(data);
			}
		}
		public virtual void F_SetSelectItem(CBaseHorseSkill data)
		{
			int v_GroupId = data.V_GroupId;
			// The old highlight is cleared first. On the first call m_SelectID is -1, which is
			// normally not a key, so nothing is cleared.
			if (this.m_SkillItems.ContainsKey(this.m_SelectID))
			{
				this.m_SkillItems[this.m_SelectID].SetSelect(false);
			}
			if (this.m_SkillItems.ContainsKey(v_GroupId))
			{
				this.m_SkillItems[v_GroupId].SetSelect(true);
			}
			this.m_SelectID = v_GroupId;
			this.m_SelectInfoView.gameObject.SetActive(true);
			// This indexes m_SkillItems directly, so the group id must already have been
			// registered through F_CreateSkillItem.
			this.m_SelectInfoView.F_Refresh(this.m_SkillItems[v_GroupId].V_BindData);
			if (this.m_Win != null)
			{
				this.m_Win.F_OnSkillItemClick(this.m_SkillItems[v_GroupId].V_BindData);
			}
		}
		/// <summary>
		/// Moves forward with wrap-around. With 3 pages centered on "2", the index becomes 3, which
		/// reaches the count, so it wraps to page 0.
		/// </summary>
		public void OnNext()
		{
			GameObject centeredObject = this.m_Center.centeredObject;
			if (null != centeredObject)
			{
				int pageIndex = int.Parse(centeredObject.name);
				int count = this.m_Grid.GetChildList().Count;
				pageIndex++;
				if (pageIndex >= count)
				{
					pageIndex = 0;
				}
				this.m_Center.CenterOn(this.m_Grid.GetChild(pageIndex));
			}
		}
		/// <summary>
		/// Moves backward with wrap-around. With 3 pages centered on "0", the index becomes -1, so
		/// it wraps to page 2.
		/// </summary>
		public void OnFront()
		{
			GameObject centeredObject = this.m_Center.centeredObject;
			if (null != centeredObject)
			{
				int pageIndex = int.Parse(centeredObject.name);
				int count = this.m_Grid.GetChildList().Count;
				pageIndex--;
				if (pageIndex < 0)
				{
					pageIndex = count - 1;
				}
				this.m_Center.CenterOn(this.m_Grid.GetChild(pageIndex));
			}
		}
		/// <summary>
		/// The index is a child position in the grid, matching the page's creation index.
		/// </summary>
		public void F_GoSpecificPage(int index)
		{
			this.m_Center.CenterOn(this.m_Grid.GetChild(index));
		}
	}
}
