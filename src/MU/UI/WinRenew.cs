/*
 * A renewal window that, on Start, creates one cell per entry of the fixed id list and lays the
 * cells out in the grid.
 */
using UnityEngine;
using Core.Panel;
using MU.Define;
using MU.Data.Config;
using MU.Manager;

namespace MU.UI {
	public class WinRenew : BaseWindow
	{
		private int[] m_VipIds = new int[]{4,2,1};
		[SerializeField] private UIGrid m_Grid;
		[SerializeField] private GameObject m_CellPrefab;
		
		protected override void Start ()
		{
			base.Start ();
			F_Reload();
		}
		private void F_Reload()
		{
			for(byte i = 0; i < m_VipIds.Length; i++)
			{
				GameObject go = Object.Instantiate(m_CellPrefab);
				VipRenewItem item = go.GetComponent<VipRenewItem>();
				item.transform.parent = m_Grid.transform;
				item.transform.localScale = Vector3.one;
				item.transform.localPosition = Vector3.zero;
				go.SetActive(true);
				// Each cell gets both the id and its position, so ids 4, 2 and 1 arrive with
				// indices 0, 1 and 2.
				item.F_InitItemInfo(m_VipIds[i],i);
			}
			
			m_Grid.Reposition();
		}
		
		public override EM_WinType F_GetWinType()
		{
			return EM_WinType.WinRenew;
		}
		public override bool F_CheckCanOpen()
		{
			// Always allows opening, after starting the effect.
			ShowSecondLevelWindowEffect();
			return true;
		}
	}}
