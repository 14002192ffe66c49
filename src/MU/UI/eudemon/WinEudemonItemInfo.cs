using System.Collections.Generic;
using static Core.MVC.Notifier;
using Core.Panel;
using MU.Bag;
using MU.Define;
using UnityEngine;

namespace MU.UI.eudemon
{
	/// <summary>
	/// Lists the attribute items (the "pills" that add fixed attributes, with a use limit) of one
	/// kind — the eudemon's by default, the talisman's when the talisman panel opens it — and
	/// refreshes their usage counts when the bag model reports a change.
	/// </summary>
	public class WinEudemonItemInfo : BaseWindow
	{
		[SerializeField]
		private UIGrid m_Grid;
		[SerializeField]
		private GameObject m_ItemPrefab;

		private List<AttrItemView> m_ItemList = new List<AttrItemView>();
		/// <summary>0 until a kind is shown.</summary>
		private EM_AttrItemType m_Type;

		public EM_AttrItemType V_Type
		{
			get { return m_Type; }
		}

		protected override void Awake()
		{
			base.Awake();
			BagMgr.GetInstance().V_BagpackNetLogic.F_ReqAttrItemUseInfo(0);
		}

		protected override void Start()
		{
			Init(BagMgr.GetInstance().V_BagModel);
			BindModel(EM_BagEventType.AttrItemUseInfos, new StandardDelegate(OnAttrItemUseChange));
			base.Start();
			// The opener may already have chosen the kind in its load callback.
			if (m_Type == 0)
			{
				F_InitInfos(EM_AttrItemType.EudemonAttrItem);
			}
		}

		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinEudemonItemInfo;
		}

		public override bool F_CheckCanOpen()
		{
			ShowSecondLevelWindowEffect();
			return true;
		}

		/// <summary>
		/// Shows the attribute items of the kind (the attribute table's type column), replacing
		/// rows shown before.
		/// </summary>
		public void F_InitInfos(EM_AttrItemType pType)
		{
			m_Type = pType;
			for (int i = 0; i < m_ItemList.Count; i++)
			{
				if (m_ItemList[i] != null)
				{
					Destroy(m_ItemList[i].gameObject);
				}
			}
			m_ItemList.Clear();

			List<MU.Data.Config.CAttribute> list = MU.Manager.DBMgr.GetInstance().V_BattleExpConfigDB.F_GetTypeAttrInfos((int)pType);
			for (int i = 0; i < list.Count; i++)
			{
				GameObject obj = Object.Instantiate<GameObject>(m_ItemPrefab);
				obj.SetActive(true);
				obj.transform.parent = m_Grid.transform;
				obj.transform.localPosition = Vector3.zero;
				obj.transform.localScale = Vector3.one;
				AttrItemView view = obj.GetComponent<AttrItemView>();
				if (view != null)
				{
					view.F_Refresh(list[i]);
					m_ItemList.Add(view);
				}
			}
			m_Grid.Reposition();
		}

		/// <summary>Only a notification whose first argument is 0 (the full list) refreshes rows.</summary>
		private void OnAttrItemUseChange(params object[] args)
		{
			if (args.Length > 0 && (int)args[0] == 0)
			{
				for (int i = 0; i < m_ItemList.Count; i++)
				{
					m_ItemList[i].F_RefreshCurInfo();
				}
			}
		}
	}
}
