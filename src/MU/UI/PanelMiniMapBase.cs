/*
 * Draws a battle minimap: icons for the local user, other players and monsters are cloned from
 * hidden templates under one icon root, and each is placed by scaling the entity's grid
 * coordinates into the map's local space. Update drives timed passes: players refresh on a short
 * interval and monsters on a longer one, the user's icon refreshes every frame, and a cleanup pass
 * destroys or grays icons whose entities have left the battle's view lists. Icons are kept per id
 * in dictionaries split by camp. Friendly icons show whenever their show rule allows, while enemy
 * icons show only when within a squared distance of a living friendly icon, or for monsters when
 * the always-see or gray-only rules apply. Subclasses adjust visibility, templates and effects
 * through the protected virtual hooks. Clicking the map converts the hit point back to a grid cell
 * and moves the user there, and a command event plays a marker effect at a player's map position.
 */
using System.Collections.Generic;
using MU.Scence.Battle.EntityView;
using UnityEngine;
using System.Linq;
using MU.Data.Config;
using MU.Define;
using MU.Effect;
using MU.Entity;
using MU.Manager;
using MU.Scence.Battle;

namespace MU.UI
{
    /// <summary>
    /// Base minimap view whose visibility rules are the protected virtual hooks, so a map-specific
    /// subclass changes which icons appear without touching the refresh loop.
    /// </summary>
    public class PanelMiniMapBase : Core.MVC.View
    {
        #region 配置
        /// <summary>
        /// Templates are deactivated in Awake and only ever cloned, except selfPlayerTemp, which is
        /// itself the user's live icon and is never cloned.
        /// </summary>
        [SerializeField] private GameObject friendPlayerTemp = null;
        [SerializeField] private GameObject enemyPlayerTemp = null;
        [SerializeField] private GameObject selfPlayerTemp = null;
        [SerializeField] private GameObject friendMonsterTemp = null;
        [SerializeField] private GameObject enemyMonsterTemp = null;
        /// <summary>
        /// Indexed 1-based by ReceiveCommand, so the effect for command index n is the element at n
        /// - 1.
        /// </summary>
        [SerializeField] private List<GameObject> BelmezaDefGatherEffs = null; //1:攻击 2：防御 3：集合
        [SerializeField] private GameObject mstAppearEff = null;
        [SerializeField] private UISprite m_SpMap = null;
        [SerializeField] private Transform m_IconInMapRoot = null;
        /// <summary>
        /// Compared with sqrMagnitude, so the default 4 means a real distance of 2 local minimap
        /// units between icon positions.
        /// </summary>
        [SerializeField] private float m_CampMemCanSeeDis2 = 4;
        /// <summary>
        /// Only the y component enters the scale factors: the map's full config height is stretched
        /// to this many minimap units, e.g. height 100 with y 550 gives 5.5 units per grid cell.
        /// </summary>
        [SerializeField] private Vector2 m_v2MapSize = new Vector2(420, 550);
        [SerializeField] private float m_CommandsShowTime = 2;
        [SerializeField] private int m_MapId = 200063;
        [SerializeField] private float m_MapRota = 0; // 地图整体顺时针旋转角度（从摄像机方向看上去
        private CMap m_Map = null;
        /// <summary>
        /// Lazily loads the map config for m_MapId on first access and caches it; the scale factors
        /// below read its width and height through this.
        /// </summary>
        private CMap info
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
        #endregion

        #region 私有变量
        //数据
        private Dictionary<long, GameObject> mPlayers = new Dictionary<long, GameObject>();
        private Dictionary<long, GameObject> mFriendPlayers = new Dictionary<long, GameObject>();
        private Dictionary<long, GameObject> mMonsters = new Dictionary<long, GameObject>();
        private Dictionary<long, GameObject> mFriendMonsters = new Dictionary<long, GameObject>();
        private Dictionary<long, GameObject> mNoFriendMonsters = new Dictionary<long, GameObject>();
        private float mLastRefreshTime = 0f;
        private float mLastDelNonExistTime = 0f;
        private float mLastRefreshPlayerTime = 0f;
        private UISprite m_UserSprite = null;
        /// <summary>
        /// Ids of monsters created while IsJustGray held; when such a monster leaves the view list,
        /// its icon is tinted deadColor and kept instead of destroyed.
        /// </summary>
        private List<long> m_NeedGrayIds = new List<long>();
        
