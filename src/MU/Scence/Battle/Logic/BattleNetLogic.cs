using Core.Net.Sockets;
using Core.Panel;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Entity;
using MU.Manager;
using MU.UI;
using UnityEngine;

namespace MU.Scence.Battle.Logic
{
	/// <summary>
	/// The battle map's own messages: entering and changing maps, the user's info and state
	/// (hp, exp, level, attributes, pk), monster deaths, the world level and the server's notices;
	/// and the user's requests (pk mode, revive, rename, wear equip, teleport info, world level).
	/// </summary>
	public partial class BattleNetLogic
	{
		/// <summary>
		/// The map line the server put the user on (ResEnterMap).
		/// </summary>
		public int V_Line;

		public void F_InitEvent()
		{
			MessagePool.GetInstance().F_Register(103107, typeof(ResMyPlayerInfoMessage), F_ResMyPlayerInfo);//自己的角色信息
			MessagePool.GetInstance().F_Register(101120, typeof(ResEnterMapMessage), F_ResEnterMap);//进入地图
			MessagePool.GetInstance().F_Register(101117, typeof(ResChangeMapMessage), F_ResChangeMap);//切换地图
			MessagePool.GetInstance().F_Register(103101, typeof(ResHpChangeMessage), F_ResHpChange);//血量变化
			MessagePool.GetInstance().F_Register(103103, typeof(ResPlayerExpChangeMessage), F_ResExpChange);//经验变化
			MessagePool.GetInstance().F_Register(103104, typeof(ResPlayerLevelUpMessage), F_ResLevelUp);//升级
			MessagePool.GetInstance().F_Register(103118, typeof(ResChangePKStateMessage), F_ResChangePkState);//pk模式
			MessagePool.GetInstance().F_Register(103119, typeof(ResPlayerAttributeChangeMessage), F_ResAttributeChange);//属性变化
			MessagePool.GetInstance().F_Register(114108, typeof(ResMonsterDieMessage), F_ResMonsterDie);//怪物死亡
			MessagePool.GetInstance().F_Register(114109, typeof(ResMonsterReviveMessage), F_ResMonsterRevive);//怪物复活
			MessagePool.GetInstance().F_Register(109120, typeof(SystemNoticeMessage), F_ResSystemNotice);//系统提示
			InitFightEvent();
			InitBuffEvent();
		}

		#region 接收
		private void F_ResMyPlayerInfo(Message pInfo)
		{
			ResMyPlayerInfoMessage msg = pInfo as ResMyPlayerInfoMessage;
			BattleMgr.GetInstance().V_UserModel.F_InitMyPlayerInfo(msg);
		}

		private void F_ResEnterMap(Message pInfo)
		{
			ResEnterMapMessage msg = pInfo as ResEnterMapMessage;
			V_Line = msg.line;
			if (msg.pos != null)
			{
				BattleMgr.GetInstance().V_UserModel.V_GridPosition = EntityPos.F_Pixel2Grid(msg.pos.x, msg.pos.y);
			}
			BattleMgr.GetInstance().V_UserModel.Refresh(EM_PlayerEvent.MapLineChange, new object[] { msg.line });
			// The user now stands on the map: its view is made (or placed) there.
			if (BattleMgr.GetInstance().V_AllViewMgr != null)
			{
				BattleMgr.GetInstance().V_AllViewMgr.F_CreateUserView(BattleMgr.GetInstance().V_UserModel);
			}
		}

		/// <summary>
		/// The server moves the user to another map: the loading of that map starts.
		/// </summary>
		private void F_ResChangeMap(Message pInfo)
		{
			ResChangeMapMessage msg = pInfo as ResChangeMapMessage;
			SceneMgr.GetInstance().F_EnterOtherFightMap(msg.mapId);
		}

		private void F_ResHpChange(Message pInfo)
		{
			ResHpChangeMessage msg = pInfo as ResHpChangeMessage;
			EntityFight entity = BattleMgr.GetInstance().F_GetMapFightEntityInfoById(msg.personId);
			if (entity != null)
			{
				entity.F_SetPropertyAndNotify(EM_Property.HP, msg.currentHp);
			}
		}

		private void F_ResExpChange(Message pInfo)
		{
			ResPlayerExpChangeMessage msg = pInfo as ResPlayerExpChangeMessage;
			BattleMgr.GetInstance().V_UserModel.F_SetPropertyAndNotify(EM_Property.EXP, msg.currentExp);
		}

		private void F_ResLevelUp(Message pInfo)
		{
			ResPlayerLevelUpMessage msg = pInfo as ResPlayerLevelUpMessage;
			Player player = BattleMgr.GetInstance().F_GetMapFightEntityInfoById(msg.personId) as Player;
			if (player != null)
			{
				player.V_Level = msg.currentLevel;
			}
		}

		private void F_ResChangePkState(Message pInfo)
		{
			ResChangePKStateMessage msg = pInfo as ResChangePKStateMessage;
			if (BattleMgr.GetInstance().F_IsUserMineId(msg.personId))
			{
				BattleMgr.GetInstance().V_UserModel.V_PkState = (EM_PkState)msg.pkState;
			}
		}

		private void F_ResAttributeChange(Message pInfo)
		{
			ResPlayerAttributeChangeMessage msg = pInfo as ResPlayerAttributeChangeMessage;
			User user = BattleMgr.GetInstance().V_UserModel;
			for (int i = 0; i < msg.attributeChangeList.Count; i++)
			{
				user.F_SetPropertyAndNotify((EM_Property)msg.attributeChangeList[i].type, msg.attributeChangeList[i].value);
				if (msg.attributeChangeList[i].type == (int)EM_Property.INNATEPOINT)
				{
					MU.Ring.RingMgr.GetInstance().v_model.F_UpdateHasSp();
				}
			}
		}

