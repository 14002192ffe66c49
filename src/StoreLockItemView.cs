/*
 * Lock cell in a store grid; clicking it opens the bag-extension window set up with this cell's
 * grid ID and the store's cell count.
 */
using Core.MVC;
using Core.Panel;
using MU.Bag;
using MU.Define;
using UnityEngine;

public class StoreLockItemView : BaseMonoBehaviour
{
	/// <summary>
	/// Stays -1 until F_SetGrid is called; OnClick passes whatever value is set.
	/// </summary>
	private int m_GridID = -1;

	public void F_SetGrid(int gid)
	{
		this.m_GridID = gid;
	}

	public void F_Release()
	{
		Object.Destroy(base.gameObject);
	}

	private void OnClick()
	{
		UIManager.GetInstance().F_ShowWin(EM_WinType.WinExtendBag, true, delegate(BaseWindow view)
		{
			ExtendBagGrid extendBagGrid = (ExtendBagGrid)view;
			extendBagGrid.F_Init(this.m_GridID, BagMgr.GetInstance().V_StoreModel.V_CellNum, 2);
		}, true, false, false);
	}
}