        /// <summary>
        /// Dead icons are tinted black and living ones white; IsNearMyCampMember compares against
        /// aliveColor exactly, so only white friendly icons can reveal enemies.
        /// </summary>
        private Color deadColor = Color.black;
        private Color aliveColor = Color.white;
        #endregion
        
        #region 缓存数据
        /// <summary>
        /// Intervals in seconds, compared against Time.time in Update; subclasses can change them.
        /// </summary>
        protected float RefreshInternal = 0.30f;
        protected float RefreshPlayerInternal = 0.1f;
        protected float DelNonExistInternal = 0.5f;
        #endregion
        
        #region 通用功能接口
        
        private int v_MapWidth
        {
            get { return m_SpMap.width; }
        }
        private int v_MapHeight
        {
            get { return m_SpMap.height; }
        }

        private UserView userView
        {
            get { return BattleMgr.GetInstance().V_AllViewMgr.V_UserView; }
        }

        private User m_User
        {
            get { return BattleMgr.GetInstance().V_UserModel; }
        }

        /// <summary>
        /// 获取怪物模板预制体
        /// </summary>
        /// <param name="typeId">怪物typeId</param>
        /// <param name="isFriend">是否是我阵营</param>
        /// <returns></returns>
        protected virtual GameObject GetMonsterTemp(int typeId, bool isFriend)
        {
            if (isFriend)
            {
                return friendMonsterTemp;
            }
            return enemyMonsterTemp;
        }

        /// <summary>
        /// 是否只需要灰掉即可，无需删除
        /// </summary>
        /// <param name="typeId"></param>
        /// <returns></returns>
        protected virtual bool IsJustGray(int typeId)
        {
            return false;
        }
        
        /// <summary>
        /// 怪物按规则判断是否显示（例如满足特定条件之后怪物才可出现在小地图中）
        /// </summary>
        /// <param name="monster">怪物</param>
        /// <param name="typeId">怪物typeId</param>
        /// <param name="isFriend">是否是我阵营</param>
        /// <returns>是否显示</returns>
        protected virtual bool IsMonsterShow(Monster monster, int typeId, bool isFriend)
        {
            var hp = monster.F_GetProperty(EM_Property.HP);
            if (hp <= 0)
            {
                // hp小于0就不处理了
                return false;
            }
            return true;
        }

        /// <summary>
        /// 玩家按规则判断是否显示（例如满足特定条件之后玩家才可出现在小地图中）
        /// </summary>
        /// <param name="Id">玩家Id</param>
        /// <returns></returns>
        protected virtual bool IsPlayerShow(long Id, bool isFriend)
        {
            return true;
        }

        /// <summary>
        /// 怪物按规则判断是否需要设置小地图坐标 用于客户端逻辑，有些怪物不需要再服务器移动后刷新小地图坐标
        /// </summary>
        /// <param name="typeId">怪物typeId</param>
        /// <returns></returns>
        protected virtual bool MonsterNeedSetPos(int typeId)
        {
            return true;
        }

        /// <summary>
        /// 怪物按规则判断是否是一直显示的（默认是根据和我方小兵距离来显示怪物）
        /// </summary>
        /// <param name="typeId">怪物typeId</param>
        /// <returns></returns>
        protected virtual bool IsMonsterAlwaysSee(int typeId)
        {
            return false;
        }

        /// <summary>
        /// 怪物出现的时候要播什么动画 出现动画怪头顶出现！目前只有光之魂用到了
        /// </summary>
        /// <param name="typeId">怪物typeId</param>
        /// <returns></returns>
        protected virtual bool IsMonsterAppearToShowEff(int typeId)
        {
            return false;
        }

        #endregion

