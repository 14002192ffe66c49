/*
 * Draws the Titans War minimap: a fixed icon for the local player, plus pooled or cached icons for
 * other players, towers, crystals, wild bosses and ordinary or dragon monsters. Awake subscribes
 * to model events, and each ReceiveMiniMapInfo call reconciles the icons against the position list
 * in the model. Icons that have gone are hidden, or returned to a pool, and the ones still present
 * are moved. Positions arrive in pixels and go through EntityPos.F_Pixel2Grid and then
 * GetPosInMap, which scales grid coordinates into local space under m_IconInMapRoot. Update moves
 * the local player's icon every frame, a click converts the hit point back to a grid cell and
 * walks there, and command or under-attack events play short effects.
 */
using UnityEngine;
using MU.Data.Config;
using MU.Entity;
using Core.MVC;
using MU.Manager;
using MU.Scence.Battle;
using MU.Define;
using MU.Scence.Battle.EntityView;
using MU.Data.Net;
using System.Collections.Generic;
using MU.Tool;
using MU.Effect;

namespace MU.UI.TitansWar
{
    public class PanelTitansMiniMap : View
    {

        /// <summary>
        /// Categories returned by GetMapItemType; they decide which dictionary, pool and template
        /// an entry in the minimap message uses.
        /// </summary>
        public enum MapIconItemType
        {
            Player = 1, // 玩家
            Tower = 2,  // 塔
            Crystal = 3,      // 水晶
            WildBoss = 4,    // 野外 小boss、大boss
            Monster = 5,      // 其他兵
        }


        #region 属性

        /// <summary>
        /// Map config for m_MapId, loaded on first access and cached; V_rate and V_Yrate read its
        /// width and height.
        /// </summary>
        MU.Data.Config.CMap info
        {
            get
            {
                if (m_Map == null)
                {
                    m_Map = DBMgr.GetInstance().V_MapConfigDB.F_GetMapInfo(m_MapId);
                }
                return m_Map;
            }
        }

        /// <summary>
        /// 地图宽
        /// </summary>
        private int v_MapWidth
        {
            // Taken from the map sprite's current size, not from the map config.
            get
            {
                return m_SpMap.width;
            }
        }

        /// <summary>
        /// 地图的高
        /// </summary>
        private int v_MapHeight
        {
            get
            {
                return m_SpMap.height;
            }
        }

        /// <summary>
        /// Read fresh from BattleMgr on each access, so it can be null before the battle view
        /// exists; RefreshUser checks for that.
        /// </summary>
        MU.Scence.Battle.EntityView.UserView userView
        {
            get
            {
                return MU.Scence.Battle.BattleMgr.GetInstance().V_AllViewMgr.V_UserView;
            }
        }

        MU.Entity.User m_User
        {
            get
            {
                return MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel;
            }
        }

        #endregion
        /// <summary>
        /// Classifies a type id in a fixed order: negative ids are players, then crystal, tower and
        /// wild-boss lists are checked, and anything else is a monster. For example, -5 gives
        /// Player, 130064104 gives Tower and 12345 gives Monster.
        /// </summary>
        MapIconItemType GetMapItemType(int typeId)
        {
            // cid都小于0为玩家。如果为一群控制者共同控制时，cid只有一个为正。
            if (typeId < 0)
            {
                return MapIconItemType.Player;
            }
            if (CrystalIdList.Contains(typeId))
            {
                return MapIconItemType.Crystal;
            }
            if (TowerIdList.Contains(typeId))
            {
                return MapIconItemType.Tower;
            }
            if (wildBossIdList.Contains(typeId))
            {
                return MapIconItemType.WildBoss;
            }
            return MapIconItemType.Monster;
        }

        //地图的精灵   
        [SerializeField]
        private UISprite m_SpMap;
        //地图上ICON的根节点
        [SerializeField]
        private Transform m_IconInMapRoot;
        //小地图的朝向 为了让将地图旋转一定的度数
        [SerializeField]
        private float m_MapRota = 0f;
        /// <summary>
        /// Target size of the drawn map; only the y value feeds both scale factors.
        /// </summary>
        [SerializeField]
        private Vector2 m_v2MapSize = new Vector2(420, 550);

        [SerializeField]
        private float m_CampMemCanSeeDis2 = 4f;    // 小地图可显示的队友距离 的平方
        [SerializeField]
        private GameObject friendPlayerTemp;       // 锁定的模板
        [SerializeField]
        private GameObject enemyPlayerTemp;       // 锁定的模板
        [SerializeField]
        private GameObject selfPlayerTemp;       // 锁定的模板

        [SerializeField]
        private GameObject friendMonsterTemp;      // 敌人锁定的模板
        [SerializeField]
        private GameObject enemyMonsterTemp;      // 敌人锁定的模板
        [SerializeField]
        private GameObject dragonMonsterTemp;      // 巨龙模板

