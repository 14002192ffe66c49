/*
 * Tracks every battle entity currently in the local player's view: monsters, NPCs, other players,
 * dropped items, boss tombs, ground effects, traps and worship statues, each in its own id-keyed
 * dictionary. Enter and leave handlers add or remove entries, rejecting or logging duplicates and
 * unknown ids. Many of them then announce the change through the inherited Refresh with an
 * EM_BattleEventType and the entity id. Some handlers also adjust the entity on the way in, such
 * as facing for war crystals and towers or substitute gear in the guild battlefield. Lookups
 * return null on a miss, so callers must check the result.
 */
namespace MU.Scence.Battle.Model
{
    using Core.MVC;
    using MU.Common;
    using MU.Data.Config;
    using MU.Data.Net;
    using MU.Define;
    using MU.Entity;
    using MU.Manager;
    using MU.Property;
    using System.Collections.Generic;
    using UnityEngine;
    
    
    /// <summary>
    /// The dictionaries are public and mutated directly by the handlers below. Code that writes to
    /// them elsewhere bypasses the duplicate checks and the Refresh notifications.
    /// </summary>
    public class BattleEntityModel : Core.MVC.Model
    {
        #region 字段
        public Dictionary<long, Monster> V_NearMonster = new Dictionary<long, Monster>();
        public Dictionary<long, Npc> V_NearNpc = new Dictionary<long, Npc>();
        public Dictionary<long, Player> V_NearPlayer = new Dictionary<long, Player>();
        public Dictionary<long, DropItem> V_NearDropItem = new Dictionary<long, DropItem>();
        /// <summary>
        /// Keyed by the int boss id from BossDeathLog, which is also the key used to look up the
        /// monster refresh area. The other entity maps use long ids.
        /// </summary>
        public Dictionary<int, Tomb> V_NearTombItem = new Dictionary<int, Tomb>();
        public Dictionary<long, GroundEff> V_NearGroundEff = new Dictionary<long, GroundEff>();
        /// <summary>
        /// Traps reuse the GroundEff type but live in a separate map with their own AddTrap and
        /// DelTrap events. The same id can therefore exist here and in V_NearGroundEff
        /// independently.
        /// </summary>
        public Dictionary<long, GroundEff> V_NearTrap = new Dictionary<long, GroundEff>();
        /// <summary>
        /// Statues are not cleared by F_ClearModelLeaveMap. Only RemoveAllWorshipModel empties this
        /// map.
        /// </summary>
        public Dictionary<int, WorshipStatueModel> V_WorshipModels = new Dictionary<int, WorshipStatueModel>();
        #endregion

        #region BattleEntity
        /// <summary>
        /// 离开地图，清除视野内所有实体model数据
        /// </summary>
        public void F_ClearModelLeaveMap()
        {
            // Clears the maps without raising any Del events, so views bound to these entities
            // must be torn down by whoever calls this on map exit.
            this.V_NearNpc.Clear();
            this.V_NearPlayer.Clear();
            this.V_NearMonster.Clear();
            this.V_NearDropItem.Clear();
            this.V_NearTombItem.Clear();
            this.V_NearGroundEff.Clear();
            this.V_NearTrap.Clear();
        }
        #endregion

        #region GroundEff
        /// <summary>
        /// 地面效果进入视野
        /// </summary>
        /// <param name="pGround"></param>
        public void F_OnGroundEffEnterWorld(GroundEff pGround)
        {
            // A duplicate enter is logged and ignored, so the first GroundEff instance stays
            // stored and no second AddGround event fires.
            if (V_NearGroundEff.ContainsKey(pGround.V_ID))
            {
                Debuger.LogError(pGround.V_ID + "地面效果已经存在");
                return;
            }
            else
            {
                V_NearGroundEff.Add(pGround.V_ID, pGround);
                // Only the id travels with the event, so handlers must read the object back
                // through F_GetGroundEffInfo, which works because it was added just before.
                Refresh(EM_BattleEventType.AddGround, new object[] { pGround.V_ID });
            }
        }

