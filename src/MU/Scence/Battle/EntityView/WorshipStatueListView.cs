/*
 * Keeps the battle scene's worship statue views in step with the entity model. Model events add,
 * remove and reselect statue views, keyed by the int carried in each event. Public methods let
 * other code look statues up, ask the server for them, move the player into range on click and
 * play the thrown gift or bomb animation. Update tweens the scene camera into a fixed pose when
 * the player enters the worship area and back to zero when the player leaves. It uses
 * isChangeCamera so that each tween starts only once, and StatueChange clears that flag so the
 * next Update checks the camera again. Start binds the handlers, so events reach this view only
 * after Start has run.
 */
using System.Collections.Generic;
using Core.Asset;
using Core.MVC;
using static Core.MVC.Notifier;
using Core.Panel;
using MU.Common;
using MU.Data.Config;
using MU.Define;
using MU.Entity;
using MU.Manager;
using MU.Tool;
using MU.UI;
using UnityEngine;

namespace MU.Scence.Battle.EntityView
{
	public class WorshipStatueListView : View
	{
		/// <summary>
		/// Range config (global id 1817) for how close the player must be to a statue; it is looked
		/// up in Start and again in F_OnStatueClick if it is still null.
		/// </summary>
		private CGlobal distanceCfg;

		/// <summary>
		/// The int values shown as the hit number for type 0 (add) and non-zero (minus) gifts; both
		/// are loaded lazily in F_ResWorshipGiveTo.
		/// </summary>
		private CGlobal addCfg;

		private CGlobal minusCfg;

		private MU.Entity.User MySelfModel
		{
			get
			{
				return BattleMgr.GetInstance().V_UserModel;
			}
		}

		private UserView MySelfView
		{
			get
			{
				return BattleMgr.GetInstance().V_AllViewMgr.V_UserView;
			}
		}

		private MainUIView Mainui
		{
			get
			{
				return UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MainUIView;
			}
		}

		/// <summary>
		/// Null when the scene camera manager is absent; Update tests the result with Unity's bool
		/// conversion, so a destroyed camera also counts as absent.
		/// </summary>
		private GameObject CameraGo
		{
			get
			{
				if (BattleMgr.GetInstance().V_AllViewMgr.V_SceneCameraMgr == null)
				{
					return null;
				}
				return BattleMgr.GetInstance().V_AllViewMgr.V_SceneCameraMgr.V_CameraObj;
			}
		}

		/// <summary>
		/// Seconds counted toward the repeating 5-second tip in Update; it is reset by StatueChange
		/// and whenever the player is outside the worship area.
		/// </summary>
		protected float timer;

		/// <summary>
		/// Set once Update has started a camera tween for the current state and cleared only by
		/// StatueChange, so entering or leaving the area starts at most one tween until the next
		/// statue change.
		/// </summary>
		protected bool isChangeCamera;

		/// <summary>
		/// Camera target local pose used on map 200051; the Xiar pair below is used on map 100001.
		/// </summary>
		protected Vector3 toPos = new Vector3(0f, -0.86f, -0.61f);

		protected Vector3 toRot = new Vector3(-12f, 0f, 0f);

		protected Vector3 toXiarPos = new Vector3(0f, -0.7256f, -0.515f);

		protected Vector3 toXiarRot = new Vector3(-10.125f, 0f, 0f);

		protected float tweenDuration = 1.3f;

		/// <summary>
		/// Keyed by the int from the AddStatue/RemoveStatue events, which is also the key given to
		/// F_GetStatueModel; lookups by statue or player id scan the values instead.
		/// </summary>
		public Dictionary<int, WorshipStatueView> statues = new Dictionary<int, WorshipStatueView>();

		/// <summary>
		/// Set by StatueChange to the nearest statue, or to null, and set by
		/// WorshipStatueView.F_Selected.
		/// </summary>
		public WorshipStatueView CurSelected;

