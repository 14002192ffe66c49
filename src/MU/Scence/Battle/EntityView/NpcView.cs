using MU.Define;
using MU.Entity;
using UnityEngine;

namespace MU.Scence.Battle.EntityView
{
	/// <summary>
	/// An npc on the map: its model and head bar; the npc's config says who it is.
	/// </summary>
	public class NpcView : EntityFightView
	{
		public Npc m_NpcModel
		{
			get { return m_Entity as Npc; }
		}

		/// <summary>
		/// The npc's config id (the npc table's q_id); 0 before the npc is set.
		/// </summary>
		public int F_GetModelId()
		{
			Npc npc = m_NpcModel;
			return npc != null && npc.V_NpcConfigInfo != null ? npc.V_NpcConfigInfo.q_id : 0;
		}

		/// <summary>
		/// Npcs have no hp and never die.
		/// </summary>
		public override bool F_IsDead()
		{
			return false;
		}
	}
}