        /// <summary>
        /// Mirrors F_OnGroundEffEnterWorld but stores into V_NearTrap and raises AddTrap instead of
        /// AddGround.
        /// </summary>
        public void F_OnTrapEnterWorld(GroundEff pTrap)
        {
            if (V_NearTrap.ContainsKey(pTrap.V_ID))
            {
                Debuger.LogError(pTrap.V_ID + "地面效果已经存在");
                return;
            }
            else
            {
                V_NearTrap.Add(pTrap.V_ID, pTrap);
                Refresh(EM_BattleEventType.AddTrap, new object[] { pTrap.V_ID });
            }
        }

        /// <summary>
        /// 地面效果离开视野
        /// </summary>
        /// <param name="pId"></param>
        public void F_OnGroundEffLeaveWorld(long pId)
        {
            if (V_NearGroundEff.ContainsKey(pId))
            {
                // The event is raised before removal, so DelGround handlers can still fetch the
                // GroundEff by id while cleaning up.
                Refresh(EM_BattleEventType.DelGround, new object[] { pId });
                V_NearGroundEff.Remove(pId);
            }
            else
            {
                Debuger.LogError(pId + "地面效果已经不存在");
            }
        }

        public void F_OnTrapLeaveWorld(long pId,bool pRemove=true)
        {
            if (V_NearTrap.ContainsKey(pId))
            {
                // The pRemove flag travels as the second event argument after the id. As with
                // ground effects, the event fires while the trap is still in the map.
                Refresh(EM_BattleEventType.DelTrap, new object[] { pId,pRemove });
                V_NearTrap.Remove(pId);
            }
            else
            {
                Debuger.LogError(pId + "陷阱已经不存在");
            }
        }

        /// <summary>
        /// 获得地面信息
        /// </summary>
        /// <param name="pId"></param>
        /// <returns></returns>
        public GroundEff F_GetGroundEffInfo(long pId)
        {
            // Returns null when absent without logging, unlike F_GetMonsterInfo.
            if (V_NearGroundEff.ContainsKey(pId))
            {
                return V_NearGroundEff[pId];
            }
            return null;
        }
        public GroundEff F_GetGroundTrap(long pId)
        {
            if (V_NearTrap.ContainsKey(pId))
            {
                return V_NearTrap[pId];
            }
            return null;
        }
        #endregion


        #region 墓碑



        /// <summary>
        /// Builds a Tomb from a boss death record and positions it at the centre of that boss's
        /// monster refresh area. The tomb is added only if the config lookup succeeds.
        /// </summary>
        public void F_OnAddTomb(Data.Net.BossDeathLog boss)
        {
            Tomb tomb = null;
            tomb = new Tomb();
            tomb.id = boss.id;
            // The tomb's time is the boss revive wait taken from the death log, not a computed
            // timestamp.
            tomb.time = boss.reviveWait;
            tomb.V_Type = EM_EntityType.Tomb;
            CSceneMonsterArea tmp_CSceneMonsterArea = DBMgr.GetInstance().V_MapConfigDB.F_GetMapMonsterRefreshInfo(tomb.id);
            if (tmp_CSceneMonsterArea == null)
            {
                // With no refresh-area config the tomb is dropped entirely, since there is no
                // position to place it at.
                Debuger.LogError("找不到对应的ID=" + tomb.id);
                return;
            }
            tomb.V_GridPosition = new Vector2(tmp_CSceneMonsterArea.q_center_x, tmp_CSceneMonsterArea.q_center_y);
            // A tomb id already present is silently ignored, so the stored tomb keeps its original
            // time and no new AddTomb fires.
            if (!V_NearTombItem.ContainsKey(tomb.id))
            {
                V_NearTombItem.Add(tomb.id, tomb);
                Refresh(EM_BattleEventType.AddTomb, new object[] { tomb.id });
            }
        }


        /// <summary>
        /// Unknown ids are ignored with no log. When the id is present, DelTomb fires before
        /// removal so handlers can still read the tomb.
        /// </summary>
        public void F_OnDelTomb(int pId)
        {
            if (V_NearTombItem.ContainsKey(pId))
            {
                Refresh(EM_BattleEventType.DelTomb, new object[] { pId });
                V_NearTombItem.Remove(pId);
            }
        }
        public Tomb F_GetTombInfo(int pId)
        {
            if (V_NearTombItem.ContainsKey(pId))
            {
                return V_NearTombItem[pId];
            }
            return null;
        }
        #endregion

