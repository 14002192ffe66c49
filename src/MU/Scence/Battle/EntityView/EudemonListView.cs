/*
 * Keeps the companion views of players, keyed by owner id: one eudemon view per owner and a list
 * of element spirit views per owner, each made as a child of this object. Callers add, look up and
 * remove them through the owner's id, and F_Clear destroys them all. The null checks on stored
 * views cover objects already destroyed elsewhere, which Unity compares as null.
 */
using System.Collections.Generic;
using MU.Base.Eudemon;
using MU.Define;
using MU.UI.EudemonTalk;
using UnityEngine;

namespace MU.Scence.Battle.EntityView
{
	/// <summary>
	/// The companions of the players in view, by owner id: each player's eudemon and the
	/// element spirits it calls in battle.
	/// </summary>
	public class EudemonListView : MonoBehaviour
	{
		public Dictionary<long, EudemonView> V_DicEudemonView = new Dictionary<long, EudemonView>();
		private Dictionary<long, List<ElementView>> m_DicElementView = new Dictionary<long, List<ElementView>>();

		/// <summary>
		/// Makes the eudemon that follows pOwner (once).
		/// </summary>
		public EudemonView F_AddEudemonView(PlayerView pOwner)
		{
			long id = pOwner.F_GetId();
			EudemonView view;
			// A stored view that Unity has already destroyed counts as absent, so a new one is
			// made and replaces the entry.
			if (V_DicEudemonView.TryGetValue(id, out view) && view != null)
			{
				return view;
			}
			GameObject go = new GameObject(id + "-Eudemon");
			go.transform.parent = transform;
			view = go.AddComponent<EudemonView>();
			V_DicEudemonView[id] = view;
			// The eudemon's model takes the owner's id as its own, so owner and eudemon share one
			// key.
			CUserEudemon eudemon = new CUserEudemon();
			eudemon.V_ID = id;
			eudemon.V_Type = EM_EntityType.Eudemon;
			view.F_InitEudemonView(pOwner, eudemon);
			// Only the user's own eudemon gets a talk script; other players' eudemons keep
			// V_UserEudemonTalk null.
			if (pOwner is UserView)
			{
				view.V_UserEudemonTalk = go.AddComponent<UserEudemonTalk>();
				view.V_UserEudemonTalk.F_SetOwner(view);
			}
			return view;
		}

		public EntityFightView F_GetEudemonView(long pOwnerId)
		{
			EudemonView view;
			// For an unknown owner TryGetValue leaves view null, so null is returned.
			V_DicEudemonView.TryGetValue(pOwnerId, out view);
			return view;
		}

		public void F_RemoveEudemonView(long pOwnerId)
		{
			EudemonView view;
			if (V_DicEudemonView.TryGetValue(pOwnerId, out view))
			{
				V_DicEudemonView.Remove(pOwnerId);
				if (view != null)
				{
					Destroy(view.gameObject);
				}
			}
		}

		/// <summary>
		/// Every eudemon stands again (after a fight ends).
		/// </summary>
		public void F_ResetAllEudemonState()
		{
			foreach (EudemonView view in V_DicEudemonView.Values)
			{
				if (view != null && !view.F_IsDead())
				{
					view.F_StopMove();
					view.F_ChangeToStand(string.Empty);
				}
			}
		}

		/// <summary>
		/// Calls an element spirit of pType next to pOwner.
		/// </summary>
		public ElementView F_AddElementView(PlayerView pOwner, byte pType)
		{
			long id = pOwner.F_GetId();
			List<ElementView> list;
			if (!m_DicElementView.TryGetValue(id, out list))
			{
				list = new List<ElementView>();
				m_DicElementView[id] = list;
			}
			// Nothing checks for an existing spirit of the same type, so each call adds one more
			// view to the owner's list.
			GameObject go = new GameObject(id + "-Element" + pType);
			go.transform.parent = transform;
			ElementView view = go.AddComponent<ElementView>();
			list.Add(view);
			view.F_InitElementView(pOwner, pType);
			return view;
		}

		public List<ElementView> F_GetElementView(long pOwnerId)
		{
			List<ElementView> list;
			m_DicElementView.TryGetValue(pOwnerId, out list);
			return list;
		}

		public void F_RemoveElementView(long pOwnerId)
		{
			List<ElementView> list;
			if (m_DicElementView.TryGetValue(pOwnerId, out list))
			{
				m_DicElementView.Remove(pOwnerId);
				for (int i = 0; i < list.Count; i++)
				{
					if (list[i] != null)
					{
						Destroy(list[i].gameObject);
					}
				}
			}
		}

		public void F_Clear()
		{
			foreach (EudemonView view in V_DicEudemonView.Values)
			{
				if (view != null)
				{
					Destroy(view.gameObject);
				}
			}
			V_DicEudemonView.Clear();
			// The keys are copied first because F_RemoveElementView removes entries, and a foreach
			// over the live dictionary would throw.
			List<long> owners = new List<long>(m_DicElementView.Keys);
			for (int i = 0; i < owners.Count; i++)
			{
				F_RemoveElementView(owners[i]);
			}
		}
	}
}
