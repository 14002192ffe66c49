using System;
using System.Collections.Generic;
using UnityEngine;
using Core.Panel;
using MU.Bag;
using MU.Define;
using MU.Property;

namespace MU.UI.Compound
{
	/// <summary>
	/// Picker for compound ingredients (EM_AlertType.CompoundChooseItemDlg): lists the candidate
	/// bag items (all bag items when none are given) as CompoundChooseItemIcons; a click on one
	/// answers its pack item id ({id} in the close callback) and closes the picker.
	/// Open parameters: pPar[0] a List&lt;long&gt; of candidate pack item ids (optional).
	/// </summary>
	public class CompoundChooseItemDlg : BaseAlert
	{
		[SerializeField]
		private UIGrid m_Grid;

		[SerializeField]
		private UIScrollView m_ScrollView;

		[SerializeField]
		private GameObject m_IconPrefab;

		private List<long> m_Candidates;

		public override EM_AlertType F_GetAlertType()
		{
			return EM_AlertType.CompoundChooseItemDlg;
		}

		public override void F_OpenAlertPar(object[] pPar, Action<EM_AlertType, object[]> pCloseCallBackFun)
		{
			m_CloseCallBack = pCloseCallBackFun;
			m_Candidates = pPar != null && pPar.Length > 0 ? pPar[0] as List<long> : null;
			RefreshItemList();
		}

		private void RefreshItemList()
		{
			List<long> ids = m_Candidates;
			if (ids == null)
			{
				ids = new List<long>();
				foreach (CItemBase item in BagMgr.GetInstance().V_BagModel.F_GetAllPackInfo().Values)
				{
					if (item != null)
					{
						ids.Add(item.V_ID);
					}
				}
			}
			if (m_Grid == null)
			{
				return;
			}
			Transform parent = m_Grid.transform;
			for (int i = 0; i < parent.childCount; ++i)
			{
				parent.GetChild(i).gameObject.SetActive(false);
			}
			for (int i = 0; i < ids.Count; ++i)
			{
				CreateIcon(ids[i]);
			}
			m_Grid.Reposition();
		}

		private void CreateIcon(long id)
		{
			if (m_IconPrefab == null)
			{
				return;
			}
			GameObject iconGo = GameObject.Instantiate(m_IconPrefab);
			iconGo.SetActive(true);
			iconGo.transform.parent = m_Grid.transform;
			iconGo.transform.localScale = Vector3.one;
			iconGo.transform.localPosition = Vector3.zero;
			CompoundChooseItemIcon icon = iconGo.GetComponent<CompoundChooseItemIcon>();
			if (icon != null)
			{
				icon.F_SetParent(this);
				icon.F_RefreshAll(id);
			}
		}

		/// <summary>The chosen pack item id becomes the answer, and the picker closes.</summary>
		public void F_SetChoosItemId(long id)
		{
			m_RetStr = new object[] { id };
			OnClickCloseBtn();
		}
	}
}
