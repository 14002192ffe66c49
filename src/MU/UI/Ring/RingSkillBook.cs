using System.Collections.Generic;
using MU.Base.Ring;
using UnityEngine;

namespace MU.UI.Ring
{
	/// <summary>
	/// Book selector of the potential panel (RingDragonPotentialAdd): one SkillBookItem per rate
	/// book of the selected potential, cloned from m_ItemTemplate into m_Grid. Tapping a book
	/// selects it into the potential's v_SelUpBook (tapping it again clears it); the selection
	/// adds the book's rate to the level-up request.
	/// </summary>
	public class RingSkillBook : BaseMonoBehaviour
	{
		[SerializeField] GameObject m_ItemTemplate = null;
		[SerializeField] UIGrid m_Grid = null;
		[SerializeField] UIScrollView m_ScrollView = null;
		[SerializeField] UILabel m_RateLabel = null;
		[SerializeField] GameObject m_SelMark = null;
		[SerializeField] GameObject m_NoBook = null;

		RingPotentialData m_Data;
		List<SkillBookItem> m_ItemList = new List<SkillBookItem>();

		public void F_Init(RingPotentialData Data)
		{
			m_Data = Data;
			int count = Data != null ? Data.v_BookList.Count : 0;
			for (int i = 0; i < count; i++)
			{
				SkillBookItem item = F_GetItem(i);
				if (item == null)
					break;
				item.V_bVisible = true;
				item.F_InitItem(Data.v_BookList[i], this);
			}
			for (int i = count; i < m_ItemList.Count; i++)
			{
				m_ItemList[i].V_bVisible = false;
			}
			if (m_NoBook != null)
				m_NoBook.SetActive(count == 0);
			if (m_Grid != null)
				m_Grid.Reposition();
			F_UpdateSel();
		}

		SkillBookItem F_GetItem(int i)
		{
			if (i < m_ItemList.Count)
				return m_ItemList[i];
			if (m_ItemTemplate == null)
				return null;
			GameObject go = GameObject.Instantiate(m_ItemTemplate);
			Transform parent = m_Grid != null ? m_Grid.transform : transform;
			go.transform.parent = parent;
			go.transform.localPosition = Vector3.zero;
			go.transform.localScale = Vector3.one;
			go.SetActive(true);
			SkillBookItem item = go.GetComponent<SkillBookItem>();
			if (item == null)
				item = go.AddComponent<SkillBookItem>();
			if (m_ScrollView != null && go.GetComponent<UIDragScrollView>() != null)
				item.F_SetScrollView(m_ScrollView);
			m_ItemList.Add(item);
			return item;
		}

		public void F_Sel(SkillBookItem item)
		{
			if (m_Data == null || item == null)
				return;
			m_Data.v_SelUpBook = m_Data.v_SelUpBook == item.V_UpRateItem ? null : item.V_UpRateItem;
			F_UpdateSel();
		}

		public void F_ClearSelBook()
		{
			if (m_Data != null)
				m_Data.v_SelUpBook = null;
			F_UpdateSel();
		}

		/// <summary>
		/// Held counts change after a study (a book may be used either way), so every shown
		/// item re-reads its count and the recommendation is recomputed.
		/// </summary>
		public void F_UpdateSelNum()
		{
			for (int i = 0; i < m_ItemList.Count; i++)
			{
				if (m_ItemList[i].V_bVisible)
					m_ItemList[i].F_UpdateNum();
			}
			if (m_Data != null)
				m_Data.F_UpdateRecommend();
			F_UpdateSel();
		}

		public void F_ResetBookPos()
		{
			if (m_ScrollView != null)
				m_ScrollView.ResetPosition();
		}

		/// <summary>
		/// Shows the success rate with the selected book (out of 10000, shown as percent) and puts
		/// the selection mark on the selected item.
		/// </summary>
		void F_UpdateSel()
		{
			SkillBookItem sel = null;
			for (int i = 0; i < m_ItemList.Count; i++)
			{
				if (m_Data != null && m_ItemList[i].V_bVisible && m_ItemList[i].V_UpRateItem == m_Data.v_SelUpBook)
					sel = m_ItemList[i];
			}
			if (m_SelMark != null)
			{
				m_SelMark.SetActive(sel != null);
				if (sel != null)
				{
					m_SelMark.transform.parent = sel.transform;
					m_SelMark.transform.localPosition = Vector3.zero;
				}
			}
			if (m_RateLabel != null && m_Data != null)
			{
				int rate = m_Data.v_UpRate + (m_Data.v_SelUpBook != null ? m_Data.v_SelUpBook.m_Rate : 0);
				if (rate > RingPotentialData.MAX_RATE)
					rate = RingPotentialData.MAX_RATE;
				m_RateLabel.text = (rate / 100) + "%";
			}
		}
	}
}
