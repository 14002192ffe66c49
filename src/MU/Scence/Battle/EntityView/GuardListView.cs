using System.Collections.Generic;
using UnityEngine;

namespace MU.Scence.Battle.EntityView
{
	/// <summary>
	/// The guards that follow the players in view, by owner id.
	/// </summary>
	public class GuardListView : MonoBehaviour
	{
		public Dictionary<long, GuardView> V_DicGuardView = new Dictionary<long, GuardView>();

		public GuardView F_AddGuardView(PlayerView pOwner)
		{
			long id = pOwner.F_GetId();
			GuardView view;
			if (V_DicGuardView.TryGetValue(id, out view) && view != null)
			{
				return view;
			}
			GameObject go = new GameObject(id + "-Guard");
			go.transform.parent = transform;
			// The user's own guard also takes up the drop items the server gives it.
			view = pOwner.F_IsUser() ? go.AddComponent<PickGuardView>() : go.AddComponent<GuardView>();
			V_DicGuardView[id] = view;
			view.F_InitGuardView(pOwner);
			return view;
		}

		public GuardView F_GetGuardView(long pOwnerId)
		{
			GuardView view;
			V_DicGuardView.TryGetValue(pOwnerId, out view);
			return view;
		}

		public void F_RemoveGuardView(long pOwnerId)
		{
			GuardView view;
			if (V_DicGuardView.TryGetValue(pOwnerId, out view))
			{
				V_DicGuardView.Remove(pOwnerId);
				if (view != null)
				{
					Destroy(view.gameObject);
				}
			}
		}

		public void F_Clear()
		{
			foreach (GuardView view in V_DicGuardView.Values)
			{
				if (view != null)
				{
					Destroy(view.gameObject);
				}
			}
			V_DicGuardView.Clear();
		}
	}
}