        [SerializeField]
        private List<GameObject> BelmezaDefGatherEffs;  // 进攻防守集结特效

        [SerializeField]
        private GameObject mstAppearEff;  // 怪物出现特效

        [SerializeField]
        private GameObject friendCrystalTemp;      // 敌人友军
        [SerializeField]
        private GameObject enemyCrystalTemp;      // 敌人锁定的模板
        [SerializeField]
        private GameObject friendTowerTemp;      // 敌人友军
        [SerializeField]
        private GameObject enemyTowerTemp;      // 敌人锁定的模板

        [SerializeField]
        private GameObject wildBossTemp;      // 敌人锁定的模板

        [SerializeField]
        private GameObject yourCrystalTowerUnderBelmezaEff;  // 水晶被攻击特效
        [SerializeField]
        private float m_CommandsShowTime = 2f;
        /// <summary>
        /// Map config id read by the info property; changing it after the first read of info has no
        /// effect.
        /// </summary>
        [SerializeField]
        private int m_MapId = 200063;

        /// <summary>
        /// Cached instance of the under-attack effect, set by the first effect callback and reused
        /// by every later attack event.
        /// </summary>
        private GameObject myourCrystalTowerUnderBelmezaEff;
        private UISprite m_UserSprite;
        private MU.Data.Config.CMap m_Map;

        /// <summary>
        /// Type-id lookup lists for GetMapItemType, filled in Awake.
        /// </summary>
        private List<int> CrystalIdList = new List<int>();
        private List<int> TowerIdList = new List<int>();
        private List<int> wildBossIdList = new List<int>();
        /// <summary>
        /// Wild-boss icons that match wildBossIdList by index: entry i is shown for the type id at
        /// wildBossIdList[i].
        /// </summary>
        [SerializeField]
        private List<GameObject> m_WildBossList;
        /// <summary>
        /// Monster type ids drawn with the dragon template, parsed from cross-server global config
        /// in Awake.
        /// </summary>
        private List<int> dragonMstIdList = new List<int>();
        [SerializeField]
        private GameObject m_LeftKillDragonEff;
        [SerializeField]
        private GameObject m_RightKillDragonEff;

        private float m_ShowEffTime = 1f;  // 特效显示时间


        //玩家
        private Dictionary<long, GameObject> mEnemyPlayers = new Dictionary<long, GameObject>();
        private Dictionary<long, GameObject> mFriendPlayers = new Dictionary<long, GameObject>();

        //怪物
        private Dictionary<long, GameObject> mFriendMonsters = new Dictionary<long, GameObject>();
        private Dictionary<long, GameObject> mEnemyMonsters = new Dictionary<long, GameObject>();
        private Dictionary<long, GameObject> mDragonMonsters = new Dictionary<long, GameObject>();
        /// <summary>
        /// Hidden monster icons waiting for reuse; ReceiveMiniMapInfo returns icons here and
        /// ProcessOneMapItem takes them from the end.
        /// </summary>
        private List<GameObject> mFriendMonsterPool = new List<GameObject>();
        private List<GameObject> mEnemyMonsterPool = new List<GameObject>();
        private List<GameObject> mDragonMonsterPool = new List<GameObject>();

        //高塔，水晶
        private Dictionary<long, GameObject> mTowerCrystal = new Dictionary<long, GameObject>();

        //野外BOSS
        private Dictionary<long, GameObject> mWildBoss = new Dictionary<long, GameObject>();
        private Color deadColor = Color.black;
        private Color aliveColor = Color.white;

        /// <summary>
        /// Cached scale factors; zero means not yet computed, so a result of zero would be computed
        /// again on every access.
        /// </summary>
        private float rate = 0;
        private float Yrate = 0;

        /// <summary>
        /// Per-message scratch data, cleared by ClearTmpClass before and after each
        /// ReceiveMiniMapInfo pass.
        /// </summary>
        private List<int> monsterIdxs = new List<int>();
        private Dictionary<long, bool> curMonsterIds = new Dictionary<long, bool>();
        private Dictionary<long, bool> curPlayerIds = new Dictionary<long, bool>();
        private Dictionary<long, bool> curTowerCrystalIds = new Dictionary<long, bool>();
        private Dictionary<int, bool> curWildBossIds = new Dictionary<int, bool>();

        private List<long> allMonsterIds = new List<long>();

        //红蓝队的调度，数据会下发两次，如果此处判断进入前，deleteMsg中已经删除怪物并放入缓存，数据更新会找不到怪物需要重新创建
        //必须在此处重新计算，否则玩家后进入小地图时无法显示正确的图标
        private int m_userCamp = -1;
        /// <summary>
        /// Camp of the local player, fetched once; -1 marks it as not yet read.
        /// </summary>
        private int UserCamp
        {
            get
            {
                if (m_userCamp == -1)
                {
                    m_userCamp = TitansWarMgr.GetInstance().V_Model.V_MyCamp;
                }
                return m_userCamp;
            }
        }
        private int m_enemyCamp = -1;
        /// <summary>
        /// Opposite camp: a UserCamp of 1 gives 2, and any other value gives 1.
        /// </summary>
        private int EnemyCamp
        {
            get
            {
                if (m_enemyCamp == -1)
                {
                    m_enemyCamp = (UserCamp == 1) ? 2 : 1;
                }
                return m_enemyCamp;
            }
        }

