using System.Collections.Generic;
using Core.MVC;
using MU.Define;
using MU.Entity;
using UnityEngine;

namespace MU.Scence.Battle.EntityView
{
	/// <summary>
	/// The views of the other players in view, by player id: one is made for each player that
	/// enters, and it goes when the entity model says the player left.
	/// </summary>
	public class PlayerListView : View
	{
		public Dictionary<long, PlayerView> V_PlayerViewDict = new Dictionary<long, PlayerView>();

		protected override void Start()
		{
			base.Start();
			Init(BattleMgr.GetInstance().V_EntityModel);
			BindModel(EM_BattleEventType.DelPlayer, OnDelPlayer);
		}

		public PlayerView F_GetPlayerById(long pId)
		{
			PlayerView view;
			V_PlayerViewDict.TryGetValue(pId, out view);
			return view;
		}

		/// <summary>
		/// Makes the view of a player that came into view (its existing view when it has one).
		/// </summary>
		public PlayerView F_AddPlayerView(Player pPlayer)
		{
			PlayerView view = F_GetPlayerById(pPlayer.V_ID);
			if (view != null)
			{
				return view;
			}
			GameObject go = new GameObject(pPlayer.V_ID + "-Player");
			go.transform.parent = transform;
			view = go.AddComponent<PlayerView>();
			V_PlayerViewDict[pPlayer.V_ID] = view;
			view.F_InitViewInfo(pPlayer);
			return view;
		}

		public void F_RemovePlayerView(long pId)
		{
			PlayerView view;
			if (V_PlayerViewDict.TryGetValue(pId, out view))
			{
				V_PlayerViewDict.Remove(pId);
				if (view != null)
				{
					Destroy(view.gameObject);
				}
			}
		}

		private void OnDelPlayer(params object[] pArgs)
		{
			F_RemovePlayerView((long)pArgs[0]);
		}

		/// <summary>
		/// The map is left: every player view goes.
		/// </summary>
		public void F_Clear()
		{
			foreach (PlayerView view in V_PlayerViewDict.Values)
			{
				if (view != null)
				{
					Destroy(view.gameObject);
				}
			}
			V_PlayerViewDict.Clear();
		}
	}
}
