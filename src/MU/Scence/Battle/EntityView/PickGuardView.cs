using System.Collections.Generic;
using MU.Entity;
using UnityEngine;

namespace MU.Scence.Battle.EntityView
{
	/// <summary>
	/// The user's own guard: besides following its owner it walks to the drop items the server let
	/// it take up (ResOffLinePetTakeUpDropItem) one after the other, and each item leaves the world
	/// when the guard reaches it.
	/// </summary>
	public class PickGuardView : GuardView
	{
		/// <summary>
		/// Distance (world units) at which the guard has reached an item.
		/// </summary>
		private const float V_REACH_DIS = 0.3f;

		private Queue<long> m_PickIds = new Queue<long>();
		private long m_CurPickId;
		private bool m_IsPicking;

		/// <summary>
		/// The server gave these drop items to the guard: it goes to take them in order.
		/// </summary>
		public void F_GoPickUp(List<long> pGoodsIds)
		{
			if (pGoodsIds == null)
			{
				return;
			}
			for (int i = 0; i < pGoodsIds.Count; i++)
			{
				m_PickIds.Enqueue(pGoodsIds[i]);
			}
			if (!m_IsPicking)
			{
				NextPick();
			}
		}

		private void NextPick()
		{
			m_IsPicking = false;
			Dictionary<long, DropItem> near = BattleMgr.GetInstance().V_EntityModel.V_NearDropItem;
			while (m_PickIds.Count > 0)
			{
				long id = m_PickIds.Dequeue();
				DropItem item;
				if (!near.TryGetValue(id, out item))
				{
					continue;
				}
				m_CurPickId = id;
				m_IsPicking = true;
				if (m_Motor != null)
				{
					m_Motor.F_StartMove(EntityPos.F_Grid2World(item.V_GridPosition));
				}
				return;
			}
		}

		protected override void Update()
		{
			base.Update();
			if (!m_IsPicking)
			{
				return;
			}
			DropItem item;
			if (!BattleMgr.GetInstance().V_EntityModel.V_NearDropItem.TryGetValue(m_CurPickId, out item))
			{
				// Gone meanwhile (picked by the owner or timed out).
				NextPick();
				return;
			}
			Vector3 target = EntityPos.F_Grid2World(item.V_GridPosition);
			Vector3 offset = target - transform.position;
			offset.y = 0;
			if (offset.magnitude <= V_REACH_DIS || m_Motor == null || !m_Motor.F_IsMoving())
			{
				BattleMgr.GetInstance().V_EntityModel.F_OnItemLeaveWorld(m_CurPickId);
				NextPick();
			}
		}
	}
}