        #region 公共接口

        /// <summary>
        /// Setup order: binds the model and its events, fills the type-id lists, hides every
        /// template, hooks the map click, then loads the dragon ids.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            //显示，防止卡顿，开启时屏蔽掉
            Init(TitansWarMgr.GetInstance().V_Model);

            BindModel(EM_TitansWarEventType.ReceiveBelmezaDefInfo, ReceiveCommand);
            BindModel(EM_TitansWarEventType.ReceiveCrystalTowerBeBelmeza, ReceiveMonsterBeBelmeza);
            BindModel(EM_TitansWarEventType.ReceiveMiniMapInfo, ReceiveMiniMapInfo);
            BindModel(EM_TitansWarEventType.BigDragonDead, BigDragonBeKilled);

            // Fixed type ids that GetMapItemType checks to pick Crystal, Tower or WildBoss.
            CrystalIdList.Add(330064101);
            CrystalIdList.Add(330064102);
            TowerIdList.Add(130064101);
            TowerIdList.Add(130064102);
            TowerIdList.Add(130064104);
            TowerIdList.Add(130064105);
            wildBossIdList.Add(330064301);
            wildBossIdList.Add(330064302);

            // Templates stay hidden because they are only sources for CloneGameObject, which
            // activates each copy it makes.
            friendCrystalTemp.SetActive(false);
            enemyCrystalTemp.SetActive(false);
            friendTowerTemp.SetActive(false);
            enemyTowerTemp.SetActive(false);
            wildBossTemp.SetActive(false);
            yourCrystalTowerUnderBelmezaEff.SetActive(false);
            friendPlayerTemp.SetActive(false);
            enemyPlayerTemp.SetActive(false);
            friendMonsterTemp.SetActive(false);
            enemyMonsterTemp.SetActive(false);
            dragonMonsterTemp.SetActive(false);
            selfPlayerTemp.SetActive(false);
            mstAppearEff.SetActive(false);
            m_LeftKillDragonEff.SetActive(false);
            m_RightKillDragonEff.SetActive(false);

            // Clicks land on the map sprite's object; ClickMiniMap turns them into a move order.
            UIEventListener.Get(m_SpMap.gameObject).onClick = ClickMiniMap;

            for (int i = 0; BelmezaDefGatherEffs != null && i < BelmezaDefGatherEffs.Count; i++)
            {
                BelmezaDefGatherEffs[i].SetActive(false);
            }
            for (int i = 0; m_WildBossList != null && i < m_WildBossList.Count; i++)
            {
                m_WildBossList[i].SetActive(false);
            }

            dragonMstIdList.Clear();
            // The config string is split on commas and each part parsed with int.Parse, so a part
            // that is not an integer throws here and stops the rest of Awake.
            CCrossworldGlobal dragonMstId = DBMgr.GetInstance().V_CrossServerConfigDB.F_GetCrossGlobalInfo(122);
            if (dragonMstId != null)
            {
                string[] splitId = dragonMstId.q_string_value.Split(',');
                for (int i = 0; i < splitId.Length; ++i)
                {
                    int id = int.Parse(splitId[i]);
                    dragonMstIdList.Add(id);
                }
            }
        }

        private void Update()
        {
            // The player's own icon is moved every frame, independent of minimap messages.
            RefreshUser();
        }

        /// <summary>
        /// Only empties the lookup tables and pools; the icon objects themselves are not destroyed
        /// here.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            mEnemyPlayers.Clear();
            mFriendPlayers.Clear();
            mFriendMonsters.Clear();
            mEnemyMonsters.Clear();
            mDragonMonsters.Clear();
            mTowerCrystal.Clear();
            mWildBoss.Clear();

