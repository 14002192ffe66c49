using System.Collections.Generic;
using UnityEngine;

namespace MU.Scence.Battle.EntityView
{
	/// <summary>
	/// A block on the map that opens and closes (a camp gate): while closed its cells are not
	/// walkable.
	/// </summary>
	public class DynamicMapBlockView : MonoBehaviour
	{
		public int V_BlockId;
		public List<Vector2> V_Cells = new List<Vector2>();
		private bool m_IsBlock = true;

		public bool V_IsBlock
		{
			get { return m_IsBlock; }
		}

		public void F_SetBlock(bool pIsBlock)
		{
			m_IsBlock = pIsBlock;
			AllViewMgr all = BattleMgr.GetInstance().V_AllViewMgr;
			if (all == null)
			{
				return;
			}
			for (int i = 0; i < V_Cells.Count; i++)
			{
				all.F_SetCellWalkable(V_Cells[i], !pIsBlock);
			}
		}
	}
}