        #region Monster

        /// <summary>
        /// Applies Titans-war special handling to a monster. Crystals and defence towers always
        /// have V_Direction forced to 90, even when the monster is then rejected. Returns true only
        /// for a crystal whose config id equals TitansWarMgr's V_CannotAddRemoveCrystal. Callers
        /// then neither add nor remove it.
        /// </summary>
        bool DiscardAddRemoveMonster(Monster pMonster)
        {
            if (DBMgr.GetInstance().V_TitansWarDB.F_IsCrystalInTitans(pMonster.V_MonsterConfig.q_id))
            {
                pMonster.V_Direction = 90;
                if (TitansWarMgr.GetInstance().V_Model.V_CannotAddRemoveCrystal == pMonster.V_MonsterConfig.q_id)
                {
                    return true;
                }
            }
            if (DBMgr.GetInstance().V_TitansWarDB.F_IsDefTowerInTitans(pMonster.V_MonsterConfig.q_id))
            {
                pMonster.V_Direction = 90;
            }
            return false;
        }

        /// <summary>
        /// 怪物进入视野
        /// </summary>
        /// <param name="pMonster"></param>
        public void F_AddNearMonster(Monster pMonster)
        {
            // A duplicate is only logged, and DiscardAddRemoveMonster is not called in that case,
            // so its direction override is skipped.
            if (this.V_NearMonster.ContainsKey(pMonster.V_ID))
            {
                Debuger.LogError(pMonster.V_ID + "怪物视野内已经存在");
            }
            else
            {
                if (DiscardAddRemoveMonster(pMonster)) { return; }
                // No Refresh is raised here, unlike most enter handlers, so showing the monster is
                // left to the caller.
                this.V_NearMonster.Add(pMonster.V_ID, pMonster);
            }
        }