            mFriendMonsterPool.Clear();
            mEnemyMonsterPool.Clear();
            mDragonMonsterPool.Clear();
        }

        #endregion

        #region 私有接口
        /// <summary>
        /// Resets the per-message scratch collections so that one message's ids never carry into
        /// the next.
        /// </summary>
        void ClearTmpClass()
        {
            monsterIdxs.Clear();
            curMonsterIds.Clear();
            curPlayerIds.Clear();
            curTowerCrystalIds.Clear();
            curWildBossIds.Clear();
            allMonsterIds.Clear();
        }

        void BigDragonBeKilled(params object[] args)
        {
            int killSide = (int)args[0];
            if (killSide == 1)
            {
                // Switching the effect off and then on again restarts it even if it is already
                // showing. A killSide of 1 means the left side and 2 means the right side; any other
                // value is ignored.
                m_LeftKillDragonEff.SetActive(false);
                m_LeftKillDragonEff.SetActive(true);
            }
            else if (killSide == 2)
            {
                m_RightKillDragonEff.SetActive(false);
                m_RightKillDragonEff.SetActive(true);
            }
        }

        /// <summary>
        /// Reconciles the icons with the latest position list in the model. It returns early when
        /// the message or its list is null, in which case every icon keeps its last state.
        /// </summary>
        private void ReceiveMiniMapInfo(params object[] param)
        {
            ResSmallMapMessage msg = TitansWarMgr.GetInstance().V_Model.V_MiniMapInfo;
            //大地图不一定对应大地图
            if (msg == null)
            {
                return;
            }
            List<SmallMapPerson> mapItemList = msg.positions;

            //怪物在循环尾部统一处理
            if (mapItemList == null)
            {
                return;
            }

            ClearTmpClass();
            // Non-monsters are placed at once, while monsters are only recorded and deferred. Each
            // pid can be recorded once per message, because Dictionary.Add throws on a repeated
            // key.
            for (int i = 0; i < mapItemList.Count; i++)
            {
                MapIconItemType itemType = GetMapItemType(mapItemList[i].typeId);
                if (itemType == MapIconItemType.Monster)
                {
                    curMonsterIds.Add(mapItemList[i].pid, true);
                    monsterIdxs.Add(i);
                    continue;
                }
                if (itemType == MapIconItemType.Player)
                {
                    curPlayerIds.Add(mapItemList[i].pid, true);
                }
                else if (itemType == MapIconItemType.Crystal || itemType == MapIconItemType.Tower)
                {
                    curTowerCrystalIds.Add(mapItemList[i].pid, true);
                }
                else if (itemType == MapIconItemType.WildBoss)
                {
                    // Wild bosses are tracked by type id, not pid, because their icons are fixed
                    // slots in m_WildBossList.
                    curWildBossIds.Add(mapItemList[i].typeId, true);
                }
                ProcessOneMapItem(mapItemList[i], itemType);
            }

            //隐藏不显示的怪物
            allMonsterIds = new List<long>(mFriendMonsters.Keys);
            for (int i = 0; i < allMonsterIds.Count; ++i)
            {
                long curid = allMonsterIds[i];
                // A monster absent from this message is hidden, pushed back to its pool and
                // dropped from the lookup table.
                if (!curMonsterIds.ContainsKey(curid))
                {
                    mFriendMonsters[curid].SetActive(false);
                    mFriendMonsterPool.Add(mFriendMonsters[curid]);
                    mFriendMonsters.Remove(allMonsterIds[i]);
                }
            }
            allMonsterIds.Clear();

            allMonsterIds = new List<long>(mEnemyMonsters.Keys);
            for (int i = 0; i < allMonsterIds.Count; ++i)
            {
                long curid = allMonsterIds[i];
                if (!curMonsterIds.ContainsKey(curid))
                {
                    mEnemyMonsters[curid].SetActive(false);
                    mEnemyMonsterPool.Add(mEnemyMonsters[curid]);
                    mEnemyMonsters.Remove(allMonsterIds[i]);
                }
            }
            allMonsterIds.Clear();

            allMonsterIds = new List<long>(mDragonMonsters.Keys);
            for (int i = 0; i < allMonsterIds.Count; ++i)
            {
                long curid = allMonsterIds[i];
                if (!curMonsterIds.ContainsKey(curid))
                {
                    mDragonMonsters[curid].SetActive(false);
                    mDragonMonsterPool.Add(mDragonMonsters[curid]);
                    mDragonMonsters.Remove(allMonsterIds[i]);
                }
            }

            //处理删除掉的怪物，再处理新怪物
            for (int i = 0; i < monsterIdxs.Count; ++i)
            {
                ProcessOneMapItem(mapItemList[monsterIdxs[i]], MapIconItemType.Monster);
            }

            // Players and towers or crystals are only hidden, not removed, so the loops never
            // change the dictionaries they walk.
            Dictionary<long, GameObject>.Enumerator enemyPlayerEnum = mEnemyPlayers.GetEnumerator();
            while (enemyPlayerEnum.MoveNext())
            {
                KeyValuePair<long, GameObject> curObj = enemyPlayerEnum.Current;
                if (!curPlayerIds.ContainsKey(curObj.Key))
                {
                    curObj.Value.SetActive(false);
                }
            }
            enemyPlayerEnum.Dispose();

            Dictionary<long, GameObject>.Enumerator friendPlayerEnum = mFriendPlayers.GetEnumerator();
            while (friendPlayerEnum.MoveNext())
            {
                KeyValuePair<long, GameObject> curObj = friendPlayerEnum.Current;
                if (!curPlayerIds.ContainsKey(curObj.Key))
                {
                    curObj.Value.SetActive(false);
                }
            }
            friendPlayerEnum.Dispose();

            Dictionary<long, GameObject>.Enumerator towerCrystalEnum = mTowerCrystal.GetEnumerator();
            while (towerCrystalEnum.MoveNext())
            {
                KeyValuePair<long, GameObject> curObj = towerCrystalEnum.Current;
                if (!curTowerCrystalIds.ContainsKey(curObj.Key))
                {
                    curObj.Value.SetActive(false);
                }
            }
            towerCrystalEnum.Dispose();

            // Each wild-boss slot whose type id is missing from the message is hidden. The bounds
            // check covers a list shorter than wildBossIdList.
            for (int i = 0; i < wildBossIdList.Count; ++i)
            {
                if (!curWildBossIds.ContainsKey(wildBossIdList[i]))
                {
                    if (i < m_WildBossList.Count)
                    {
                        m_WildBossList[i].SetActive(false);
                    }
                }
            }
            ClearTmpClass();
        }

        /// <summary>
        /// Finds or creates the icon for one entry and places it. Nothing is drawn while the local
        /// user id is not positive, or for the user's own pid, because RefreshUser draws that icon.
        /// </summary>
        private void ProcessOneMapItem(SmallMapPerson mapItemInfo, MapIconItemType iconType)
        {
            long pid = mapItemInfo.pid;
            if (BattleMgr.GetInstance().V_UserModel.V_ID <= 0 || BattleMgr.GetInstance().V_UserModel.V_ID == pid)
            {
                return;
            }
            GameObject curObj = null;
            if (iconType == MapIconItemType.Player)
            {
                GameObject objPlayer = null;
                bool isfriend = false;
                // Friend or enemy is decided by comparing the player's camp with UserCamp. Only
                // the dictionary for that side is searched, and a hidden icon found there is shown
                // again.
                if (UserCamp == TitansWarMgr.GetInstance().V_Model.F_GetPlayerCamp(pid))
                {
                    isfriend = true;
                    if (mFriendPlayers.TryGetValue(pid, out objPlayer) && !objPlayer.activeSelf)
                    {
                        objPlayer.SetActive(true);
                    }
                }
                else if (mEnemyPlayers.TryGetValue(pid, out objPlayer) && !objPlayer.activeSelf)
                {
                    objPlayer.SetActive(true);
                }
                // With no icon on that side, a new one is cloned and given the sprite "head_" plus
                // the job id, for example "head_3" for job 3.
                if (objPlayer == null)
                {
                    int jobId = TitansWarMgr.GetInstance().V_Model.F_GetPlayerJob(pid);
                    objPlayer = CloneGameObject(isfriend ? friendPlayerTemp : enemyPlayerTemp);

                    UISprite sprPlayer = objPlayer.GetComponent<UISprite>();
                    string headSpriteName = "head_" + jobId;
                    if (sprPlayer != null)
                    {
                        sprPlayer.spriteName = headSpriteName;
                    }

                    if (isfriend)
                    {
                        mFriendPlayers.Add(pid, objPlayer);
                    }
                    else
                    {
                        mEnemyPlayers.Add(pid, objPlayer);
                    }
                }
                curObj = objPlayer;
            }
            else if (iconType == MapIconItemType.Crystal || iconType == MapIconItemType.Tower)
            {
                // Entries with no monster config are skipped, so they get no icon.
                MU.Data.Config.CMonster towerCrystal = DBMgr.GetInstance().V_MapConfigDB.F_GetMapMonsterInfo(mapItemInfo.typeId);
                if (towerCrystal == null)
                {
                    return;
                }
                if (mTowerCrystal.ContainsKey(pid))
                {
                    curObj = mTowerCrystal[pid];
                    if (!curObj.activeSelf)
                    {
                        curObj.SetActive(true);
                    }
                }
                else
                {
                    // Tower and crystal templates are picked by comparing q_camp with
                    // UserCamp. The icon is created once per pid and reused after that.
                    bool isFriend = (towerCrystal.q_camp == UserCamp);
                    GameObject iconTemp = null;
                    if (iconType == MapIconItemType.Crystal)
                    {
                        iconTemp = isFriend ? friendCrystalTemp : enemyCrystalTemp;
                    }
                    else
                    {
                        iconTemp = isFriend ? friendTowerTemp : enemyTowerTemp;
                    }
                    GameObject res = CloneGameObject(iconTemp);
                    //将生成的miniMap上怪物图标放在map上的管理列表里
                    mTowerCrystal.Add(pid, res);
                    curObj = res;
                }
            }
            else if (iconType == MapIconItemType.WildBoss)
            {
                // The type id is known to be in wildBossIdList here, so idx is a valid index into
                // that list. The appear effect plays only when the slot goes from hidden to shown.
                int idx = wildBossIdList.IndexOf(mapItemInfo.typeId);
                if (idx < m_WildBossList.Count && !m_WildBossList[idx].gameObject.activeSelf)
                {
                    // The coordinates are copied into locals so the effect callback positions the
                    // effect where the boss first appeared.
                    float mstPositX = mapItemInfo.position.x;
                    float mstPositY = mapItemInfo.position.y;

                    EffectMgr.GetInstance().F_PlayUIEffect(mstAppearEff.transform.parent.gameObject, mstAppearEff, 4f, (Object eff) =>
                    {
                        if (this != null && eff != null)
                        {
                            GameObject go = eff as GameObject;
                            if (this == null)
                            {
                                Destroy(go);
                                return;
                            }
                            go.transform.localPosition = GetPosInMap(EntityPos.F_Pixel2Grid(mstPositX, mstPositY));
                        }
                    });


                    m_WildBossList[idx].SetActive(true);
                }
                // This type id's pid is stored on the model as V_BigDragonID.
                if (mapItemInfo.typeId == 330064302)
                {
                    TitansWarMgr.GetInstance().V_Model.V_BigDragonID = mapItemInfo.pid;
                }
            }
            else
            {
                // Ordinary monsters: dragon ids take priority over camp, and otherwise q_camp
                // against UserCamp picks the friend or enemy pool.
                MU.Data.Config.CMonster monster = DBMgr.GetInstance().V_MapConfigDB.F_GetMapMonsterInfo(mapItemInfo.typeId);
                if (monster == null)
                {
                    return;
                }

                GameObject objItem = null;
                bool goFriend = false;
                bool isDragon = false;

                if (dragonMstIdList.Contains(mapItemInfo.typeId))
                {
                    isDragon = true;
                    if (mDragonMonsters.ContainsKey(pid) && mDragonMonsters.TryGetValue(pid,out objItem) && !objItem.activeSelf)
                    {
                        objItem.SetActive(true);
                    }
                }
                else if (UserCamp == monster.q_camp)
                {
                    goFriend = true;
                    if (mFriendMonsters.ContainsKey(pid) && mFriendMonsters.TryGetValue(pid,out objItem)  && !objItem.activeSelf)
                    {
                        objItem.SetActive(true);
                    }
                }
                else
                {
                    if (mEnemyMonsters.ContainsKey(pid) && mEnemyMonsters.TryGetValue(pid, out objItem) && !objItem.activeSelf)
                    {
                        objItem.SetActive(true);
                    }
                }
                // With no existing icon, the chosen pool is topped up when empty and its last
                // entry is taken. Taking from the end makes the removal cheap.
                if (objItem == null)
                {
                    if (isDragon)
                    {
                        if (mDragonMonsterPool.Count == 0)
                        {
                            CheckMonsterPool(true, true);
                        }
                    }
                    else if (goFriend && mFriendMonsterPool.Count == 0)
                    {
                        CheckMonsterPool(false, true);
                    }
                    else if (!goFriend && mEnemyMonsterPool.Count == 0)
                    {
                        CheckMonsterPool(false, false);
                    }
                    List<GameObject> mstPool = isDragon ? mDragonMonsterPool : ((goFriend) ? mFriendMonsterPool : mEnemyMonsterPool);
                    objItem = mstPool[mstPool.Count - 1];
                    objItem.SetActive(true);
                    mstPool.RemoveAt(mstPool.Count - 1);

                    // Dragon icons also get a head texture from the monster config's q_head_resid
                    // when that value is not empty.
                    if (isDragon)
                    {
                        mDragonMonsters.Add(pid, objItem);
                        UITexture sprMst = objItem.GetComponent<UITexture>();
                        if (sprMst != null)
                        {
                            Data.Config.CMonster dragonStat = DBMgr.GetInstance().V_MapConfigDB.F_GetMonsterById(mapItemInfo.typeId);
                            if (dragonStat != null)
                            {
                                string headSpriteName = dragonStat.q_head_resid;
                                if (!string.IsNullOrEmpty(headSpriteName))
                                {
                                    TextureAtlas.GetInstance().F_SetTexture(sprMst, EM_ResPathStyle.MonsterHeadIcon, headSpriteName);
                                }
                            }
                        }
                    }
                    else if (goFriend)
                    {
                        mFriendMonsters.Add(pid, objItem);
                    }
                    else
                    {
                        mEnemyMonsters.Add(pid, objItem);
                    }
                }

                curObj = objItem;

            }
            // Every branch that produced an icon moves it. The wild-boss branch leaves curObj
            // null, because its slots keep the position they already have.
            if (curObj != null)
            {
                SetObjPos(curObj, EntityPos.F_Pixel2Grid(mapItemInfo.position.x, mapItemInfo.position.y));
            }
        }

        //检测是否需要重新生成怪物池
        private void CheckMonsterPool(bool isDragonMst, bool friend)
        {
            List<GameObject> mstPool = null;
            GameObject mstTemp = null;
            if (isDragonMst)
            {
                mstPool = mDragonMonsterPool;
                mstTemp = dragonMonsterTemp;
            }
            else if (friend)
            {
                mstPool = mFriendMonsterPool;
                mstTemp = friendMonsterTemp;
            }
            else
            {
                mstPool = mEnemyMonsterPool;
                mstTemp = enemyMonsterTemp;
            }
            if (mstPool.Count < 5)
            {
                for (int i = 0; i < 5; ++i)
                {
                    // CloneGameObject activates each copy, so the copy is hidden again before it
                    // waits in the pool.
                    GameObject mstIcon = CloneGameObject(mstTemp);
                    mstIcon.SetActive(false);
                    mstPool.Add(mstIcon);
                }
            }
        }

        /// <summary>
        /// Reduces to m_v2MapSize.y / q_map_height, the same value as V_Yrate, so both axes scale
        /// equally. For example, a 200 by 100 map with size.y 550 gives (2 × 550) / 200 = 5.5, and
        /// 550 / 100 = 5.5.
        /// </summary>
        private float V_rate
        {
            get
            {
                if (rate == 0)
                {
                    rate = info.q_map_width / (float)info.q_map_height;
                    rate = (rate * m_v2MapSize.y) / info.q_map_width;
                }
                return rate;
            }
        }


        private float V_Yrate
        {
            get
            {
                if (Yrate == 0)
                {
                    // Float division, because m_v2MapSize.y is a float; q_map_height of 0 would
                    // give infinity.
                    Yrate = m_v2MapSize.y / info.q_map_height;
                }
                return Yrate;
            }
        }


        /// <summary>
        /// Grid to local map position under m_IconInMapRoot, with z = 0. For example, grid (10, 20)
        /// at a rate of 5.5 becomes (55, 110, 0).
        /// </summary>
        private Vector3 GetPosInMap(Vector2 gridPos)
        {
            float xPos = V_rate * gridPos.x;
            float YPos = V_Yrate * gridPos.y;
            Vector3 v3Temp = new Vector3(xPos, YPos, 0);
            return v3Temp;
        }

        /// <summary>
        /// 获得鼠标在地图上的坐标，ugui左下角为(0,0);
        /// </summary>
        /// <param name="pMousePos"></param>
        private Vector2 GetGridOfMouseClick(Vector3 pMousePos)
        {
            Vector2 posGrid = Vector2.zero;

            // Casts a ray from the UI camera through the screen point. A miss leaves the result at
            // (0, 0).
            Ray ray = UICamera.mainCamera.ScreenPointToRay(pMousePos);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                // The inverse of GetPosInMap: the hit point is taken into the icon root's local
                // space and divided by the rates. For example, a local point (55, 110) at 5.5
                // gives grid (10, 20).
                Vector3 temp = m_IconInMapRoot.transform.InverseTransformPoint(hit.point);
                posGrid.y = temp.y / V_Yrate;
                posGrid.x = temp.x / V_rate;
            }

            return posGrid;
        }

        /// <summary>
        /// 设置图标的点 通过格子坐标设置
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="posOfGrid"></param>
        private void SetObjPos(GameObject obj, Vector2 gridPos)
        {
            Vector3 posInMap = GetPosInMap(gridPos);
            obj.transform.localPosition = posInMap;
        }

        /// <summary>
        /// 将模板复制一份
        /// </summary>
        private GameObject CloneGameObject(GameObject obj)
        {
            // Each copy is put under the icon root with unit scale, so GetPosInMap's local
            // coordinates apply to it directly.
            GameObject result = GameObject.Instantiate(obj);
            result.transform.parent = m_IconInMapRoot;
            result.transform.localScale = Vector3.one;

            result.SetActive(true);
            return result;
        }

        /// <summary>
        /// ugui鼠标左键点击移动
        /// </summary>
        /// <param name="go"></param>
        void ClickMiniMap(GameObject go)
        {
            // A result of exactly (0, 0) is treated as no hit, so a click on grid origin is also
            // ignored.
            Vector2 posGrid = GetGridOfMouseClick(Input.mousePosition);
            if (posGrid != Vector2.zero)
            {
                // Auto-fight is switched off before the move order is given to the player view.
                Vector3 temp = EntityPos.F_Grid2World(posGrid);
                if (BattleMgr.GetInstance().V_UserModel.V_AutoFightState == true)
                {
                    BattleMgr.GetInstance().V_UserModel.V_AutoFightState = false;
                }
                userView.F_Move(temp);   // 玩家的位置
            }
        }

        /// <summary>
        /// Plays the command effect for the given player. param[0] must box a long and param[1] an
        /// int, or the casts throw.
        /// </summary>
        void ReceiveCommand(params object[] param)
        {
            long playerId = (long)param[0];
            int cmdType = (int)param[1]; //1 进攻 2 防守 3 集结

            // cmdType selects BelmezaDefGatherEffs[cmdType - 1]. Values below 1 or beyond the list
            // length are ignored.
            if (cmdType < 1 || cmdType > BelmezaDefGatherEffs.Count)
            {
                return;
            }

            GameObject eff = BelmezaDefGatherEffs[cmdType - 1]; // 战斗指示器的类型

            // The effect is placed in the callback at the player's grid at that moment, or
            // destroyed if that player has no view.
            EffectMgr.GetInstance().F_PlayUIEffect(m_IconInMapRoot.gameObject, eff, m_CommandsShowTime, (Object obj) =>
            {
                if (this != null && obj != null)
                {
                    GameObject go = obj as GameObject;

                    MU.Scence.Battle.EntityView.PlayerView targetPlayer = null;
                    if (playerId == BattleMgr.GetInstance().V_UserModel.V_ID)
                    {
                        targetPlayer = userView;
                    }
                    else
                    {
                        targetPlayer = BattleMgr.GetInstance().V_AllViewMgr.V_PlayerListView.F_GetPlayerById(playerId);
                    }
                    if (targetPlayer == null)
                    {
                        Destroy(go);
                        return;
                    }
                    go.transform.localPosition = GetPosInMap(targetPlayer.V_EntityPos.V_Grid);
                }
            }
            );
        }

        /// <summary>
        /// 当有城墙、矿石、野外boss被攻击，地图上给个光圈攻击提示
        /// </summary>
        /// <param name="args"></param>
        void ReceiveMonsterBeBelmeza(params object[] param)
        {
            int posX = (int)param[0];
            int posY = (int)param[1];

            // Once an instance is cached it is moved, and switched off and on to restart it,
            // instead of playing a new effect.
            if (myourCrystalTowerUnderBelmezaEff != null)
            {
                if (this == null)
                {
                    return;
                }
                myourCrystalTowerUnderBelmezaEff.transform.localPosition = GetPosInMap(EntityPos.F_Pixel2Grid(posX, posY));
                myourCrystalTowerUnderBelmezaEff.SetActive(false);
                myourCrystalTowerUnderBelmezaEff.SetActive(true);
                return;
            }

            // The first event plays the template through EffectMgr. The callback caches the
            // resulting instance, and an extra instance arriving after one is cached is destroyed.
            EffectMgr.GetInstance().F_PlayUIEffect(yourCrystalTowerUnderBelmezaEff.transform.parent.gameObject, yourCrystalTowerUnderBelmezaEff, m_ShowEffTime, (Object obj) =>
            {
                if (this != null && obj != null)
                {

                    GameObject go = obj as GameObject;
                    if (myourCrystalTowerUnderBelmezaEff != null)
                    {
                        Destroy(go);
                    }
                    else
                    {
                        myourCrystalTowerUnderBelmezaEff = go;
                    }

                    if (this == null)
                    {
                        return;
                    }
                    myourCrystalTowerUnderBelmezaEff.transform.localPosition = GetPosInMap(EntityPos.F_Pixel2Grid(posX, posY));
                    myourCrystalTowerUnderBelmezaEff.SetActive(false);
                    myourCrystalTowerUnderBelmezaEff.SetActive(true);
                }
            }
            );
        }

        /// <summary>
        /// 刷新玩家在小地图的图标和位置
        /// </summary>
        /// <param name="args"></param>
        private void RefreshUser()
        {
            if (userView == null)
            {
                return;
            }

            if (m_UserSprite == null)
            {
                // The self icon is the template itself, not a clone, and Awake hides it until this
                // point.
                if (!selfPlayerTemp.activeSelf)
                {
                    selfPlayerTemp.SetActive(true);
                }
                EM_JobType pJobType = MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel.F_GetRealJob();
                m_UserSprite = selfPlayerTemp.GetComponent<UISprite>();
                string headSpriteName = "head_" + (int)pJobType;
                if (m_UserSprite == null)
                {
                    return;
                }
                m_UserSprite.spriteName = headSpriteName;
            }

            // Reached when the template has no UISprite; the icon is then left unpositioned each
            // frame.
            if (m_UserSprite == null)
            {
                return;
            }

            // The icon is black while dead. White is only reassigned when the colour differs, to
            // restore it after death.
            bool isDead = userView.F_IsDead();
            if (isDead)
            {
                m_UserSprite.color = deadColor;
            }
            else if (m_UserSprite.color != aliveColor)
            {
                m_UserSprite.color = aliveColor;
            }

            SetObjPos(selfPlayerTemp, userView.V_EntityPos.V_Grid);  // 将算出来的x，y值赋给地图上的ICON
        }
        #endregion

        /// <summary>
        /// True only for type ids in wildBossIdList.
        /// </summary>
        bool IsMonsterAppearToShowEff(int typeId)
        {
            if (wildBossIdList.Contains(typeId))
            {
                return true;
            }
            return false;
        }

    }
}
