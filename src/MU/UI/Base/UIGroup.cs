using System;
using System.Collections.Generic;
using UnityEngine;

namespace MU.UI.Base
{
	/// <summary>
	/// A row of same-shaped child items (tabs, icons, entries) under this object. The items are
	/// the direct children in sibling order; SetCount clones the first one as a template to grow
	/// and hides the surplus, Get reads a component of one item, and AddSel/SetSel make the
	/// items a single-choice tab bar: a click on an item selects it, the selected item's UIState
	/// goes to state 1 (the others to 0) and the selection callbacks get its index.
	/// </summary>
	public class UIGroup : MonoBehaviour
	{
		[SerializeField]
		private List<GameObject> m_Items = new List<GameObject>();

		private int m_Count = -1;
		private int m_SelIdx = -1;
		private List<Action<int>> m_SelCallBacks = new List<Action<int>>();
		private bool m_Cached = false;

		/// <summary>Number of items in use: the count last set, otherwise every child.</summary>
		public int Count
		{
			get
			{
				Cache();
				return m_Count >= 0 ? m_Count : m_Items.Count;
			}
		}

		public int V_SelIdx
		{
			get { return m_SelIdx; }
		}

		void Awake()
		{
			Cache();
		}

		/// <summary>
		/// Takes the children as the items when none were assigned, and hooks the click of each.
		/// </summary>
		void Cache()
		{
			if (m_Cached)
			{
				return;
			}
			m_Cached = true;
			m_Items.RemoveAll(go => go == null);
			if (m_Items.Count == 0)
			{
				for (int i = 0; i < transform.childCount; i++)
				{
					m_Items.Add(transform.GetChild(i).gameObject);
				}
			}
			for (int i = 0; i < m_Items.Count; i++)
			{
				HookClick(m_Items[i], i);
			}
		}

		void HookClick(GameObject go, int idx)
		{
			UIEventListener.Get(go).onClick = delegate (GameObject g)
			{
				SetSel(idx);
			};
		}

		/// <summary>
		/// Shows the first n items, cloning the first item under the same parent when there are
		/// fewer; an empty group gets blank items.
		/// </summary>
		public void SetCount(int n)
		{
			Cache();
			if (n < 0)
			{
				n = 0;
			}
			while (m_Items.Count < n)
			{
				GameObject go;
				if (m_Items.Count > 0)
				{
					go = Instantiate(m_Items[0]);
				}
				else
				{
					go = new GameObject();
				}
				go.transform.SetParent(transform, false);
				go.transform.localScale = Vector3.one;
				go.name = m_Items.Count.ToString();
				m_Items.Add(go);
				HookClick(go, m_Items.Count - 1);
			}
			for (int i = 0; i < m_Items.Count; i++)
			{
				m_Items[i].SetActive(i < n);
			}
			m_Count = n;
			if (m_SelIdx >= n)
			{
				m_SelIdx = -1;
			}
			UIGrid grid = GetComponent<UIGrid>();
			if (grid != null)
			{
				grid.Reposition();
			}
		}

		public GameObject Get(int idx)
		{
			Cache();
			if (idx < 0 || idx >= m_Items.Count)
			{
				return null;
			}
			return m_Items[idx];
		}

		/// <summary>
		/// The item's component of type T; an item cloned from a blank template gets one added.
		/// </summary>
		public T Get<T>(int idx) where T : Component
		{
			GameObject go = Get(idx);
			if (go == null)
			{
				return null;
			}
			T comp = go.GetComponent<T>();
			if (comp == null)
			{
				comp = go.AddComponent<T>();
			}
			return comp;
		}

		/// <summary>
		/// Adds a selection callback; clear drops the ones added before (a panel that sets up its
		/// tabs on every open passes true so the callback is not doubled).
		/// </summary>
		public void AddSel(Action<int> callBack, bool clear = false)
		{
			if (clear)
			{
				m_SelCallBacks.Clear();
			}
			if (callBack != null)
			{
				m_SelCallBacks.Add(callBack);
			}
		}

		/// <summary>
		/// Selects item idx: the selected look goes to it and every callback gets the index.
		/// </summary>
		public void SetSel(int idx)
		{
			Cache();
			if (idx < 0 || idx >= Count)
			{
				return;
			}
			m_SelIdx = idx;
			for (int i = 0; i < m_Items.Count; i++)
			{
				UIState state = m_Items[i].GetComponent<UIState>();
				if (state != null)
				{
					state.F_SetState(i == idx ? 1 : 0);
				}
				UIToggle tog = m_Items[i].GetComponent<UIToggle>();
				if (tog != null)
				{
					tog.value = i == idx;
				}
			}
			List<Action<int>> callBacks = new List<Action<int>>(m_SelCallBacks);
			for (int i = 0; i < callBacks.Count; i++)
			{
				callBacks[i](idx);
			}
		}
	}
}