		private void Start()
		{
			// Binds to the battle entity model, so the three statue events below come from it.
			Init(BattleMgr.GetInstance().V_EntityModel);
			BindModel(EM_BattleEventType.AddStatue, AddStatue);
			BindModel(EM_BattleEventType.RemoveStatue, RemoveStatue);
			BindModel(EM_BattleEventType.StatueChange, StatueChange);
			// Returning from the background triggers a refetch; F_ReqStatues asks the server only
			// when no statues are held.
			EventMgr.GetInstance().AddEventHandler(EM_EventType.ApplicationFocus.ToString(), OnFocusBack);
			distanceCfg = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1817);
		}

		private void OnFocusBack(params object[] args)
		{
			bool hasFocus = (bool)args[0];
			if (hasFocus)
			{
				F_ReqStatues();
			}
		}

		protected override void OnDestroy()
		{
			// Unregisters the focus handler, because EventMgr keeps it outside this object's
			// lifetime.
			base.OnDestroy();
			EventMgr.GetInstance().RemoveEventHandler(EM_EventType.ApplicationFocus.ToString(), OnFocusBack);
		}

		private void AddStatue(params object[] args)
		{
			// A statue add outside a worship map is logged as an error and ignored.
			if (!DBMgr.GetInstance().V_MapConfigDB.F_IsWorshipMap(SceneMgr.GetInstance().V_CurrentMapId))
			{
				Debuger.LogError("没有在膜拜活动地图却收到了增加膜拜雕像的消息！");
				return;
			}
			int key = (int)args[0];
			// Duplicate keys are ignored, so a repeated add event leaves the existing view
			// untouched.
			if (!statues.ContainsKey(key))
			{
				WorshipStatueModel worshipStatueModel = BattleMgr.GetInstance().V_EntityModel.F_GetStatueModel(key);
				GameObject gameObject = new GameObject();
				gameObject.tag = TagDefine.V_TagDefine[EM_Tag.Tag_Npc];
				gameObject.layer = LayerMask.NameToLayer("Entity");
				gameObject.transform.parent = base.transform;
				// Owned statues are named by the model's V_ID and unowned ones by V_DefaultId, for
				// example "12-Name".
				if (worshipStatueModel.F_IsBelong())
				{
					gameObject.name = worshipStatueModel.V_ID + "-" + worshipStatueModel.V_Name;
				}
				else
				{
					gameObject.name = worshipStatueModel.V_DefaultId + "-" + worshipStatueModel.V_Name;
				}
				// m_Entity is set before F_InitViewInfo because the view reads its model through
				// m_Entity (V_StatueModel, InitListenEvent).
				WorshipStatueView worshipStatueView = gameObject.AddComponent<WorshipStatueView>();
				worshipStatueView.m_Entity = worshipStatueModel;
				worshipStatueView.F_InitViewInfo(worshipStatueModel);
				statues.Add(key, worshipStatueView);
			}
		}

		private void RemoveStatue(params object[] args)
		{
			int key = (int)args[0];
			if (statues.ContainsKey(key))
			{
				// Destroys the GameObject built in AddStatue, then drops the key; unknown keys are
				// ignored.
				Object.Destroy(statues[key].gameObject);
				statues.Remove(key);
			}
		}

