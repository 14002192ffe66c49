using System;
using System.Collections.Generic;
using Core.Net.Sockets;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Entity;
using MU.Entity.Motor;
using MU.Manager;
using MU.Property;
using MU.UI;
using Core.Panel;
using UnityEngine;

namespace MU.Scence.Battle.EntityView
{
	/// <summary>
	/// The user's own view: a UserMotor walks it (joystick, clicks, path targets), each move and
	/// stop is sent to the server, and it keeps the user's target, trace and auto-fight state.
	/// </summary>
	public class UserView : PlayerView
	{
		/// <summary>
		/// Longest run one path byte can carry (5 bits of count).
		/// </summary>
		public const int MAX_STEP_COUNT = 31;

		public bool V_AutoUseSkill;
		public bool V_RunToUseSkill;
		public bool AutoFightMove;
		public bool IsPreviewMode;
		public bool IsFashionStorageShow;

		/// <summary>
		/// The skill to use once the current one ends.
		/// </summary>
		public CSkillModel V_WantNextUseSkill;

		/// <summary>
		/// Run once when the current move reaches its target (cleared by the motor's stop).
		/// </summary>
		public Action V_ReachAction;

		/// <summary>
		/// Run once when the current run ends, whether or not it reached its target.
		/// </summary>
		public Action m_RunEndCallBack;

		/// <summary>
		/// Gathers left in the current gather task.
		/// </summary>
		public int V_LeftGatherCnt;

		private EntityView m_SelectView;
		private int m_TraceNpcId;
		private int m_TraceDungeonId;
		private bool m_ShowAutoFindPath;
		private List<Vector3> m_PathTargets = new List<Vector3>();
		private GameObject m_GuardObj;
		private bool m_TitansHeadUI;
		private AutoFightView m_AutoFightView;

		private int m_PendingMapId;
		private Vector3 m_PendingPos;
		private int m_PendingDistance;
		private Action m_PendingAction;

		public User F_GetUserModel()
		{
			return m_Entity as User;
		}

		public UserMotor GetUserMotor()
		{
			return m_Motor as UserMotor;
		}

		/// <summary>
		/// The auto-fight logic that drives the user while auto-fight is on.
		/// </summary>
		public AutoFightView V_AutoFightView
		{
			get
			{
				if (m_AutoFightView == null)
				{
					m_AutoFightView = gameObject.GetComponent<AutoFightView>() ?? gameObject.AddComponent<AutoFightView>();
				}
				return m_AutoFightView;
			}
		}

		/// <summary>
		/// Auto-fight turned on: its logic starts on the user's view.
		/// </summary>
		protected override void InitListenEvent()
		{
			base.InitListenEvent();
			BindModel(EM_PlayerEvent.ChangeAutoFight, delegate (object[] pArgs)
			{
				if (F_GetUserModel().V_AutoFightState)
				{
					V_AutoFightView.enabled = true;
				}
			});
		}

		protected override BaseMotor CreateMotor()
		{
			UserMotor motor = gameObject.AddComponent<UserMotor>();
			motor.F_InitEventCallBack();
			motor.OnTraceReach += OnTraceReach;
			return motor;
		}

		public override void F_InitViewInfo(MU.Entity.Entity pEntity)
		{
			base.F_InitViewInfo(pEntity);
			if (BattleMgr.GetInstance().V_AllViewMgr != null && pEntity == BattleMgr.GetInstance().V_UserModel)
			{
				BattleMgr.GetInstance().V_AllViewMgr.V_UserView = this;
			}
			EventMgr.GetInstance().AddEventHandler(EM_EventType.MapAllLoadingFinish.ToString(), OnMapLoaded);
		}

		protected override void OnDestroy()
		{
			UserMotor motor = GetUserMotor();
			if (motor != null)
			{
				motor.F_DelEventCallBack();
				motor.OnTraceReach -= OnTraceReach;
			}
			EventMgr.GetInstance().RemoveEventHandler(EM_EventType.MapAllLoadingFinish.ToString(), OnMapLoaded);
			base.OnDestroy();
		}

