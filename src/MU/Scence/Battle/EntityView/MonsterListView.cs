using System.Collections.Generic;
using Core.MVC;
using MU.Define;
using MU.Entity;
using UnityEngine;

namespace MU.Scence.Battle.EntityView
{
	/// <summary>
	/// The views of the monsters in view, by monster id. A dying monster's view moves to the
	/// dead list while its death plays; a monster that leaves loses its view at once.
	/// </summary>
	public class MonsterListView : View
	{
		public Dictionary<long, MonsterView> V_DicMonsterView = new Dictionary<long, MonsterView>();
		private Dictionary<long, MonsterView> m_DicDeadMonsterView = new Dictionary<long, MonsterView>();

		protected override void Start()
		{
			base.Start();
			Init(BattleMgr.GetInstance().V_EntityModel);
			BindModel(EM_BattleEventType.DelMonster, OnDelMonster);
			BindModel(EM_BattleEventType.DeadMonster, OnDeadMonster);
		}

		public MonsterView F_GetMonsterById(long pId)
		{
			MonsterView view;
			V_DicMonsterView.TryGetValue(pId, out view);
			return view;
		}

		public MonsterView F_GetMonsterViewById(long pId)
		{
			return F_GetMonsterById(pId);
		}

		public MonsterView F_GetDeadMonsterById(long pId)
		{
			MonsterView view;
			m_DicDeadMonsterView.TryGetValue(pId, out view);
			return view;
		}

		/// <summary>
		/// Makes the view of a monster that came into view.
		/// </summary>
		public MonsterView F_AddMonsterView(Monster pMonster)
		{
			MonsterView view = F_GetMonsterById(pMonster.V_ID);
			if (view != null)
			{
				return view;
			}
			GameObject go = new GameObject(pMonster.V_ID + "-Monster");
			// Tagged and layered as the scene click picks entities (UserMotor.GetEntityIdx), as npcs are.
			go.tag = TagDefine.V_TagDefine[EM_Tag.Tag_Monster];
			go.layer = LayerMask.NameToLayer("Entity");
			go.transform.parent = transform;
			view = go.AddComponent<MonsterView>();
			V_DicMonsterView[pMonster.V_ID] = view;
			view.F_InitViewInfo(pMonster);
			return view;
		}

		/// <summary>
		/// The living monster nearest to pGrid; null when none is in view.
		/// </summary>
		public MonsterView F_GetNearestLiveMonster(Vector2 pGrid)
		{
			MonsterView best = null;
			float bestDis = float.MaxValue;
			foreach (MonsterView view in V_DicMonsterView.Values)
			{
				if (view == null || view.F_IsDead())
				{
					continue;
				}
				float dis = Vector2.Distance(view.V_EntityPos.V_Grid, pGrid);
				if (dis < bestDis)
				{
					bestDis = dis;
					best = view;
				}
			}
			return best;
		}

		/// <summary>
		/// The dead monster's view is gone for good.
		/// </summary>
		public void F_DelDeadMonster(long pId)
		{
			MonsterView view;
			if (m_DicDeadMonsterView.TryGetValue(pId, out view))
			{
				m_DicDeadMonsterView.Remove(pId);
				if (view != null)
				{
					Destroy(view.gameObject);
				}
			}
		}

		private void OnDelMonster(params object[] pArgs)
		{
			long id = (long)pArgs[0];
			MonsterView view;
			if (V_DicMonsterView.TryGetValue(id, out view))
			{
				V_DicMonsterView.Remove(id);
				if (view != null)
				{
					Destroy(view.gameObject);
				}
			}
		}

		private void OnDeadMonster(params object[] pArgs)
		{
			long id = (long)pArgs[0];
			MonsterView view;
			if (V_DicMonsterView.TryGetValue(id, out view))
			{
				V_DicMonsterView.Remove(id);
				if (view != null)
				{
					m_DicDeadMonsterView[id] = view;
					view.F_StartToDead();
				}
			}
		}

		public void F_Clear()
		{
			foreach (MonsterView view in V_DicMonsterView.Values)
			{
				if (view != null)
				{
					Destroy(view.gameObject);
				}
			}
			foreach (MonsterView view in m_DicDeadMonsterView.Values)
			{
				if (view != null)
				{
					Destroy(view.gameObject);
				}
			}
			V_DicMonsterView.Clear();
			m_DicDeadMonsterView.Clear();
		}
	}
}