		private void StatueChange(params object[] args)
		{
			// Resetting timer and isChangeCamera makes the next Update restart the tip countdown
			// and run the camera tween again for the current area state.
			timer = 0f;
			bool isStatueActive = (bool)args[0];
			isChangeCamera = false;
			MainUIView mainUIView = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MainUIView;
			if (mainUIView != null)
			{
				mainUIView.F_ShowWorshipBtn(isStatueActive);
				mainUIView.F_UpdateWorshipBtnState(isStatueActive);
			}
			WorshipStatueView worshipStatueView = null;
			// When active, this selects the statue closest to the local player's view; for
			// example, statues at distances 3 and 7 pick the one at 3, and a tie keeps the first
			// one found. With no statues the result stays null and nothing is selected.
			if (isStatueActive)
			{
				float nearestDistance = float.MaxValue;
				foreach (WorshipStatueView value in statues.Values)
				{
					float distance = Vector3.Distance(value.transform.position, BattleMgr.GetInstance().V_AllViewMgr.V_UserView.transform.position);
					if (distance < nearestDistance)
					{
						nearestDistance = distance;
						worshipStatueView = value;
					}
				}
				if (worshipStatueView != null)
				{
					BattleMgr.GetInstance().V_AllViewMgr.V_UserView.F_EntitySelected(worshipStatueView, true);
				}
			}
			else
			{
				// When inactive, F_EntitySelected receives null, and CurSelected becomes null
				// below.
				BattleMgr.GetInstance().V_AllViewMgr.V_UserView.F_EntitySelected(worshipStatueView, true);
			}
			CurSelected = worshipStatueView;
		}

		public void F_ReqStatues()
		{
			int currentMapId = SceneMgr.GetInstance().V_CurrentMapId;
			// Only the two worship maps send a request, and only when no statues exist and the
			// socket is connected, so repeated focus returns don't refetch a filled list.
			if (currentMapId != 100001 && currentMapId != 200051)
			{
				return;
			}
			if (statues.Count == 0 && Core.Net.Sockets.SocketManager.GetInstance().F_IsSocketConnect())
			{
				ActivityMgr.GetInstance().V_NetLogic.F_ReqStatues();
			}
		}

		public void F_AddTest(int mapId)
		{
			// Adds model statues with keys 0 to count-1 and null data, using the statue count
			// configured for the map.
			int statueCount = DBMgr.GetInstance().V_MapConfigDB.F_GetStatueNum(mapId);
			for (int i = 0; i < statueCount; i++)
			{
				BattleMgr.GetInstance().V_EntityModel.F_AddStatue(i, null);
			}
		}

		public void F_RemoveAllStatues()
		{
			// Destroys every view while only reading the dictionary, then clears it afterwards,
			// because removing entries during enumeration would invalidate the enumerator.
			Dictionary<int, WorshipStatueView>.Enumerator enumerator = statues.GetEnumerator();
			while (enumerator.MoveNext())
			{
				Object.Destroy(statues[enumerator.Current.Key].gameObject);
			}
			enumerator.Dispose();
			statues.Clear();
		}

		/// <summary>
		/// Linear scan over the views by the model's V_ID; the first match wins, and null is
		/// returned if there is none.
		/// </summary>
		public WorshipStatueView F_GetStatueView(long statueId)
		{
			foreach (WorshipStatueView value in statues.Values)
			{
				if (value.V_StatueModel.V_ID == statueId)
				{
					return value;
				}
			}
			return null;
		}

