using System.Collections.Generic;
using MU.Entity;
using MU.Scence.Battle.Model;
using UnityEngine;

namespace MU.Scence.Battle.EntityView
{
	/// <summary>
	/// The buff chests of the Angmar dungeon: one marker at each chest's cell while its buff
	/// still exists.
	/// </summary>
	public class ChestListView : MonoBehaviour
	{
		private Dictionary<int, GameObject> m_Chests = new Dictionary<int, GameObject>();

		/// <summary>
		/// Puts a marker on each existing chest of the dungeon model and takes the taken ones away.
		/// </summary>
		public void F_RefreshAngmarBuff()
		{
			Dictionary<int, AngmarBuffData> buffs = DungeonMgr.GetInstance().V_Model.v_angmarBuff;
			List<int> gone = new List<int>();
			foreach (KeyValuePair<int, GameObject> pair in m_Chests)
			{
				AngmarBuffData data;
				if (!buffs.TryGetValue(pair.Key, out data) || !data.v_exist)
				{
					gone.Add(pair.Key);
				}
			}
			for (int i = 0; i < gone.Count; i++)
			{
				if (m_Chests[gone[i]] != null)
				{
					Destroy(m_Chests[gone[i]]);
				}
				m_Chests.Remove(gone[i]);
			}
			foreach (KeyValuePair<int, AngmarBuffData> pair in buffs)
			{
				if (!pair.Value.v_exist || m_Chests.ContainsKey(pair.Key))
				{
					continue;
				}
				GameObject chest = new GameObject("chest-" + pair.Value.v_buffid);
				chest.transform.parent = transform;
				chest.transform.localPosition = EntityPos.F_Grid2World(pair.Value.v_x, pair.Value.v_y);
				m_Chests[pair.Key] = chest;
			}
		}

		public int V_ChestCount
		{
			get { return m_Chests.Count; }
		}

		public void F_Clear()
		{
			foreach (GameObject go in m_Chests.Values)
			{
				if (go != null)
				{
					Destroy(go);
				}
			}
			m_Chests.Clear();
		}
	}
}
