/*
 * Keeps the plot's monster views by id under this object: F_AddMonsterView files and parents each
 * one, and F_Clear destroys every one still alive and empties the map.
 */
using System.Collections.Generic;
using MU.Scence.Plot;
using UnityEngine;

namespace MU.Scence.Battle.EntityView
{
	/// <summary>
	/// The monsters of the plot that is playing, by id.
	/// </summary>
	public class PlotMonsterListView : MonoBehaviour
	{
		public Dictionary<long, PlotMonsterView> V_DicMonsterView = new Dictionary<long, PlotMonsterView>();

		public void F_AddMonsterView(long pId, PlotMonsterView pView)
		{
			// A repeated id replaces the earlier entry.
			V_DicMonsterView[pId] = pView;
			pView.transform.parent = transform;
		}

		public void F_Clear()
		{
			foreach (PlotMonsterView view in V_DicMonsterView.Values)
			{
				// Skips views whose objects were already destroyed elsewhere, as Unity compares
				// those equal to null.
				if (view != null)
				{
					Destroy(view.gameObject);
				}
			}
			V_DicMonsterView.Clear();
		}
	}
}