		public WorshipStatueModel F_GetModel(long playerId)
		{
			foreach (WorshipStatueView value in statues.Values)
			{
				if (value.V_StatueModel.V_ID == playerId)
				{
					return value.V_StatueModel;
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the model of the first view whose V_IsSelectSelf is set, otherwise null.
		/// </summary>
		public WorshipStatueModel F_CurSelectedStatue()
		{
			foreach (WorshipStatueView value in statues.Values)
			{
				if (value.V_IsSelectSelf)
				{
					return value.V_StatueModel;
				}
			}
			return null;
		}

		/// <summary>
		/// Unlike the lookups, this doesn't stop at the first match: every statue with this V_ID
		/// gets the new declaration and its change notification.
		/// </summary>
		public void F_ChangeDeclaration(long playerId, string dc)
		{
			foreach (WorshipStatueView value in statues.Values)
			{
				if (value.V_StatueModel.V_ID == playerId)
				{
					value.V_StatueModel.V_Declaration = dc;
					value.V_StatueModel.F_ChangeDeclaration();
				}
			}
		}

		public void F_OnStatueClick(WorshipStatueView se)
		{
			if (se == null)
			{
				return;
			}
			// The player is moved only when beyond the configured range; the direction from the
			// statue back to the player (-vector) and the range go to F_GetCanMovePosInRage to
			// choose the target point.
			float distance = Vector3.Distance(se.transform.position, MySelfView.transform.position);
			if (distanceCfg == null)
			{
				distanceCfg = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1817);
			}
			if (distance > distanceCfg.q_int_value)
			{
				Vector3 vector = se.transform.position - MySelfView.transform.position;
				Vector3 canMovePosInRage = se.V_EntityPos.F_GetCanMovePosInRage(-vector, distanceCfg.q_int_value);
				MySelfView.F_Move(canMovePosInRage, 0);
			}
		}

		public void F_ResWorshipGiveTo(long playerId, long statueId, int type)
		{
			// Both configs are cached on first use.
			if (addCfg == null)
			{
				addCfg = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1809);
			}
			if (minusCfg == null)
			{
				minusCfg = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(1810);
			}
			Transform tFrom = null;
			// The gift starts at the equ_hit point of the local player or of another player found
			// by id. Nothing is shown if that player or point is missing, or if the statue's
			// equ_buff point is missing.
			if (BattleMgr.GetInstance().V_UserModel.V_ID == playerId)
			{
				tFrom = BattleMgr.GetInstance().V_AllViewMgr.V_UserView.F_GetAttachTransform(EM_EffectPointType.equ_hit);
			}
			else
			{
				PlayerView playerById = BattleMgr.GetInstance().V_AllViewMgr.V_PlayerListView.F_GetPlayerById(playerId);
				if (playerById != null)
				{
					tFrom = playerById.F_GetAttachTransform(EM_EffectPointType.equ_hit);
				}
			}
			if (tFrom == null)
			{
				return;
			}
			Transform tTo = null;
			WorshipStatueView statueView = F_GetStatueView(statueId);
			if (statueView != null)
			{
				tTo = statueView.F_GetAttachTransform(EM_EffectPointType.equ_buff);
			}
			if (tTo == null)
			{
				return;
			}
			// Type 0 throws a rose and shows the flower hit; any other type throws a bomb and
			// shows the bomb hit.
			string modelName = ((type != 0) ? "mobai_model_bomb" : "mobai_model_rose");
			AssetManager.GetInstance().F_GetAsset(PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.RoleOther, modelName), delegate(Object modelObj)
			{
				GameObject thrownObj = modelObj as GameObject;
				// The loaded model is parented under this list view and starts at the thrower's
				// point; ParabolaMove then runs the callback, which shows the hit and destroys the
				// thrown object.
				thrownObj.transform.parent = base.transform;
				thrownObj.transform.position = tFrom.transform.position;
				thrownObj.transform.localScale = Vector3.one;
				ParabolaMove parabolaMove = thrownObj.AddComponent<ParabolaMove>();
				parabolaMove.F_Init(tFrom, tTo, 1f, -12f, delegate
				{
					string hitEffName = ((type != 0) ? "tx_mobai_bombhit" : "tx_mobai_flowerhit");
					AssetManager.GetInstance().F_GetAsset(PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.GameEff, hitEffName), delegate(Object effObj)
					{
						GameObject eff = effObj as GameObject;
						eff.transform.position = tTo.transform.position;
						eff.transform.localScale = Vector3.one;
						// The hit effect is destroyed after 4000 ms; the null check covers the
						// case where it was already destroyed.
						Core.Timer.TimerHeap.AddTimer(4000u, 0, delegate
						{
							if (eff != null)
							{
								Object.Destroy(eff);
							}
						});
					});
					Object.Destroy(thrownObj);
					EM_HitResType eM_HitResType = ((type == 0) ? EM_HitResType.worship_add : EM_HitResType.worship_minus);
					// Shows the add or minus config value over the statue as hit text.
					int hitNum = ((type == 0) ? addCfg.q_int_value : minusCfg.q_int_value);
					MU.UI.entityEff.EntityHitEff.GetInstance().F_ShowFightHitInfo(statueView, hitNum, eM_HitResType, Vector3.zero, 0f);
					// The system tip is shown only when the thrower is the local player.
					if (BattleMgr.GetInstance().V_UserModel.V_ID == playerId)
					{
						int messageId = ((type == 0) ? 273013 : 273010);
						CSystemmessage systemMessageConfig = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(messageId);
						if (systemMessageConfig != null)
						{
							string tipText = systemMessageConfig.q_system_message;
							UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { tipText }, false, true);
						}
					}
				});
			});
		}

		private void Update()
		{
			// Inside the worship area, the camera tween starts once. On map 100001 a system tip
			// then repeats every 5 seconds while worship is open, the function is unlocked and the
			// player's PK state isn't Attack.
			if (ActivityMgr.GetInstance().V_Model.V_IsInWorshipArea)
			{
				if ((bool)CameraGo && !isChangeCamera)
				{
					if (SceneMgr.GetInstance().V_CurrentMapId == 200051)
					{
						TweenPosition.Begin(CameraGo, tweenDuration, toPos);
						TweenEurAngel tweenEurAngel = TweenEurAngel.Begin(CameraGo, tweenDuration, toRot);
						// Unity reports Euler x in the range 0 to 360, so 350 becomes a start of
						// -10 and the tween to -12 turns 2 degrees instead of 362.
						if (CameraGo.transform.localEulerAngles.x > 0f)
						{
							tweenEurAngel.from = new Vector3(CameraGo.transform.localEulerAngles.x - 360f, 0f, 0f);
						}
					}
					else if (SceneMgr.GetInstance().V_CurrentMapId == 100001)
					{
						TweenPosition.Begin(CameraGo, tweenDuration, toXiarPos);
						TweenEurAngel tweenEurAngel2 = TweenEurAngel.Begin(CameraGo, tweenDuration, toXiarRot);
						if (CameraGo.transform.localEulerAngles.x > 0f)
						{
							tweenEurAngel2.from = new Vector3(CameraGo.transform.localEulerAngles.x - 360f, 0f, 0f);
						}
					}
					isChangeCamera = true;
				}
				if (ActivityMgr.GetInstance().V_Model.V_IsWorshipOpen && FunctionOpenMgr.GetInstance().V_Model.F_IsFunctionOpen(EM_FunctionType.Island2) && SceneMgr.GetInstance().V_CurrentMapId == 100001 && BattleMgr.GetInstance().V_UserModel.V_PkState != EM_PkState.Attack)
				{
					timer += Time.deltaTime;
					// For example, at 60 fps about 300 frames pass before the tip shows, and then
					// the timer restarts from 0.
					if (timer >= 5f)
					{
						CSystemmessage systemMessageConfig = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(273003);
						if (systemMessageConfig != null)
						{
							string tipText = systemMessageConfig.q_system_message;
							UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { tipText }, false, true);
						}
						timer = 0f;
					}
				}
				// Returning here skips the leave-area handling below.
				return;
			}
			if ((bool)CameraGo && !isChangeCamera)
			{
				// Outside the area, a camera already at zero rotation is left alone and
				// isChangeCamera stays false, so this check repeats every frame.
				if (CameraGo.transform.localEulerAngles == Vector3.zero)
				{
					return;
				}
				TweenPosition.Begin(CameraGo, tweenDuration, Vector3.zero);
				TweenEurAngel tweenEurAngel3 = TweenEurAngel.Begin(CameraGo, tweenDuration, Vector3.zero);
				// The rotation tween starts from the map's worship angle rather than from the
				// current angle.
				tweenEurAngel3.from = ((SceneMgr.GetInstance().V_CurrentMapId != 100001) ? toRot : toXiarRot);
				isChangeCamera = true;
			}
			// Clears any partial countdown so the tip waits a full 5 seconds after the player
			// enters the area again.
			if (timer != 0f)
			{
				timer = 0f;
			}
		}
	}
}
