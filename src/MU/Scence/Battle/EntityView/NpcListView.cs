using System.Collections.Generic;
using Core.MVC;
using MU.Define;
using MU.Entity;
using UnityEngine;

namespace MU.Scence.Battle.EntityView
{
	/// <summary>
	/// The views of the npcs in view, by entity id; found by their config id too.
	/// </summary>
	public class NpcListView : View
	{
		public Dictionary<long, NpcView> V_DicNpcView = new Dictionary<long, NpcView>();

		protected override void Start()
		{
			base.Start();
			Init(BattleMgr.GetInstance().V_EntityModel);
			BindModel(EM_BattleEventType.DelNpc, OnDelNpc);
		}

		public NpcView F_AddNpcView(Npc pNpc)
		{
			NpcView view;
			if (V_DicNpcView.TryGetValue(pNpc.V_ID, out view) && view != null)
			{
				return view;
			}
			GameObject go = new GameObject(pNpc.V_ID + "-NPC");
			go.transform.parent = transform;
			view = go.AddComponent<NpcView>();
			V_DicNpcView[pNpc.V_ID] = view;
			view.F_InitViewInfo(pNpc);
			return view;
		}

		/// <summary>
		/// The view of the npc whose config id is pModelId; null when that npc is not in view.
		/// </summary>
		public NpcView F_GetNpcByModelId(int pModelId)
		{
			foreach (NpcView view in V_DicNpcView.Values)
			{
				if (view != null && view.F_GetModelId() == pModelId)
				{
					return view;
				}
			}
			return null;
		}

		private void OnDelNpc(params object[] pArgs)
		{
			long id = (long)pArgs[0];
			NpcView view;
			if (V_DicNpcView.TryGetValue(id, out view))
			{
				V_DicNpcView.Remove(id);
				if (view != null)
				{
					Destroy(view.gameObject);
				}
			}
		}

		public void F_Clear()
		{
			foreach (NpcView view in V_DicNpcView.Values)
			{
				if (view != null)
				{
					Destroy(view.gameObject);
				}
			}
			V_DicNpcView.Clear();
		}
	}
}
