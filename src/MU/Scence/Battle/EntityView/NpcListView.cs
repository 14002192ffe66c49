using System.Collections.Generic;
using Core.MVC;
using MU.Data.Config;
using MU.Define;
using MU.Entity;
using MU.Manager;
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
			EventMgr.GetInstance().AddEventHandler(EM_EventType.MapAllLoadingFinish.ToString(), OnMapLoaded);
		}

		protected override void OnDestroy()
		{
			EventMgr.GetInstance().RemoveEventHandler(EM_EventType.MapAllLoadingFinish.ToString(), OnMapLoaded);
			base.OnDestroy();
		}

		/// <summary>
		/// The npcs of a map stand in the npc table (q_map, cell q_x/q_y; CNpcConfigDB.F_GetNpcInMap):
		/// they come into view with the map, the npc's config id as its entity id.
		/// </summary>
		private void OnMapLoaded(params object[] pArgs)
		{
			List<CNpc> npcs = DBMgr.GetInstance().V_NpcConfigDB.F_GetNpcInMap(SceneMgr.GetInstance().V_CurrentMapId);
			for (int i = 0; i < npcs.Count; i++)
			{
				Npc npc = new Npc();
				npc.V_Type = EM_EntityType.Npc;
				npc.V_ID = npcs[i].q_id;
				npc.V_NpcConfigInfo = npcs[i];
				npc.V_GridPosition = new Vector2(npcs[i].q_x, npcs[i].q_y);
				if (BattleMgr.GetInstance().V_EntityModel.F_OnNpcEnterWorld(npc))
				{
					F_AddNpcView(npc);
				}
			}
		}

		public NpcView F_AddNpcView(Npc pNpc)
		{
			NpcView view;
			if (V_DicNpcView.TryGetValue(pNpc.V_ID, out view) && view != null)
			{
				return view;
			}
			GameObject go = new GameObject(pNpc.V_ID + "-NPC");
			// Tagged and layered as the scene click picks entities (UserMotor.GetEntityIdx), as statues are.
			go.tag = TagDefine.V_TagDefine[EM_Tag.Tag_Npc];
			go.layer = LayerMask.NameToLayer("Entity");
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
