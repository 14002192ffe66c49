using System.Collections.Generic;
using UnityEngine;
using Core.Panel;
using MU.Bag;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Property;
using MU.Scence.Battle;

namespace MU.UI.eudemon
{
	/// <summary>
	/// Eudemon essence decompose window. The material icons (EudemonDecomposeItemIcon, their model
	/// ids set on the prefab) name the essences that can be decomposed; every bag stack of those
	/// models is listed as a selectable EudemonPowerUpItemView. The selection's total refine value
	/// (q_value times the stack size) is shown, and the decompose button sends the selected ids.
	/// The list is rebuilt when the bag reports an item change.
	/// </summary>
	public class WinEudemonDecompose : BaseWindow
	{
		[SerializeField]
		private List<EudemonDecomposeItemIcon> m_DecomposeIcons = new List<EudemonDecomposeItemIcon>();
		[SerializeField]
		private UIScrollView m_ScrollView;
		[SerializeField]
		private UIGrid m_Grid;
		[SerializeField]
		private GameObject m_ItemPrefab;
		[SerializeField]
		private UILabel m_RefineValLabel;
		[SerializeField]
		private UIButton m_DecomposeBtn;
		[SerializeField]
		private GameObject m_NoneMark;

		private List<EudemonPowerUpItemView> m_ItemViews = new List<EudemonPowerUpItemView>();
		private List<CItemBase> m_SelectList = new List<CItemBase>();
		/// <summary>Model ids of the last request, so their icons play the decompose effect.</summary>
		private List<int> m_DecomposedModels = new List<int>();
		/// <summary>Time.time of the last request; requests are at least 1 second apart.</summary>
		private float m_LastReqTime = -10f;

		public List<CItemBase> V_SelectList
		{
			get { return m_SelectList; }
		}

		protected override void Start()
		{
			base.Start();
			for (int i = 0; i < m_DecomposeIcons.Count; i++)
			{
				m_DecomposeIcons[i].F_SetParent(this);
			}
			if (m_DecomposeBtn != null)
			{
				EventDelegate.Add(m_DecomposeBtn.onClick, OnClickDecompose);
			}
			EventMgr.GetInstance().AddEventHandler(EM_EventType.ItemChanged.ToString(), OnItemChange);
			F_RefreshAll();
		}

		protected override void OnDestroy()
		{
			EventMgr.GetInstance().RemoveEventHandler(EM_EventType.ItemChanged.ToString(), OnItemChange);
			base.OnDestroy();
		}

		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinEudemonDecompose;
		}

		public override bool F_CheckCanOpen()
		{
			ShowSecondLevelWindowEffect();
			return true;
		}

		/// <summary>Whether a model id is one of the decomposable essences.</summary>
		public bool F_IsDecomposeModel(int modelId)
		{
			for (int i = 0; i < m_DecomposeIcons.Count; i++)
			{
				if (m_DecomposeIcons[i].V_ModelId == modelId)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>Rebuilds the list from the bag and clears the selection.</summary>
		public void F_RefreshAll()
		{
			m_SelectList.Clear();
			List<CItemBase> items = new List<CItemBase>();
			foreach (CItemBase item in BagMgr.GetInstance().V_BagModel.F_GetAllPackInfo().Values)
			{
				if (item != null && item.V_Cfg != null && F_IsDecomposeModel(item.V_ModelID))
				{
					items.Add(item);
				}
			}

			for (int i = 0; i < items.Count; i++)
			{
				EudemonPowerUpItemView view;
				if (i < m_ItemViews.Count)
				{
					view = m_ItemViews[i];
				}
				else
				{
					GameObject obj = Object.Instantiate(m_ItemPrefab);
					obj.transform.parent = m_Grid.transform;
					obj.transform.localPosition = Vector3.zero;
					obj.transform.localScale = Vector3.one;
					view = obj.GetComponent<EudemonPowerUpItemView>();
					m_ItemViews.Add(view);
				}
				view.gameObject.SetActive(true);
				view.F_SetParent(this);
				view.F_RefreshAll(items[i]);
				view.F_SetSelectEx(false);
			}
			for (int i = items.Count; i < m_ItemViews.Count; i++)
			{
				m_ItemViews[i].gameObject.SetActive(false);
			}

			for (int i = 0; i < m_DecomposeIcons.Count; i++)
			{
				m_DecomposeIcons[i].F_RefreshNum();
			}
			if (m_NoneMark != null)
			{
				m_NoneMark.SetActive(items.Count == 0);
			}
			m_Grid.Reposition();
			if (m_ScrollView != null)
			{
				m_ScrollView.ResetPosition();
			}
			RefreshRefineVal();
		}

		public void F_AddSelect(CItemBase pItem)
		{
			if (pItem != null && !m_SelectList.Contains(pItem))
			{
				m_SelectList.Add(pItem);
				RefreshRefineVal();
			}
		}

		public void F_RemoveSelect(CItemBase pItem)
		{
			if (pItem != null && m_SelectList.Remove(pItem))
			{
				RefreshRefineVal();
			}
		}

		/// <summary>Total refine value of the selection: q_value times the stack size of each.</summary>
		public int F_GetSelectRefineVal()
		{
			int total = 0;
			for (int i = 0; i < m_SelectList.Count; i++)
			{
				int val;
				if (int.TryParse(m_SelectList[i].V_Cfg.q_value, out val))
				{
					total += val * (int)m_SelectList[i].V_Num;
				}
			}
			return total;
		}

		private void RefreshRefineVal()
		{
			if (m_RefineValLabel != null)
			{
				m_RefineValLabel.text = F_GetSelectRefineVal().ToString();
			}
		}

		private void OnClickDecompose()
		{
			if (m_SelectList.Count <= 0)
			{
				CSystemmessage cSysMsg = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(126009);
				if (cSysMsg != null)
				{
					UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { cSysMsg.q_system_message });
				}
				return;
			}
			if (Time.time - m_LastReqTime < 1f)
			{
				return;
			}
			m_LastReqTime = Time.time;
			List<long> ids = new List<long>();
			m_DecomposedModels.Clear();
			for (int i = 0; i < m_SelectList.Count; i++)
			{
				ids.Add(m_SelectList[i].V_ID);
				if (!m_DecomposedModels.Contains(m_SelectList[i].V_ModelID))
				{
					m_DecomposedModels.Add(m_SelectList[i].V_ModelID);
				}
			}
			BattleMgr.GetInstance().V_EudemonNetLogic.F_ReqDecompose(ids);
		}

		private void OnItemChange(params object[] args)
		{
			if (args.Length > 2)
			{
				int modelId = (int)args[2];
				if (!F_IsDecomposeModel(modelId))
				{
					return;
				}
				if (m_DecomposedModels.Contains(modelId))
				{
					for (int i = 0; i < m_DecomposeIcons.Count; i++)
					{
						if (m_DecomposeIcons[i].V_ModelId == modelId)
						{
							m_DecomposeIcons[i].F_ShowDecomposeEff();
						}
					}
					m_DecomposedModels.Remove(modelId);
				}
			}
			F_RefreshAll();
		}
	}
}