        /// <summary>
        /// Hides all templates so that only clones (activated in CloneGameObject) and the self icon
        /// (activated in RefreshUser) appear, and wires the map sprite's click to ClickMiniMap.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            friendPlayerTemp.SetActive(false);
            enemyPlayerTemp.SetActive(false);
            friendMonsterTemp.SetActive(false);
            enemyMonsterTemp.SetActive(false);
            selfPlayerTemp.SetActive(false);
            mstAppearEff.SetActive(false);
            UIEventListener.Get(m_SpMap.gameObject).onClick = ClickMiniMap;
            // The null check inside the loop condition lets the effect list be left unassigned
            // without throwing.
            for (int i = 0; BelmezaDefGatherEffs != null && i < BelmezaDefGatherEffs.Count; i++)
            {
                BelmezaDefGatherEffs[i].SetActive(false);
            }
            // Zeroed timestamps make the first Update run the refresh passes right away, since
            // Time.time minus zero exceeds the intervals once the game is past them.
            mLastRefreshTime = 0;
            mLastDelNonExistTime = 0;
        }
        
        /// <summary>
        /// 点击小地图
        /// </summary>
        /// <param name="go"></param>
        private void ClickMiniMap(GameObject go)
        {
            // GetGridOfMouseClick returns Vector2.zero when the ray hits nothing, so that value
            // means no target; a hit that maps exactly to grid (0,0) is treated the same way and
            // ignored.
            Vector2 v = GetGridOfMouseClick(UnityEngine.Input.mousePosition);
            if(v != Vector2.zero)
            {
                Vector3 v3 = EntityPos.F_Grid2World(v);
                userView.F_Move(v3, 0);
            }
        }

        #region UnityAPI
        /// <summary>
        /// Each pass runs once its interval has elapsed since its recorded time; RefreshPlayers and
        /// RefreshMonsters stamp that time on entry, while the user's own icon is refreshed every
        /// frame.
        /// </summary>
        private void Update()
        {
            if (Time.time - mLastDelNonExistTime > DelNonExistInternal)
            {
                DelNonExist();
            }
            if (Time.time - mLastRefreshTime > RefreshInternal)
            {
                RefreshMonsters();
            }
            if (Time.time - mLastRefreshPlayerTime > RefreshPlayerInternal)
            {
                RefreshPlayers();
            }
            RefreshUser();
        }

        /// <summary>
        /// Destroys every cloned icon held in the four player and monster dictionaries, skipping
        /// entries whose object Unity has already destroyed.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            foreach (var obj in mPlayers)
            {
                if (obj.Value != null)
                {
                    Destroy(obj.Value);
                }
            }
            
            mPlayers.Clear();
            
            foreach (var obj in mFriendPlayers)
            {
                if (obj.Value != null)
                {
                    Destroy(obj.Value);
                }
            }
            mFriendPlayers.Clear();
            foreach (var obj in mMonsters)
            {
                if (obj.Value != null)
                {
                    Destroy(obj.Value);
                }
            }
            
            mMonsters.Clear();
        