        /// <summary>
        /// 怪物离开视野
        /// </summary>
        /// <param name="pId">怪物事件ID</param>
        /// <param name="pLeaveStyle">离开效果</param>
        public bool F_OnMonsterLeaveWorld(long pId, EM_MonsterMark pLeaveStyle = EM_MonsterMark.Nothing)
        {


            if (V_NearMonster.ContainsKey(pId))
            {
                // A protected crystal stays in the map yet the method still returns true, so
                // callers cannot tell it from a real removal.
                if (DiscardAddRemoveMonster(V_NearMonster[pId])) { return true; }
                switch (pLeaveStyle)
                {
                    // StartHide removes the entry without a DelMonster event, so any existing view
                    // is not told to go away through this model.
                    case EM_MonsterMark.StartHide:
                        V_NearMonster.Remove(pId);
                        break;
                    default:
                        V_NearMonster.Remove(pId);
                        // Removal happens before the event here, so DelMonster handlers calling
                        // F_GetMonsterInfo get null and a logged warning.
                        Refresh(EM_BattleEventType.DelMonster, new object[] { pId });
                        break;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// 怪物死亡
        /// </summary>
        public bool F_OnMonsterDeadWorld(long pId)
        {
            // Death removes the monster even if it is a protected crystal, because this path does
            // not consult DiscardAddRemoveMonster.
            if (V_NearMonster.ContainsKey(pId))
            {
                V_NearMonster.Remove(pId);
                // DeadMonster is raised after removal, so handlers receive only the id and cannot
                // look the monster up any more.
                Refresh(EM_BattleEventType.DeadMonster, new object[] { pId });
                return true;
            }
            else
            {
                Debuger.LogError("怪物死亡但是没有找到对应怪物Model" + pId);
            }
            return false;

        }

        /// <summary>
        /// 获取怪物
        /// </summary>
        /// <param name="pId"></param>
        /// <returns></returns>
        public Monster F_GetMonsterInfo(long pId)
        {
            if (V_NearMonster.ContainsKey(pId))
            {
                return V_NearMonster[pId];
            }
            // Unlike the other getters, a miss logs a warning, so polling this for ids that may be
            // absent will fill the log.
            Debuger.LogWarning("没有找到指定id为" + pId + "的怪物，是否因为没有收到移除消息");
            return null;
        }
        #endregion

        #region Player
        /// <summary>
        /// 获取玩家
        /// </summary>
        /// <param name="pId"></param>
        /// <returns></returns>
        public Player F_GetPlayerInfo(long pId)
        {
            if (V_NearPlayer.ContainsKey(pId))
            {
                return V_NearPlayer[pId];
            }
            return null;
        }

        /// <summary>
        /// 玩家进入视野
        /// </summary>
        /// <param name="pPlayer"></param>
        public void F_OnPlayerEnterWorld(Player pPlayer)
        {
            // A duplicate enter is logged and the existing Player is kept. The new instance is
            // neither disguised nor stored.
            if (V_NearPlayer.ContainsKey(pPlayer.V_ID))
            {
                Debuger.LogError(pPlayer.V_ID + "玩家已经在视野了，为何还要发送进入？");
            }
            else
            {
                #region 战盟战场，玩家装备替换
                // In the guild battlefield every entering player gets a fixed main-hand and armour
                // model chosen by base job. Mapping through UtilJob.F_GetBaseJob makes all
                // advanced jobs of one line share the same pair.
                if (DungeonMgr.GetInstance().V_Model.V_CurDungeonType == EM_DungeonType.GuildBattleField)
                {
                    Dictionary<EM_EquWearType, int> dic = null;
                    EM_JobSystemType _baseJob = UtilJob.F_GetBaseJob((int)pPlayer.F_GetRealJob());
                    if (_baseJob == EM_JobSystemType.BowmenSystem)
                    {
                        dic = new Dictionary<EM_EquWearType, int>() {
                            { EM_EquWearType.MainHand,331003 },
                            { EM_EquWearType.Armor,433003 }
                        };
                    }
                    else if (_baseJob == EM_JobSystemType.MagicianSystem)
                    {
                        dic = new Dictionary<EM_EquWearType, int>() {
                            { EM_EquWearType.MainHand,321003 },
                            { EM_EquWearType.Armor,423003 }
                        };
                    }
                    else if (_baseJob == EM_JobSystemType.WarriorSystem)
                    {
                        dic = new Dictionary<EM_EquWearType, int>() {
                            { EM_EquWearType.MainHand,311003 },
                                { EM_EquWearType.Armor,413003 }
                        };
                    }
                    else if (_baseJob == EM_JobSystemType.EragonSystem)
                    {
                        dic = new Dictionary<EM_EquWearType, int>() {
                            { EM_EquWearType.MainHand,341003 },
                                { EM_EquWearType.Armor,443003 }
                        };
                    }
                    else
                    {
                        // For a base job outside the four handled ones, dic stays null. The player
                        // is still added below with their own equipment.
                        Debuger.LogError("战盟战场替换装备时，出现基础职业以外的职业，替换战盟装备失败！！");
                    }
                    if (dic != null)
                    {
                        pPlayer.F_DisguisingEquip(dic);
                    }
                }
                #endregion

                // No Refresh is raised on player enter, matching the monster path.
                this.V_NearPlayer.Add(pPlayer.V_ID, pPlayer);
            }
        }

        /// <summary>
        /// 玩家离开视野
        /// </summary>
        /// <param name="id"></param>
        public void F_OnPlayerLeaveWorld(long id)
        {
            if (V_NearPlayer.ContainsKey(id))
            {
                // Removal precedes the DelPlayer event, so handlers cannot look the player up by
                // id.
                V_NearPlayer.Remove(id);
                Refresh(EM_BattleEventType.DelPlayer, new object[] { id });
            }
            else
            {
                Debuger.LogError(id + "玩家已经不再视野了，为何还要发送离开？");
            }
        }

        /// <summary>
        /// Each id goes through F_OnPlayerLeaveWorld, so every id not in view logs an error and the
        /// rest still proceed. A null list throws.
        /// </summary>
        public void F_DelNearPlayer(List<long> pPlayerIdList)
        {
            for (int i = 0; i < pPlayerIdList.Count; i++)
            {
                F_OnPlayerLeaveWorld(pPlayerIdList[i]);
            }
        }

        /// <summary>
        /// 玩家的最新位置
        /// </summary>
        /// <param name="id"></param>
        /// <param name="pos"></param>
        public void F_SetPlayerPosition(long id, Position pos)
        {
            if (this.V_NearPlayer.ContainsKey(id))
            {
                Player player = V_NearPlayer[id];
                // The network position is in pixels and is converted to grid coordinates before it
                // is stored. Players not in view are only logged at normal level.
                player.V_GridPosition = EntityPos.F_Pixel2Grid(pos.x, pos.y);
            }
            else
            {
                Debuger.Log("F_SetPlayerPosition player not find");
            }
        }

        /// <summary>
        /// 改变玩家武器
        /// </summary>
        /// <param name="pPlayerId"></param>
        /// <param name="pModelId"></param>
        public void F_ChangePlayerWeapon(long pPlayerId, int pPos, int pModelId)
        {
            if (V_NearPlayer.ContainsKey(pPlayerId))
            {
                Player curPlayer = V_NearPlayer[pPlayerId];
                // A model id of 0 means unequip: the weapon slot pPos is cleared by passing false
                // and null. Any other id builds a fresh CEquipItem from that id.
                if (pModelId != 0)
                {
                    CEquipItem item = new CEquipItem(pModelId);
                    curPlayer.F_ChangeWeapon(pPos, true, item);
                }
                else
                {
                    curPlayer.F_ChangeWeapon(pPos, false, null);
                }
            }
            else
            {
                Debuger.Log("F_SetPlayerPosition player not find");
            }
        }

        /// <summary>
        /// 改变玩家铠甲
        /// </summary>
        /// <param name="pPlayerId"></param>
        /// <param name="pModelId"></param>
        public void F_ChangePlayerArmor(long pPlayerId, int pModelId)
        {
            if (V_NearPlayer.ContainsKey(pPlayerId))
            {
                Player curPlayer = V_NearPlayer[pPlayerId];
                // Same zero-means-remove rule as F_ChangePlayerWeapon, but armour has no slot
                // argument.
                if (pModelId != 0)
                {
                    CEquipItem item = new CEquipItem(pModelId);
                    curPlayer.F_ChangeArmor(true, item);
                }
                else
                {
                    curPlayer.F_ChangeArmor(false, null);
                }
            }
            else
            {
                Debuger.Log("F_SetPlayerPosition player not find");
            }
        }
        #endregion

        #region Npc

        /// <summary>
        /// Npc进入视野
        /// </summary>
        /// <param name="pNpc"></param>
        public bool F_OnNpcEnterWorld(Npc pNpc)
        {
            // Returns whether the NPC was newly added, letting the caller skip building a view for
            // duplicates. No AddNpc event is raised here.
            if (V_NearNpc.ContainsKey(pNpc.V_ID))
            {
                Debuger.LogError(pNpc.V_ID + "Npc视野内已经存在");
                return false;
            }
            else
            {
                V_NearNpc.Add(pNpc.V_ID, pNpc);
                return true;
            }
        }

        /// <summary>
        /// Npc离开视野
        /// </summary>
        /// <param name="id"></param>
        public void F_OnNpcLeaveWorld(long id)
        {
            if (V_NearNpc.ContainsKey(id))
            {
                // DelNpc fires before removal, so handlers can still read the Npc.
                Refresh(EM_BattleEventType.DelNpc, new object[] { id });
                V_NearNpc.Remove(id);
            }
            else
            {
                Debuger.LogError(id + "Npc不在视野怎么还要删除");
            }
        }

        /// <summary>
        /// 获取Npc
        /// </summary>
        /// <param name="pId"></param>
        /// <returns></returns>
        public Npc F_GetNpcInfo(long pId)
        {
            if (V_NearNpc.ContainsKey(pId))
            {
                return V_NearNpc[pId];
            }
            return null;
        }

        /// <summary>
        /// 刷新幻暗buff数据
        /// </summary>
        /// <param name="id"></param>
        /// <param name="playerIds"></param>
        /// <param name="removeIds"></param>
        public void F_RefreshOblivionBuffInfo(long id ,List<long> playerIds,List<long> removeIds)
        {
            // The NPC is told to refresh using its own id. Players are then flagged from the two
            // lists.
            if (this.V_NearNpc.ContainsKey(id))
            {
                V_NearNpc[id].F_RefreshOblivionData(id);
            }

            // playerIds has no null check and must be non-null, while removeIds may be null or
            // empty.
            for (int i = 0; i < playerIds.Count; i++)
            {
                long _playerId = playerIds[i];
                // The local user is not stored in V_NearPlayer, so its flag is set on BattleMgr's
                // user model. Other ids not in view are ignored.
                if (_playerId == BattleMgr.GetInstance().V_UserModel.V_ID)
                {
                    BattleMgr.GetInstance().V_UserModel.V_IsHasOblivionBuff = true;
                }
                else
                {
                    if (V_NearPlayer.ContainsKey(_playerId))
                    {
                        V_NearPlayer[_playerId].V_IsHasOblivionBuff = true;
                    }
                }
            }

            // Removals run after additions, so an id in both lists ends up false. For example,
            // playerIds {5} with removeIds {5} leaves player 5 without the buff.
            if (removeIds != null && removeIds.Count > 0)
            {
                for (int i = 0; i < removeIds.Count; i++)
                {
                    long _playerId = removeIds[i];
                    if (_playerId == BattleMgr.GetInstance().V_UserModel.V_ID)
                    {
                        BattleMgr.GetInstance().V_UserModel.V_IsHasOblivionBuff = false;
                    }
                    else
                    {
                        if (V_NearPlayer.ContainsKey(_playerId))
                        {
                            V_NearPlayer[_playerId].V_IsHasOblivionBuff = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 清除所有幻暗buff数据
        /// </summary>
        public void F_RemoveAllOblivionBuff()
        {
            // Clears the flag on the local user and on every player currently in view. Players out
            // of view keep whatever flag their stored object had.
            BattleMgr.GetInstance().V_UserModel.V_IsHasOblivionBuff = false;
            foreach (Player item in V_NearPlayer.Values)
            {
                item.V_IsHasOblivionBuff = false;
            }
        }
        #endregion

        #region DropItem

        /// <summary>
        /// 掉落物进入视野
        /// </summary>
        /// <param name="pItem"></param>
        public void F_OnItemEnterWorld(DropItem pItem)
        {
            if (this.V_NearDropItem.ContainsKey(pItem.V_ID))
            {
                Debuger.LogError(pItem.V_ID + "掉落物已经存在");
                return;
            }
            else
            {
                // Two notifications follow the add: the model's own AddDropItem Refresh and a
                // global DropItemShowHide event carrying the id and true, for listeners outside
                // this model.
                V_NearDropItem.Add(pItem.V_ID, pItem);
                Refresh(EM_BattleEventType.AddDropItem, new object[] { pItem.V_ID});
                EventMgr.GetInstance().RaiseEvent(EM_EventType.DropItemShowHide.ToString(), new object[] { pItem.V_ID,true});
            }
        }

        /// <summary>
        /// 掉落物离开视野
        /// </summary>
        /// <param name="id"></param>
        public void F_OnItemLeaveWorld(long id)
        {
            if (V_NearDropItem.ContainsKey(id))
            {
                // DelDropItem fires while the item is still stored. The global hide event is
                // raised after removal.
                Refresh(EM_BattleEventType.DelDropItem, new object[] { id });
                V_NearDropItem.Remove(id);
                EventMgr.GetInstance().RaiseEvent(EM_EventType.DropItemShowHide.ToString(), new object[] { id,false });
            }
            else
            {
                Debuger.LogError(id + "掉落物不存还在怎么还要删除");
            }
        }

        /// <summary>
        /// 获取掉落物
        /// </summary>
        /// <param name="pId"></param>
        /// <returns></returns>
        public DropItem F_GetDropItemInfo(long pId)
        {
            if (V_NearDropItem.ContainsKey(pId))
            {
                return V_NearDropItem[pId];
            }
            return null;
        }

        /// <summary>
        /// 玩家拾取掉落物
        /// </summary>
        /// <param name="list"></param>
        public void F_TakeUpItem(long list)
        {
            // Despite its name, the argument is a single item id. This raises TakeUpItem and a
            // hide event but leaves the entry in V_NearDropItem, so removal must come through
            // F_OnItemLeaveWorld.
            Refresh(EM_BattleEventType.TakeUpItem,new object[] {  list });
            EventMgr.GetInstance().RaiseEvent(EM_EventType.DropItemShowHide.ToString(), new object[] { list, false });
        }
        #endregion


        /// <summary>
        /// 采集侵犯 多人采集
        /// </summary>
        /// <param name="player"></param>
        public bool F_ISGatherAndInvade(Player player)
        {
            // True only when the player is both invading and gathering. Null gives false.
            if (player == null)
            {
                return false;
            }
            return player.V_Invade && player.V_IsGather;
        }
        public void F_ChangePlayerGatherState(long id,bool isGather)
        {
            // Ids not in view are ignored silently. A stored null value is also skipped.
            if (this.V_NearPlayer.ContainsKey(id)&& V_NearPlayer[id]!=null)
            {
                V_NearPlayer[id].V_IsGather = isGather;
            }
        }

        public bool F_PlayerIsMyCamp(Player player)
        {
            // Team membership is decided by the local user. Before a user model exists every
            // player counts as not in the camp.
            User user = BattleMgr.GetInstance().V_UserModel;
            if (user != null)
            {
                return user.IsMyTeamMember(player);
            }
            else
            {
                return false;
            }
        }

        #region 膜拜雕像

        public void F_AddStatue(int idx,WorshipStatueInfo info)
        {
            // A repeated idx keeps the existing model and ignores the new info, and no AddStatue
            // fires.
            if(!V_WorshipModels.ContainsKey(idx))
            {
                WorshipStatueModel model = new WorshipStatueModel(idx, info);
                V_WorshipModels.Add(idx,model);
                Refresh(EM_BattleEventType.AddStatue, new object[] { idx });
            }
            // Runs on every call, including duplicates, so the declaration check always sees the
            // latest statue set.
            ActivityMgr.GetInstance().V_Model.F_CheckStatueDeclaration();
        }

        public void F_RemoveStatue(int idx)
        {
            // Unknown idx is ignored silently. Here removal happens before RemoveStatue fires.
            if (V_WorshipModels.ContainsKey(idx))
            {
                V_WorshipModels.Remove(idx);
                Refresh(EM_BattleEventType.RemoveStatue, new object[] { idx });
            }
        }

        public void F_IsStatueAreaChange(bool v)
        {
            // Notifies this model's own listeners first and then each statue model, all with the
            // same StatueChange flag.
            Refresh(EM_BattleEventType.StatueChange, new object[] { v});
            foreach (WorshipStatueModel val in V_WorshipModels.Values)
            {
                val.Refresh(EM_BattleEventType.StatueChange, new object[] { v });
            }
        }

        public void F_WorshipActivityOpen(bool v)
        {
            // Unlike F_IsStatueAreaChange, only the statue models are notified, although the event
            // type is the same StatueChange.
            foreach (WorshipStatueModel val in V_WorshipModels.Values)
            {
                val.Refresh(EM_BattleEventType.StatueChange, new object[] { v });
            }
        }

        public WorshipStatueModel F_GetStatueModel(int idx)
        {
            if (V_WorshipModels.ContainsKey(idx))
            {
                return V_WorshipModels[idx];
            }
            return null;
        }

        /// <summary>
        /// Clears statue models without raising RemoveStatue, so views tied to them get no removal
        /// notice from this model.
        /// </summary>
        public void RemoveAllWorshipModel()
        {
            V_WorshipModels.Clear();
        }

        #endregion 
    }
}
