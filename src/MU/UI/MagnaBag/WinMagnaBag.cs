/*
 * Shows the magna bag's contents in a window as a fixed grid of fifteen slot views, each cloned
 * from a template object under a grid parent. On start the window binds to the bag model and
 * redraws whenever the model raises BagChange. A redraw destroys the previous clones and rebuilds
 * every slot, giving the leftover slots a null item. If the bag is empty, it calls F_OnCloseToDo
 * instead of drawing. The move button sends the ids of every item in the bag to the server in one
 * gain request.
 */
using UnityEngine;
using Core.Panel;
using System.Collections.Generic;
using MU.Define;
using MU.Bag;
using static Core.MVC.Notifier;
using MU.Property;
using MU.Tool;

namespace MU.UI.MagnaBag
{
	public class WinMagnaBag : BaseWindow 
	{
		[SerializeField]
		private GameObject m_listObj;//物品分页对象
		[SerializeField]
		private GameObject m_Grid;

		List<MagnaItemView> bagDic = new List<MagnaItemView>();//每分页数量

		public override EM_WinType F_GetWinType ()
		{
			return EM_WinType.WinMagnaBag;
		}
		public override bool F_CheckCanOpen ()
		{
			ShowSecondLevelWindowEffect ();
			return true;
		}

		protected override void Start ()
		{
			base.Start ();
			//初始化背包列表
			Init(BagMgr.GetInstance().V_MagnaBagModel);
			//绑定数据事件
			BindModel(EM_MagnaBagEventType.BagChange, OnBagChange);
			// Draws the current contents now rather than waiting for the first BagChange event.
			OnBagChange ();
		}

		protected override void OnDestroy ()
		{
			base.OnDestroy ();
		}

		public override void F_OnCloseToDo ()
		{
			base.F_OnCloseToDo ();
		}

		public void Btn_Click_Move()
		{
			List<long> list = BagMgr.GetInstance ().V_MagnaBagModel.F_AllMagnaBagIds ();
			BagMgr.GetInstance ().V_MagnaBagNetLogic.F_ReqGainFromMagnaBag (list);
		}

		private void OnBagChange(params object[] pArgs)
		{
			int count = BagMgr.GetInstance().V_MagnaBagModel.F_GetAllPackInfo().Count;
			if (count == 0) {
				F_OnCloseToDo ();
				return ;
			}

			List<CItemBase> packItemList = BagMgr.GetInstance().V_MagnaBagModel.F_GetAllPackInfo();
			foreach (Transform child in m_Grid.transform)
			{
				// The template may sit under the grid; it is kept because every slot is cloned
				// from it.
				if (child.gameObject != m_listObj)
				{
					Destroy(child.gameObject);
				}
			}
			bagDic.Clear();
			//每页物品显示
			for(int i = 0; i < 15; ++i)
			{
				// For example, 4 items fill slots 0-3 and leave slots 4-14 empty; items past index
				// 14 are not shown.
				bool isEmptySlot = i >= packItemList.Count;
				if(!isEmptySlot)
				{
					bagDic.Add(AddPageListObj(i, packItemList[i]));
				}
				else
				{
					bagDic.Add(AddPageListObj(i, null));
				}
			}
		}



		private MagnaItemView AddPageListObj(int pIndex, CItemBase item)
		{
			//预制复制
			GameObject itemObj = Instantiate(m_listObj);
			itemObj.name = "item" + pIndex;
			itemObj.SetActive(true);
			itemObj.transform.parent = m_Grid.transform;
			itemObj.transform.localScale = Vector3.one;

			// If the clone has no MagnaItemView, this returns null, and that null is still added
			// to bagDic.
			MagnaItemView itemCom = itemObj.GetComponentInChildren<MagnaItemView> ();
			if (itemCom != null) {
				itemCom.F_Refresh (item);
			}
			return itemCom;
		}

	}
}