		#region move
		/// <summary>
		/// Walks to pTargetPos; pCallBack runs when the user gets within pDistance cells.
		/// </summary>
		public void F_Move(Vector3 pTargetPos, int pDistance, Action pCallBack)
		{
			V_ReachAction = null;
			// Already within pDistance the motor moves not at all (its reach comes before the
			// callback is kept): the callback runs at once.
			if (pDistance > 0 && pCallBack != null && Vector2.Distance(V_EntityPos.V_Grid, EntityPos.F_World2Grid(pTargetPos)) < pDistance)
			{
				pCallBack();
				return;
			}
			F_Move(pTargetPos, pDistance);
			V_ReachAction = pCallBack;
		}

		/// <summary>
		/// The path is sent as the start cell (in pixels) and direction/count bytes.
		/// </summary>
		protected override void OnMoveStart(List<Vector2> pPath)
		{
			base.OnMoveStart(pPath);
			if (pPath == null || pPath.Count == 0 || IsPreviewMode)
			{
				return;
			}
			Vector2 start = V_EntityPos.V_Grid;
			ReqRunningMessage msg = new ReqRunningMessage();
			msg.position = F_GridToPosition(start);
			msg.positions = F_PathToBytes(start, pPath);
			SocketManager.GetInstance().F_SendMsg(msg);
			F_GetUserModel().Refresh(EM_PlayerEvent.PathListChange, new object[] { pPath });
		}

		protected override void OnMoveEnd()
		{
			base.OnMoveEnd();
			if (!IsPreviewMode)
			{
				ReqPlayerStopMessage msg = new ReqPlayerStopMessage();
				msg.position = F_GridToPosition(V_EntityPos.V_Grid);
				SocketManager.GetInstance().F_SendMsg(msg);
			}
			if (m_PathTargets.Count > 0)
			{
				Vector3 next = m_PathTargets[0];
				m_PathTargets.RemoveAt(0);
				F_Move(next);
				return;
			}
			if (m_RunEndCallBack != null)
			{
				Action act = m_RunEndCallBack;
				m_RunEndCallBack = null;
				act();
			}
		}

		protected void OnTraceReach(bool pReach)
		{
			Action act = V_ReachAction;
			V_ReachAction = null;
			if (pReach && act != null)
			{
				act();
			}
		}

		/// <summary>
		/// A joystick step: the straight move from pFrom to pTo goes to the server.
		/// </summary>
		public void F_MoveByJoystick(Vector3 pFrom, Vector3 pTo)
		{
			if (F_GetCurState() != EM_ActionState.Move)
			{
				F_ChangeToMove(string.Empty);
			}
			ReqJoystickMessage msg = new ReqJoystickMessage();
			msg.startPosition = F_GridToPosition(EntityPos.F_World2Grid(pFrom));
			msg.targetPosition = F_GridToPosition(EntityPos.F_World2Grid(pTo));
			SocketManager.GetInstance().F_SendMsg(msg);
		}

		/// <summary>
		/// A further point to walk to once the current move ends (a path of several legs).
		/// </summary>
		public void F_AddPathTarget(Vector3 pTarget)
		{
			if (!F_IsMoving())
			{
				F_Move(pTarget);
			}
			else
			{
				m_PathTargets.Add(pTarget);
			}
		}

		public override void F_StopMove()
		{
			m_PathTargets.Clear();
			base.F_StopMove();
		}

		/// <summary>
		/// Walks to pPos on map pMapId: at once when it is this map, otherwise after the server
		/// has moved the user there.
		/// </summary>
		public void F_JumpMapMove(int pMapId, Vector3 pPos, int pDistance, Action pCallBack)
		{
			if (pMapId == 0 || pMapId == SceneMgr.GetInstance().V_CurrentMapId)
			{
				F_Move(pPos, pDistance, pCallBack);
				return;
			}
			m_PendingMapId = pMapId;
			m_PendingPos = pPos;
			m_PendingDistance = pDistance;
			m_PendingAction = pCallBack;
			TransportMgr.GetInstance().F_ReqTransToMap(pMapId, pPos);
		}

		/// <summary>
		/// Goes to a spot on the current map (pMapId must be the current map).
		/// </summary>
		public void F_GotoSpDest(int pMapId, Vector3 pPos, int pDistance, Action pCallBack)
		{
			F_JumpMapMove(pMapId, pPos, pDistance, pCallBack);
		}