		/// <summary>
		/// A dead monster leaves the entities in view (F_OnMonsterDeadWorld); the titans war's big
		/// dragon's death (the pid its minimap stored) goes to its killer's camp (F_BigDragonDead).
		/// </summary>
		private void F_ResMonsterDie(Message pInfo)
		{
			ResMonsterDieMessage msg = pInfo as ResMonsterDieMessage;
			Monster monster;
			if (BattleMgr.GetInstance().V_EntityModel.V_NearMonster.TryGetValue(msg.monsterId, out monster))
			{
				monster.F_SetPropertyAndNotify(EM_Property.HP, 0);
				BattleMgr.GetInstance().V_EntityModel.F_OnMonsterDeadWorld(msg.monsterId);
			}
			if (msg.monsterId == TitansWarMgr.GetInstance().V_Model.V_BigDragonID)
			{
				TitansWarMgr.GetInstance().V_Model.F_BigDragonDead(msg.killer);
			}
		}

		/// <summary>
		/// A monster (re)appears in view with its whole state (its buffs too): it joins the entities
		/// in view and gets its view at its cell (x, y in pixels).
		/// </summary>
		private void F_ResMonsterRevive(Message pInfo)
		{
			MonsterInfo info = (pInfo as ResMonsterReviveMessage).monster;
			if (info == null || BattleMgr.GetInstance().V_EntityModel.V_NearMonster.ContainsKey(info.monsterId))
			{
				return;
			}
			Monster monster = new Monster();
			monster.V_Type = EM_EntityType.Monster;
			monster.V_ID = info.monsterId;
			monster.V_MonsterConfig = DBMgr.GetInstance().V_MapConfigDB.F_GetMapMonsterInfo(info.monsterModelId, (EM_MonsterType)info.monsterType);
			monster.V_Name = monster.V_MonsterConfig != null ? monster.V_MonsterConfig.q_name : string.Empty;
			monster.V_Direction = info.dir;
			monster.V_GridPosition = EntityPos.F_Pixel2Grid(info.x, info.y);
			monster.F_SetPropertyAndNotify(EM_Property.LEVEL, info.level);
			monster.F_SetPropertyAndNotify(EM_Property.MAXHP, info.maxHp);
			monster.F_SetPropertyAndNotify(EM_Property.HP, info.hp);
			for (int i = 0; i < info.buffs.Count; i++)
			{
				monster.V_BuffList.Add(F_CreateBuffItem(info.buffs[i]));
			}
			BattleMgr.GetInstance().V_EntityModel.F_AddNearMonster(monster);
			AllViewMgr all = BattleMgr.GetInstance().V_AllViewMgr;
			if (all != null && all.V_MonsterListView != null && BattleMgr.GetInstance().V_EntityModel.V_NearMonster.ContainsKey(monster.V_ID))
			{
				all.V_MonsterListView.F_AddMonsterView(monster);
			}
		}

		/// <summary>
		/// A server notice: its q_systemmessage text with the notice's values, as a tip. A notice that
		/// q_global 928 lists is kept instead (the out-of-jail one of q_global 929 marked for its
		/// transfer) and the kept one handed out shows in the one-button alert, whose close drops it
		/// and sends that transfer (SystemOneAlert.OnCloseToDo).
		/// </summary>
		private void F_ResSystemNotice(Message pInfo)
		{
			SystemNoticeMessage msg = pInfo as SystemNoticeMessage;
			CSystemmessageConfigDB db = DBMgr.GetInstance().V_SystemmessageConfigDB;
			if (!db.F_IsDelayMessage(msg.messageId))
			{
				UIManager.GetInstance().F_ShowSystemTips(msg.messageId, msg.values.ToArray());
				return;
			}
			db.F_IsOutJailNoticeMsg(msg.messageId);
			db.F_AddDelayMsg(msg);
			SystemNoticeMessage kept = (SystemNoticeMessage)db.F_GetDelayMsg();
			UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemOneAlert, null, view =>
			{
				((SystemOneAlert)view).F_Refresh(db.Get(kept.messageId, kept.values.ToArray()));
			});
		}

		partial void InitFightEvent();
		partial void InitBuffEvent();
		#endregion

		#region 发送
		/// <summary>
		/// Asks for another pk mode; the server answers with ResChangePKState.
		/// </summary>
		public void F_ReqPkState(int pPkState, int pAuto = 0)
		{
			ReqChangePKStateMessage msg = new ReqChangePKStateMessage();
			msg.pkState = pPkState;
			msg.auto = pAuto;
			SocketManager.GetInstance().F_SendMsg(msg);
		}

		public void F_ReqRevive()
		{
			SocketManager.GetInstance().F_SendMsg(new ReqReviveMessage());
		}

		public void F_ReqRenameMessage(string pName, byte pType)
		{
			ReqRenameMessage msg = new ReqRenameMessage();
			msg.name = pName;
			msg.type = pType;
			SocketManager.GetInstance().F_SendMsg(msg);
		}

		public void F_ReqWearEquip(long pItemId, int pPos)
		{
			WearEquipMessage msg = new WearEquipMessage();
			msg.itemId = pItemId;
			msg.pos = (byte)pPos;
			SocketManager.GetInstance().F_SendMsg(msg);
		}

		public void F_ReqTeleportExtraInfoMessage()
		{
			SocketManager.GetInstance().F_SendMsg(new ReqTeleportExtraInfoMessage());
		}
		#endregion
	}
}