            foreach (var obj in mFriendMonsters)
            {
                if (obj.Value != null)
                {
                    Destroy(obj.Value);
                }
            }
			mFriendMonsters.Clear();
        }
        #endregion
        
        
        
        /// <summary>
        /// 接收指挥官指令
        /// </summary>
        /// <param name="param"></param>
        protected void ReceiveCommand(params object[] param)
        {
            long playerId = (long) param[0];
            int index = (int) param[1];
            if (index < 1 || index > BelmezaDefGatherEffs.Count)
            {
                return;
            }
            GameObject effPre = BelmezaDefGatherEffs[index - 1];
            // The effect is spawned under the icon root, so the callback can position it with the
            // same GetPosInMap coordinates as the icons.
            EffectMgr.GetInstance().F_PlayUIEffect(m_IconInMapRoot.gameObject, effPre, m_CommandsShowTime,
                (obj) =>
                {
                    // Unity's overloaded null check on this catches a panel destroyed before the
                    // effect finished loading.
                    if (this != null && obj != null)
                    {
                        GameObject go = obj as GameObject;
                        PlayerView pView = null;
                        // The local user is not in the player list view, so its view is taken from
                        // userView instead.
                        if (playerId == BattleMgr.GetInstance().V_UserModel.V_ID)
                        {
                            pView = userView;
                        }
                        else
                        {
                            pView = BattleMgr.GetInstance().V_AllViewMgr.V_PlayerListView.F_GetPlayerById(playerId);
                        }
                        // If the player is gone by the time the effect spawns, the effect is
                        // destroyed instead of being left at the origin.
                        if (pView == null)
                        {
                            Destroy(go);
                            return;
                        }
                        go.transform.localPosition = GetPosInMap(pView.V_EntityPos.V_Grid);
                    }
                });
        }

        /// <summary>
        /// 刷新所有玩家
        /// </summary>
        private void RefreshPlayers()
        {
            mLastRefreshPlayerTime = Time.time;
            // Every player view is refreshed, including ones hidden by IsPlayerShow, so a hidden
            // player's icon is deactivated on each pass.
            var playerViewDict = BattleMgr.GetInstance().V_AllViewMgr.V_PlayerListView.V_PlayerViewDict;
            foreach (var p in playerViewDict)
            {
                RefreshPlayer(p.Value);
            }
        }

        /// <summary>
        /// 刷新所有怪物
        /// </summary>
        private void RefreshMonsters()
        {
            mLastRefreshTime = Time.time;
            // Walks the live monster views; icons of monsters no longer listed are handled by
            // DelNonExist, not here.
            var monsterDic = BattleMgr.GetInstance().V_AllViewMgr.V_MonsterListView.V_DicMonsterView;
            foreach (var m in monsterDic)
            {
                RefreshMonster(m.Value);
            }
        }
        /// <summary>
        /// 移除已不存在的怪物或玩家
        /// </summary>
        private List<long> delList = new List<long>();
        private List<long> grayList = new List<long>();
        /// <summary>
        /// Each section compares an icon dictionary with the live view dictionary; missing players
        /// are always destroyed and removed, while missing monsters listed in m_NeedGrayIds stay in
        /// their dictionary with a black tint.
        /// </summary>
        private void DelNonExist()
        {
            delList.Clear();
            grayList.Clear();
            #region friendPlayers
            var fPlayers = mFriendPlayers.GetEnumerator();
            var allPlayers = BattleMgr.GetInstance().V_AllViewMgr.V_PlayerListView.V_PlayerViewDict;
            while (fPlayers.MoveNext())
            {
                long id = fPlayers.Current.Key;
                if (!allPlayers.ContainsKey(id))
                {
                    delList.Add(id);
                }
            }
            for (int i = 0; delList != null && i < delList.Count; i++)
            {
                Destroy(mFriendPlayers[delList[i]]);
                mFriendPlayers.Remove(delList[i]);
            }
            delList.Clear();
            #endregion

            #region players
            var players = mPlayers.GetEnumerator();
            while (players.MoveNext())
            {
                long id = players.Current.Key;
                if (!allPlayers.ContainsKey(id))
                {
                    delList.Add(id);
                }
            }
            for (int i = 0; delList != null && i < delList.Count; i++)
            {
                Destroy(mPlayers[delList[i]]);
                mPlayers.Remove(delList[i]);
            }
            delList.Clear();
            #endregion

            #region friendMonsters
            var FMonsters = mFriendMonsters.GetEnumerator();
            var allMonsters = BattleMgr.GetInstance().V_AllViewMgr.V_MonsterListView.V_DicMonsterView;
            while (FMonsters.MoveNext())
            {
                long id = FMonsters.Current.Key;
                if (!allMonsters.ContainsKey(id))
                {
                    // A gray-only monster stays in mFriendMonsters, so every later pass finds it
                    // missing again and re-applies the tint; IsNearMyCampMember then skips it
                    // because its color is no longer aliveColor.
                    if (m_NeedGrayIds.Contains(id))
                    {
                        grayList.Add(id);
                    }
                    delList.Add(id);
                }
            }
            for (int i = 0; delList != null && i < delList.Count; i++)
            {
                if (grayList.Contains(delList[i]))
                {
                    UISprite icon = mFriendMonsters[delList[i]].GetComponent<UISprite>();
                    icon.color = deadColor;
                }
                else
                {
                    Destroy(mFriendMonsters[delList[i]]);
                    mFriendMonsters.Remove(delList[i]);                    
                }
            }
            delList.Clear();
            grayList.Clear();
            #endregion
            
            #region monsters
            var monsterEmnu = mMonsters.GetEnumerator();
            while (monsterEmnu.MoveNext())
            {
                long id = monsterEmnu.Current.Key;
                // Same rule as the friendly monsters: e.g. an id in m_NeedGrayIds that vanished
                // keeps its icon tinted black, any other vanished id is destroyed and removed.
                if (!allMonsters.ContainsKey(id))
                {
                    if (m_NeedGrayIds.Contains(id))
                    {
                        grayList.Add(id);
                    }
                    delList.Add(id);
                }
            }
            for (int i = 0; delList != null && i < delList.Count; i++)
            {
                if (grayList.Contains(delList[i]))
                {
                    UISprite icon = mMonsters[delList[i]].GetComponent<UISprite>();
                    icon.color = deadColor;
                }
                else
                {
                    Destroy(mMonsters[delList[i]]);
                    mMonsters.Remove(delList[i]);
                }
            }
            delList.Clear();
            grayList.Clear();
            #endregion
        }

        /// <summary>
        /// 离我方小兵（小兵或玩家）距离这么近的非阵营单位才可以被显示到小地图
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool IsNearMyCampMember(Transform obj)
        {
            if ((selfPlayerTemp.transform.localPosition - obj.localPosition).sqrMagnitude < m_CampMemCanSeeDis2)
            {
                UISprite icon = selfPlayerTemp.GetComponent<UISprite>();
                if (icon.color == aliveColor)
                {
                    return true;
                }
            }
            var friendMonstersEnum = mFriendMonsters.GetEnumerator();
            while (friendMonstersEnum.MoveNext())
            {
                if (friendMonstersEnum.Current.Value != null && friendMonstersEnum.Current.Value.activeSelf)
                {
                    if ((friendMonstersEnum.Current.Value.transform.localPosition -
                         obj.localPosition).sqrMagnitude < m_CampMemCanSeeDis2)
                    {
                        UISprite icon = friendMonstersEnum.Current.Value.GetComponent<UISprite>();
                        if (icon.color == aliveColor)
                        {
                            return true;
                        }
                    }
                }
            }
            var friendPlayersEnum = mFriendPlayers.GetEnumerator();
            while (friendPlayersEnum.MoveNext())
            {
                if (friendPlayersEnum.Current.Value != null && friendPlayersEnum.Current.Value.activeSelf)
                {
                    if ((friendPlayersEnum.Current.Value.transform.localPosition -
                         obj.localPosition).sqrMagnitude < m_CampMemCanSeeDis2)
                    {
                        UISprite icon = friendPlayersEnum.Current.Value.GetComponent<UISprite>();
                        if (icon.color == aliveColor)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 刷新本人位置
        /// </summary>
        private void RefreshUser()
        {
            // userView can be null before the battle's views exist, in which case the self icon is
            // left untouched.
            if (userView == null)
            {
                return;
            }

            // First-time setup: activates the self icon and sets its head sprite from the user's
            // job, so the head is chosen once and not updated later.
            if (m_UserSprite == null)
            {
                if (!selfPlayerTemp.activeSelf)
                {
                    selfPlayerTemp.SetActive(true);
                }

                EM_JobType jobType = BattleMgr.GetInstance().V_UserModel.F_GetRealJob();
                m_UserSprite = selfPlayerTemp.GetComponent<UISprite>();
                string targetSpriteName = "head_" + (int)jobType;
                // Without a UISprite the setup stops, and since m_UserSprite stays null it is
                // attempted again next frame.
                if (m_UserSprite == null)
                {
                    return;
                }
                m_UserSprite.spriteName = targetSpriteName;
            }
            if (m_UserSprite == null)
            {
                return;
            }
            var isDead = userView.F_IsDead();
            if (isDead)
            {
                m_UserSprite.color = deadColor;
            }
            //针对复活
            else if(m_UserSprite.color != aliveColor)
            {
                m_UserSprite.color = aliveColor;
            }
            // The self icon tracks the user's current grid every frame through the same scaling as
            // every other icon.
            SetObjPos(selfPlayerTemp, userView.V_EntityPos.V_Grid, 0, false);
        }

        /// <summary>
        /// 刷新玩家
        /// </summary>
        /// <param name="playerV"></param>
        private void RefreshPlayer(PlayerView playerV)
        {
            var player = playerV.F_GetPlayerModel();
            if (player == null)
            {
                return;
            }
            long id = player.V_ID; 
            // Slaves of the user count as friendly, so they go to mFriendPlayers and always show
            // when IsPlayerShow allows.
            var isCamp = BattleMgr.GetInstance().V_EntityModel.F_PlayerIsMyCamp(player) || player.V_IsMySlave;
            var b = IsPlayerShow(id, isCamp);
            // A hidden player's existing icon is deactivated rather than destroyed, so it
            // reappears in place when the rule allows it again; no icon is created while hidden.
            if (!b)
            {
                GameObject targetObj = null;
                if (isCamp)
                {
                    if (mFriendPlayers.TryGetValue(id, out targetObj))
                    {
                        targetObj.SetActive(false);
                    }
                }
                else
                {
                    if (mPlayers.TryGetValue(id, out targetObj))
                    {
                        targetObj.SetActive(false);
                    }
                }
                return;
            }
            GameObject obj = null;
            if (isCamp)
            {
                // The head sprite is set only when the icon is first created; later passes update
                // color and position only.
                bool firstRefresh = false;
                if (!mFriendPlayers.TryGetValue(id, out obj))
                {
                    obj = CloneGameObject(friendPlayerTemp);
                    mFriendPlayers.Add(id, obj);
                    firstRefresh = true;
                }
                else if (!obj.activeSelf)
                {
                    obj.SetActive(true);
                }
                RefreshPlayerSprite(obj, player, playerV, isCamp, firstRefresh);
            }
            else
            {
                if (!mPlayers.TryGetValue(id, out obj))
                {
                    obj = CloneGameObject(enemyPlayerTemp);
                    // The sprite and position are set before the proximity test so the test uses
                    // the enemy's current map position, not the template's.
                    RefreshPlayerSprite(obj, player, playerV, isCamp, true);
                    var nearCampMember = IsNearMyCampMember(obj.transform);
                    if (!nearCampMember)
                    {
                        obj.SetActive(false);
                    }
                    else if (!obj.activeSelf)
                    {
                        obj.SetActive(true);
                    }
                    // Added after the visibility choice, so a newly seen enemy far from friends is
                    // stored inactive and is shown on a later pass once a friend comes near.
                    mPlayers.Add(id, obj);
                }
                else
                {
                    RefreshPlayerSprite(obj, player, playerV, isCamp);
                    var nearCampMember = IsNearMyCampMember(obj.transform);
                    if (!nearCampMember)
                    {
                        obj.SetActive(false);
                    }
                    else if (!obj.activeSelf)
                    {
                        obj.SetActive(true);
                    }
                }
            }
        }

        /// <summary>
        /// 刷新怪物
        /// </summary>
        /// <param name="monsterV"></param>
        private void RefreshMonster(MonsterView monsterV)
        {
            var monster = monsterV.F_GetMonsterModel();
            if (monster == null)
            {
                return;
            }
            long id = monster.V_ID;
            // Camp comes from the monster model, while whether it may appear at all comes from its
            // config flag q_isminimap, which must equal 1.
            var isCamp = monster.F_IsUserCampMst();
            var typeId = monster.V_MonsterConfig.q_id;
            var isInMiniMap = (monster.V_MonsterConfig.q_isminimap == 1);
            bool isShow = false;
            if (isInMiniMap && IsMonsterShow(monster, typeId, isCamp))
            {
                GameObject obj = null;
                if (isCamp)
                {
                    bool firstRefresh = false;
                    if (!mFriendMonsters.TryGetValue(id, out obj))
                    {
                        // The clone is active, so a friendly monster shows as soon as it is
                        // created.
                        obj = CloneGameObject(GetMonsterTemp(typeId, isCamp));
                        mFriendMonsters.Add(id, obj);
                        // Recorded at creation so DelNonExist can gray this icon when the monster
                        // leaves the view list.
                        if (IsJustGray(typeId) && !m_NeedGrayIds.Contains(id))
                        {
                            m_NeedGrayIds.Add(id);
                        }
                        if (IsMonsterAppearToShowEff(typeId))
                        {
                            isShow = true;
                        }
                        firstRefresh = true;
                    }
                    else if(!obj.activeSelf)
                    {
                        obj.SetActive(true);
                    }

                    RefreshMonsterSprite(obj, monster, monsterV, isCamp, firstRefresh);
                }
                else
                {
                    if (!mMonsters.TryGetValue(id, out obj))
                    {
                        // The enemy's sprite is set before the proximity test so the test uses the
                        // monster's current map position.
                        obj = CloneGameObject(GetMonsterTemp(typeId, isCamp));
                        RefreshMonsterSprite(obj, monster, monsterV, isCamp, true);
                        var showWhileHideEveryTime = IsMonsterAlwaysSee(typeId);
                        showWhileHideEveryTime = showWhileHideEveryTime || IsNearMyCampMember(obj.transform);
                        // Gray-only monsters stay visible even far from friends, so their icon
                        // stays where it was last seen.
                        if (!showWhileHideEveryTime && !IsJustGray(typeId)) //灰掉的不能隐藏
                        {
                            obj.SetActive(false);
                        }
                        else if (!obj.activeSelf)
                        {
                            obj.SetActive(true);
                        }
                        // The appear effect plays only if the enemy is visible when its icon is
                        // first made; one found later by proximity gets no effect.
                        if(showWhileHideEveryTime && IsMonsterAppearToShowEff(typeId))
                        { 
                            isShow = true;
                        }
                        if (IsJustGray(typeId) && !m_NeedGrayIds.Contains(id))
                        {
                            m_NeedGrayIds.Add(id);
                        }
                        mMonsters.Add(id, obj);
                    }
                    else
                    {
                        RefreshMonsterSprite(obj, monster, monsterV, isCamp);
                        var showWhileHideEveryTime = IsMonsterAlwaysSee(typeId);
                        showWhileHideEveryTime = showWhileHideEveryTime || IsNearMyCampMember(obj.transform);
                        //灰掉的不能隐藏
                        if (!showWhileHideEveryTime && !IsJustGray(typeId))
                        {
                            obj.SetActive(false);
                        }
                        else
                        {
                            obj.SetActive(true);
                        }
                    }
                }
                // The effect looks the monster up by id when it spawns, and is destroyed if the
                // monster is already gone.
                if (isShow)
                {
                    // Uses the appear template's own parent as the effect's parent, which keeps
                    // GetPosInMap coordinates valid only if that parent shares the icon root's
                    // space.
                    EffectMgr.GetInstance().F_PlayUIEffect(
                        mstAppearEff.transform.parent.gameObject, mstAppearEff, 4, (eff) =>
                        {
                            if (this != null && eff != null)
                            {
                                GameObject go = eff as GameObject;
                                MonsterView mView = BattleMgr.GetInstance().V_AllViewMgr.V_MonsterListView.F_GetMonsterById(id);
                                if (mView == null)
                                {
                                    Destroy(go);
                                    return;
                                }
                                //怪物出现特效
                                go.transform.localPosition = GetPosInMap(mView.V_EntityPos.V_Grid);
                            }
                        });    
                }
            }
            else
            {
                // Monsters filtered out by config or IsMonsterShow have their existing icon
                // deactivated; no icon is created for them.
                GameObject targetObj = null;
                if (isCamp)
                {
                    if (mFriendMonsters.TryGetValue(monster.V_ID, out targetObj))
                    {
                        targetObj.SetActive(false);
                    }
                }
                else
                {
                    if (mMonsters.TryGetValue(monster.V_ID, out targetObj))
                    {
                        targetObj.SetActive(false);
                    }
                }
                return;
            }
        }

        /// <summary>
        /// 刷新玩家头像
        /// </summary>
        /// <param name="playerObj"></param>
        /// <param name="player"></param>
        /// <param name="isMyCamp"></param>
        private void RefreshPlayerSprite(GameObject playerObj, Player player, PlayerView playerV, bool isMyCamp, bool refreshHeadIcon = false)
        {
            // Builds the head sprite name from the numeric job value, e.g. job value 3 gives
            // "head_3".
            EM_JobType jobType = player.F_GetRealJob();
            UISprite icon = playerObj.GetComponent<UISprite>();
            string targetSpriteName = "head_" + (int) jobType;
            // Without a UISprite the icon is neither recolored nor moved.
            if (icon == null)
            {
                return;
            }

            if (refreshHeadIcon)
            {
                icon.spriteName = targetSpriteName;
            }
            // Color follows death state each pass: black while dead, set back to white only if it
            // is not already white.
            var isDead = playerV.F_IsDead();
            if (isDead)
            {
                icon.color = deadColor;
            }
            else if (icon.color != aliveColor)
            {
                icon.color = aliveColor;
            }
            SetObjPos(playerObj, playerV.V_EntityPos.V_Grid, 0, false);
        }

        /// <summary>
        /// 刷新怪物
        /// </summary>
        /// <param name="monsterObj"></param>
        /// <param name="monster"></param>
        /// <param name="isMyCamp"></param>
        private void RefreshMonsterSprite(GameObject monsterObj, Monster monster, MonsterView monsterV, bool isMyCamp, bool firstRefresh = false)
        {
            // Without a UISprite the icon is neither recolored nor moved.
            UISprite icon = monsterObj.GetComponent<UISprite>();
            if (icon == null)
            {
                return;
            }
            // Zero or negative HP tints the icon black; any positive HP restores white.
            long hp = monster.F_GetProperty(EM_Property.HP);
            if (hp <= 0)
            {
                icon.color = deadColor;
            }
            else if(icon.color != aliveColor)
            {
                icon.color = aliveColor;
            }
            // firstRefresh guarantees a position on creation even when MonsterNeedSetPos is false.
            if (firstRefresh || MonsterNeedSetPos(monster.V_MonsterConfig.q_id))
            {
                SetObjPos(monsterObj, monsterV.V_EntityPos.V_Grid, 0, false);
            }
        }

        /// <summary>
        /// 小地图图标坐标
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="gridPos"></param>
        /// <param name="y"></param>
        /// <param name="setY"></param>
        private void SetObjPos(GameObject obj, Vector2 gridPos,  float y = 0, bool setY = true)
        {
            // Places obj at the minimap local position for gridPos through GetPosInMap.
            Vector3 v = GetPosInMap(gridPos);
            obj.transform.localPosition = v;
        }

        /// <summary>
        /// Cached scale factors where zero means not computed yet, so a computed zero would be
        /// recomputed on every read.
        /// </summary>
        private float rate = 0;
        private float Yrate = 0;
        /// <summary>
        /// Reduces to mapSize.y / q_map_height, the same as V_Yrate, so both axes scale equally and
        /// the map keeps its shape. E.g. width 200, height 100 and y 550: 2 * 550 / 200 = 5.5.
        /// </summary>
        private float V_rate
        {
            get
            {
                if (rate == 0)
                {
                    rate = info.q_map_width / (float) info.q_map_height;
                    rate = rate * m_v2MapSize.y / info.q_map_width;
                }
                return rate;
            }
        }
        /// <summary>
        /// Minimap units per grid row; e.g. y 550 over a height of 100 gives 5.5.
        /// </summary>
        private float V_Yrate
        {
            get
            {
                if (Yrate == 0)
                {
                    Yrate = m_v2MapSize.y / info.q_map_height;
                }
                return Yrate;
            }
        }
        /// <summary>
        /// Linear scale from grid to the icon root's local space with z at 0; e.g. grid (10,20) at
        /// 5.5 per cell gives (55,110,0).
        /// </summary>
        protected Vector3 GetPosInMap(Vector2 gridPos)
        {
            float x = V_rate * gridPos.x;
            float y = V_Yrate * gridPos.y;
            return new Vector3(x, y, 0);
        }
        /// <summary>
        /// Inverse of GetPosInMap: the hit point is moved into the icon root's local space and
        /// divided by the same factors, so local (55,110) at 5.5 gives grid (10,20). The first
        /// collider hit by the ray is used.
        /// </summary>
        private Vector2 GetGridOfMouseClick(Vector3 pMousePos)
        {
            Vector2 v = Vector2.zero;
            Ray ray = UICamera.mainCamera.ScreenPointToRay(pMousePos);
            RaycastHit raycastHit;
            if (Physics.Raycast(ray, out raycastHit))
            {
                Vector3 localPos = m_IconInMapRoot.transform.InverseTransformPoint(raycastHit.point);
                v.y = localPos.y / V_Yrate;
                v.x = localPos.x / V_rate;
            }
            return v;
        }

        /// <summary>
        /// Reparenting through transform.parent keeps the clone's world scale, so localScale is
        /// reset to one to match the icon root; activating the clone undoes the inactive state
        /// copied from the hidden template.
        /// </summary>
        private GameObject CloneGameObject(GameObject obj)
        {
            GameObject inst = Instantiate(obj);
            inst.transform.parent = m_IconInMapRoot;
            inst.transform.localScale = Vector3.one;
            inst.SetActive(true);
            return inst;
        }
    }
}
