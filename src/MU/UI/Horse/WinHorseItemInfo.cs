/*
 * Lists usable attribute items. Awake asks the bag net logic for use info with argument 0. Start
 * attaches to the bag model, builds one row per attribute config of type 1, and binds
 * AttrItemUseInfos. When that event fires with a first argument of 0, every row re-reads its
 * current info.
 */
using System;
using System.Collections.Generic;
using static Core.MVC.Notifier;
using Core.Panel;
using MU.Bag;
using MU.Common;
using MU.Define;
using UnityEngine;

namespace MU.UI.Horse
{
	public class WinHorseItemInfo : BaseWindow
	{
		[SerializeField]
		private UIGrid m_Grid;
		[SerializeField]
		private GameObject m_ItemPrefab;
		private List<AttrItemView> m_ItemList = new List<AttrItemView>();
		protected override void Awake()
		{
			base.Awake();
			// The request goes out in Awake, one lifecycle step before Start binds the
			// AttrItemUseInfos listener.
			BagMgr.GetInstance().V_BagpackNetLogic.F_ReqAttrItemUseInfo(0);
		}
		protected override void Start()
		{
			this.Init(BagMgr.GetInstance().V_BagModel);
			this.BindModel(EM_BagEventType.AttrItemUseInfos, new StandardDelegate(this.OnAttrItemUseChange));
			base.Start();
			this.InitInfos();
		}
		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinHorseItemInfo;
		}
		public override bool F_CheckCanOpen()
		{
			base.ShowSecondLevelWindowEffect();
			return true;
		}
		private void InitInfos()
		{
			List<MU.Data.Config.CAttribute> list = MU.Manager.DBMgr.GetInstance().V_BattleExpConfigDB.F_GetTypeAttrInfos(1);
			for (int i = 0; i < list.Count; i++)
			{
				// Each row is cloned from the prefab and parented under the grid with zero
				// position and unit scale. A clone without an AttrItemView stays in the grid but
				// is never refreshed.
				GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.m_ItemPrefab);
				gameObject.SetActive(true);
				gameObject.transform.parent = this.m_Grid.transform;
				gameObject.transform.localPosition = Vector3.zero;
				gameObject.transform.localScale = Vector3.one;
				AttrItemView component = gameObject.GetComponent<AttrItemView>();
				if (null != component)
				{
					component.F_Refresh(list[i]);
					this.m_ItemList.Add(component);
				}
			}
			// Reposition runs once, after all rows are added, so the grid lays out in a single
			// pass.
			this.m_Grid.Reposition();
		}
		private void OnAttrItemUseChange(params object[] args)
		{
			// Empty args and any first argument other than 0 are ignored. The cast assumes args[0]
			// is a boxed int.
			if (args.Length > 0)
			{
				int num = (int)args[0];
				if (num == 0)
				{
					for (int i = 0; i < this.m_ItemList.Count; i++)
					{
						this.m_ItemList[i].F_RefreshCurInfo();
					}
				}
			}
		}
	}
}
