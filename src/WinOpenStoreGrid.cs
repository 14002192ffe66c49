using System.Collections.Generic;
using Core.Panel;
using MU.Bag;
using MU.Define;
using MU.Property;
using UnityEngine;

/// <summary>
/// 仓库 (EM_WinType.WinOpenStoreGrid, prefab backpack/store/WinOpenStoreGrid), opened from a warehouse
/// npc's dialog: it asks the server for the store (StoreNetLogic.F_ReqStoreInfos) and shows StoreModel's
/// cells — each stored item in a StoreItemIcon (a tap shows its tip with the take-out button, a double tap
/// takes it out) and the first locked cell in a StoreLockItemView (it opens the cell-opening window) —
/// beside the bag's items, a tap on one putting it in (F_ReqPutToStore with its bag cell). The clear-up
/// button sorts the store (F_ReqClearUpStore). Copies of the templates are named after their cell
/// ("cell3", "lock26", "bag2").
/// </summary>
public class WinOpenStoreGrid : BaseWindow
{
	[SerializeField]
	private UIGrid m_StoreGrid;
	[SerializeField]
	private StoreItemIcon m_StoreItem;
	[SerializeField]
	private StoreLockItemView m_LockItem;
	[SerializeField]
	private UIGrid m_BagGrid;
	[SerializeField]
	private UILabel m_BagItem;
	[SerializeField]
	private UIButton m_ClearUpBtn;

	private List<GameObject> m_StoreObjs = new List<GameObject>();
	private List<GameObject> m_BagObjs = new List<GameObject>();

	public override EM_WinType F_GetWinType()
	{
		return EM_WinType.WinOpenStoreGrid;
	}

	public override bool F_CheckCanOpen()
	{
		return true;
	}

	protected override void Start()
	{
		base.Start();
		m_StoreItem.gameObject.SetActive(false);
		m_LockItem.gameObject.SetActive(false);
		m_BagItem.gameObject.SetActive(false);
		EventDelegate.Add(m_ClearUpBtn.onClick, BagMgr.GetInstance().V_StoreNetLogic.F_ReqClearUpStore);
		Init(BagMgr.GetInstance().V_BagModel);
		BindModel(EM_BagEventType.AddBagItem2, RefreshBag);
		BindModel(EM_BagEventType.ChangeBagItem2, RefreshBag);
		BindModel(EM_BagEventType.RemoveBagItem2, RefreshBag);
		Init(BagMgr.GetInstance().V_StoreModel);
		BindModel(EM_BagEventType.StoreItemsInfo, RefreshStore);
		BindModel(EM_BagEventType.AddStoreItem, RefreshStore);
		BindModel(EM_BagEventType.RemoveStoreItem, RefreshStore);
		BindModel(EM_BagEventType.OpenStoreGrid, RefreshStore);
		RefreshBag();
		RefreshStore();
		BagMgr.GetInstance().V_StoreNetLogic.F_ReqStoreInfos();
	}

	private void RefreshStore(params object[] pArgs)
	{
		Clear(m_StoreObjs);
		Dictionary<int, CItemBase> items = BagMgr.GetInstance().V_StoreModel.V_StoreItems;
		List<int> grids = new List<int>(items.Keys);
		grids.Sort();
		for (int i = 0; i < grids.Count; i++)
		{
			GameObject go = AddCopy(m_StoreGrid, m_StoreItem.gameObject, "cell" + grids[i], m_StoreObjs);
			go.GetComponent<StoreItemIcon>().F_Refresh(grids[i], items[grids[i]]);
		}
		int locked = BagMgr.GetInstance().V_StoreModel.V_CellNum + 1;
		AddCopy(m_StoreGrid, m_LockItem.gameObject, "lock" + locked, m_StoreObjs).GetComponent<StoreLockItemView>().F_SetGrid(locked);
		m_StoreGrid.Reposition();
	}

	private void RefreshBag(params object[] pArgs)
	{
		Clear(m_BagObjs);
		Dictionary<int, CItemBase> items = BagMgr.GetInstance().V_BagModel.F_GetAllPackInfo();
		List<int> grids = new List<int>(items.Keys);
		grids.Sort();
		for (int i = 0; i < grids.Count; i++)
		{
			int grid = grids[i];
			GameObject go = AddCopy(m_BagGrid, m_BagItem.gameObject, "bag" + grid, m_BagObjs);
			go.GetComponent<UILabel>().text = items[grid].V_Cfg.q_name + " x" + items[grid].V_Num;
			UIEventListener.Get(go).onClick = delegate (GameObject g) { BagMgr.GetInstance().V_StoreNetLogic.F_ReqPutToStore(grid); };
		}
		m_BagGrid.Reposition();
	}

	private static GameObject AddCopy(UIGrid pGrid, GameObject pTemplate, string pName, List<GameObject> pList)
	{
		GameObject go = NGUITools.AddChild(pGrid.gameObject, pTemplate);
		go.name = pName;
		go.SetActive(true);
		pList.Add(go);
		return go;
	}

	private static void Clear(List<GameObject> pList)
	{
		for (int i = 0; i < pList.Count; i++)
		{
			Destroy(pList[i]);
		}
		pList.Clear();
	}
}