		/// <summary>
		/// Goes to a dungeon boss: the dungeon is remembered as the trace target.
		/// </summary>
		public void F_TraceDungeonBoss(int pDungeonId, int pMapId, Vector3 pPos, int pDistance, Action pCallBack)
		{
			m_TraceDungeonId = pDungeonId;
			F_ShowAutoFindPath(true);
			F_JumpMapMove(pMapId, pPos, pDistance, pCallBack);
		}

		private void OnMapLoaded(params object[] pArgs)
		{
			if (m_PendingMapId == 0 || SceneMgr.GetInstance().V_CurrentMapId != m_PendingMapId)
			{
				return;
			}
			m_PendingMapId = 0;
			Action act = m_PendingAction;
			m_PendingAction = null;
			F_Move(m_PendingPos, m_PendingDistance, act);
		}

		public void F_SetTraceNpcId(int pNpcId)
		{
			m_TraceNpcId = pNpcId;
		}

		public long F_GetTraceNpcId()
		{
			return m_TraceNpcId;
		}

		public int V_TraceDungeonId
		{
			get { return m_TraceDungeonId; }
		}

		/// <summary>
		/// Forgets the traced npc, dungeon boss and queued path points.
		/// </summary>
		public void F_ClearTrace()
		{
			m_TraceNpcId = 0;
			m_TraceDungeonId = 0;
			m_PathTargets.Clear();
			if (m_Motor != null)
			{
				m_Motor.F_ClearTrace();
			}
		}

		/// <summary>
		/// Shows (or hides) the "finding path" mark of the main UI.
		/// </summary>
		public void F_ShowAutoFindPath(bool pShow)
		{
			if (m_ShowAutoFindPath == pShow)
			{
				return;
			}
			m_ShowAutoFindPath = pShow;
			User user = F_GetUserModel();
			if (user != null)
			{
				user.Refresh(EM_PlayerEvent.PathListChange, new object[] { pShow });
			}
		}

		public bool V_IsShowAutoFindPath
		{
			get { return m_ShowAutoFindPath; }
		}

		public static Position F_GridToPosition(Vector2 pGrid)
		{
			Position pos = new Position();
			pos.x = (int)pGrid.x * EntityPos.V_GRID_PIXEL_LEN;
			pos.y = (int)pGrid.y * EntityPos.V_GRID_PIXEL_LEN;
			return pos;
		}

		/// <summary>
		/// A grid path as the server reads it: each byte one direction (3 high bits) and a count
		/// of steps in it (5 low bits, at most MAX_STEP_COUNT).
		/// </summary>
		public static List<byte> F_PathToBytes(Vector2 pStart, List<Vector2> pPath)
		{
			List<byte> bytes = new List<byte>();
			Vector2 cur = pStart;
			int dir = -1;
			int count = 0;
			for (int i = 0; i < pPath.Count; i++)
			{
				Vector2 delta = pPath[i] - cur;
				if (delta == Vector2.zero)
				{
					continue;
				}
				int steps = (int)Mathf.Max(Mathf.Abs(delta.x), Mathf.Abs(delta.y));
				int d = UtilPathFind.F_Delta2Dir(delta);
				for (int s = 0; s < steps; s++)
				{
					if (d != dir || count == MAX_STEP_COUNT)
					{
						if (count > 0)
						{
							bytes.Add(UtilPathFind.F_DirCount2Byte(dir, count));
						}
						dir = d;
						count = 0;
					}
					count++;
				}
				cur = pPath[i];
			}
			if (count > 0)
			{
				bytes.Add(UtilPathFind.F_DirCount2Byte(dir, count));
			}
			return bytes;
		}
		#endregion

		#region target
		/// <summary>
		/// Makes pView the user's target (null clears it); with pRunTo the user walks up to it.
		/// </summary>
		public void F_EntitySelected(EntityView pView, bool pRunTo = false)
		{
			EntityFightView old = m_SelectView as EntityFightView;
			if (old != null && old != pView && old != null)
			{
				old.F_ClearSelected();
			}
			m_SelectView = pView;
			EntityFightView fight = pView as EntityFightView;
			if (fight != null)
			{
				fight.F_Selected();
			}
			// The main UI shows the target monster's head (hidden for any other target).
			MainUIView main = UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MainUIView;
			if (main != null)
			{
				MonsterView monster = pView as MonsterView;
				main.F_InitMonsterHead(monster != null ? monster.F_GetMonsterModel() : null);
			}
			if (pView != null && pRunTo && pView != this)
			{
				// Walking up to an npc ends in talking to it; within the 3 cells the callers walk up to
				// (a task's or ring's run to its npc) the talk starts at once.
				NpcView npc = pView as NpcView;
				if (npc != null && Vector2.Distance(V_EntityPos.V_Grid, npc.V_EntityPos.V_Grid) < 3)
				{
					F_TalkToNpc(npc);
					return;
				}
				F_Move(pView.V_EntityPos.V_World, 2, npc == null ? null : delegate { F_TalkToNpc(npc); });
			}
		}

		/// <summary>
		/// Talking to an npc the user stands at: a shop npc (with its q_shop) or a warehouse npc opens its
		/// dialog (WinNpcChat), whose buttons lead to its tasks and to its shop or store; any other npc
		/// talks about its tasks (the task dialog, TaskDeliver).
		/// </summary>
		public void F_TalkToNpc(NpcView pNpc)
		{
			CNpc cfg = pNpc != null && pNpc.m_NpcModel != null ? pNpc.m_NpcModel.V_NpcConfigInfo : null;
			if (cfg == null || m_SelectView != pNpc)
			{
				return;
			}
			if ((cfg.q_function == ((int)EM_NpcFunction.Shop).ToString() && cfg.q_shop > 0) || cfg.q_function == ((int)EM_NpcFunction.Warehouse).ToString())
			{
				UIManager.GetInstance().F_ShowWin(EM_WinType.NpcChat, false, view => ((WinNpcChat)view).F_Init(pNpc));
				return;
			}
			MU.Task.TaskMgr.GetInstance().v_net.F_TalkTaskNpc(cfg);
		}

		public EntityView V_SelectView
		{
			get { return m_SelectView; }
		}

		/// <summary>
		/// Stops the skill the user was about to use on its own.
		/// </summary>
		public void F_BreakAutoUseSkill()
		{
			V_AutoUseSkill = false;
			V_RunToUseSkill = false;
			V_WantNextUseSkill = null;
		}
		#endregion

		#region looks
		/// <summary>
		/// The user may mount when it has a horse, stands on its own model and is alive.
		/// </summary>
		public bool F_CanRideHorse()
		{
			User user = F_GetUserModel();
			return user != null && user.F_GetHorseInfo() != null && F_IsNotChangeAva() && !F_IsDead();
		}

		/// <summary>
		/// The guard model that follows the user is in.
		/// </summary>
		public void F_LoadFinshGuard(GameObject pGuard)
		{
			m_GuardObj = pGuard;
		}

		public GameObject V_GuardObj
		{
			get { return m_GuardObj; }
		}

		/// <summary>
		/// In the titans war the head bar shows the camp colours.
		/// </summary>
		public void F_ChangeHeadUIInTitans(bool pInTitans)
		{
			m_TitansHeadUI = pInTitans;
			F_ShowHeadUI(true);
		}

		public bool V_TitansHeadUI
		{
			get { return m_TitansHeadUI; }
		}

		/// <summary>
		/// Cross-server alliance: the head bar is drawn again so the name takes the colour of the
		/// side the user is on now (CrossServerModel.V_IsAllianceDefend).
		/// </summary>
		public void F_CrossServerAlliaceChangeNameColor()
		{
			F_ShowHeadUI(true);
		}

		/// <summary>
		/// Loads the titans-war kill effect ahead so the first kill shows it at once.
		/// </summary>
		public void F_PreloadTitansWarKillEff()
		{
			string path = MU.Tool.PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.WordEffect, "public/tx_titans_kill");
			Core.Asset.AssetManager.GetInstance().F_GetAsset(path, delegate (UnityEngine.Object pObj)
			{
				if (pObj != null)
				{
					Destroy(pObj);
				}
			}, true);
		}

		/// <summary>
		/// Tries a fashion item on (null takes the slot's try-on off); only the view changes.
		/// </summary>
		public void FashionPreview(CEquipItem pItem, EM_EquWearType pType)
		{
			Player player = F_GetPlayerModel();
			if (player == null)
			{
				return;
			}
			player.SetFahsion(pType, pItem);
			OnFashionRefresh();
		}
		#endregion
	}
}
