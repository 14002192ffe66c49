/*
 * Keeps the client-side state for the cross-server team battle mode and turns server messages and
 * JSON replies into fields plus Refresh events tagged with an EM_TitansWarEventType. Season panel,
 * score, rank and session data come in through property setters or the two JSON parsers, and each
 * setter raises its own event. When a match is found, F_TitansMatchResult drops the current socket
 * and logs into the battle server after a timer. The roster message then clears the per-battle
 * state through ClearBattleData and fills the pid-keyed camp, job and honour tables that the
 * getters at the end read. At battle end, F_TitansWarFinishMsg plays the crystal's destruction
 * before opening the result window, building a nested ClientMonsterView when the scene has no view
 * for that crystal.
 */
using MU.Common;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Entity;
using MU.Entity.Motor;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.Battle.EntityView;
using MU.Tool;
using MU.UI;
using MU.UI.Boss;
using MU.UI.Ring;
using MU.UI.TitansWar;
using System;
using System.Collections.Generic;

namespace MU.Scence.Battle.Model
{
    public class TitansWarModel : Core.MVC.Model
    {
        /// <summary>
        /// Its season picks the ladder-point list that F_HasCanGetPointRewardIndex scans, and its
        /// point is the score compared against each threshold; F_UpdateLoadpointInfo changes point
        /// in place without going through the setter.
        /// </summary>
        private ResMobaMainPanelMessage m_TitansWarPanelInfo;
        private ResSeasonMobaScoreMessage m_ScoreInfo;
        /// <summary>
        /// Match result kept only while the match window is not open; F_EnterMatchStatus reads it
        /// once to show the teams and then sets it back to null.
        /// </summary>
        private ResMobaMatchListMessage m_MatchSuccesMsg;

        /// <summary>
        /// Holds the q_id values of point rewards already claimed; an id in this list makes
        /// F_HasCanGetPointRewardIndex skip that reward.
        /// </summary>
        private List<int> m_HasReceivePointRewardList = new List<int>();
        /// <summary>
        /// F_InitRankList appends to this list instead of replacing it, so entries pile up until
        /// the property is reassigned or F_Release empties it.
        /// </summary>
        private List<CrossServerRankInfo> m_CrossServeRankList = new List<CrossServerRankInfo>();
        private List<SessionInfo> m_SessionList = new List<SessionInfo>();
        //积分奖励配置
        private Dictionary<int, List<SeasonRewardItemConfig>> m_ScoreRewardDic = new Dictionary<int, List<SeasonRewardItemConfig>>();
        //赛季奖励配置
        private Dictionary<int, List<SeasonRewardItemConfig>> m_SeasonRewardDic = new Dictionary<int, List<SeasonRewardItemConfig>>();
        //可拾取的buff信息
        public Dictionary<int, AngmarBuffData> V_CanPickBuffDic = new Dictionary<int, AngmarBuffData>();
        //战局结束数据
        public ResMobaFinishMessage V_BattleFinishInfo;
        //当前玩家积分信息
        public HonourDto V_MyHonourInfo;
        //当前无法自动增加或移除水晶
        public int V_CannotAddRemoveCrystal = 0;
        //排行界面积分排名
        public ResScoreRankMessage V_KillScoreRankInfo;
        //已方玩家信息
        public List<PlayerSimpleInfo> V_FriendCampPlayersInfo = new List<PlayerSimpleInfo>();
        //敌方玩家信息
        public List<PlayerSimpleInfo> V_EnemyCampPlayersInfo = new List<PlayerSimpleInfo>();
        //玩家出生CD信息
        private Dictionary<long, long> m_PlayerReviveTime = new Dictionary<long, long>();
        public ResSmallMapMessage V_MiniMapInfo;
        /// <summary>
        /// Maps pid to honour id, filled from the roster and updated per player by
        /// F_ReceivePlayerHonorId; it is read through F_GetHonorTitle, which returns 0 outside the
        /// battle map.
        /// </summary>
        private Dictionary<long, int> m_PlayerHonorId = new Dictionary<long, int>();
        public ResMobaHpChangeMessage V_FriendsHpInfo;
        /// <summary>
        /// Stays -1 until the roster message contains the local player's pid; ClearBattleData and
        /// F_Release set it back to -1.
        /// </summary>
        public int V_MyCamp = -1;
        /// <summary>
        /// Filled with Add, so a pid that appears twice in one roster message throws instead of
        /// overwriting.
        /// </summary>
        private Dictionary<long, int> m_PlayerCamp = new Dictionary<long, int>();
        public bool V_CrystalStartBoom = false;
        private Dictionary<long, int> m_PlayerJob = new Dictionary<long, int>();
        public long V_BigDragonID = -1;
        /// <summary>
        /// Absolute end time in milliseconds from the server; 0 means no cooldown, and F_NeedCdSecs
        /// converts it to remaining whole seconds.
        /// </summary>
        private long m_ReturnBloodCdEnd;
        private bool m_HadInited = false;

        /// <summary>
        /// The getter hands out the live list, so callers that Add to it directly get no refresh;
        /// only assigning a new list raises HasReceiveRewardRefresh and recomputes the TitansWar2
        /// operate tip.
        /// </summary>
        public List<int> V_HasReceivePointRewardList
        {
            get { return m_HasReceivePointRewardList; }
            set
            {
                // The tip update below runs after the field is stored because
                // F_HasCanGetPointRewardIndex reads m_HasReceivePointRewardList.
                m_HasReceivePointRewardList = value;
                Refresh(EM_TitansWarEventType.HasReceiveRewardRefresh);
                FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.TitansWar2, F_HasCanGetPointRewardIndex() != -1);
            }
        }

        //界面信息
        public ResMobaMainPanelMessage V_TitansWarPanelInfo
        {
            get { return m_TitansWarPanelInfo; }
            set
            {
                // The field is stored before the tip is recomputed, since
                // F_HasCanGetPointRewardIndex reads this panel's season and point.
                m_TitansWarPanelInfo = value;
                Refresh(EM_TitansWarEventType.TitansWarPanelRefresh);
                FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.TitansWar2, F_HasCanGetPointRewardIndex() != -1);
            }
        }

        public ResSeasonMobaScoreMessage V_ScoreInfo
        {
            get { return m_ScoreInfo; }
            set
            {
                m_ScoreInfo = value;
                Refresh(EM_TitansWarEventType.MyScoreRefresh);
            }
        }

        public List<CrossServerRankInfo> V_CrossServeRankList
        {
            get { return m_CrossServeRankList; }
            set
            {
                // Replaces the whole list, unlike F_InitRankList, which appends and raises the
                // same CrossServerRankRefresh event itself.
                m_CrossServeRankList = value;
                Refresh(EM_TitansWarEventType.CrossServerRankRefresh);
            }
        }
        
        public List<SessionInfo> V_SessionList
        {
            get { return m_SessionList; }
            set
            {
                m_SessionList = value;
                Refresh(EM_TitansWarEventType.SessionListRefresh);
            }
        }

        /// <summary>
        ///
        /// <LadderSessionListDTO>
        ///  <code>0</code> 
        ///  <data>
        ///       <values>
        ///            <seasonMax>7</seasonMax> 
        ///            <seasonBegin>1</seasonBegin> 
        ///       </values>
        ///  </data>
        /// </LadderSessionListDTO>
        /// </summary>
        public void F_InitSessionList(string json)
        {
            // A null or empty reply is dropped quietly, with no event and no log.
            if (string.IsNullOrEmpty(json))
                return;
            LitJson.JsonData od = LitJson.JsonMapper.ToObject(json);
            int code = 0;
            // The key checks search the raw text rather than the parsed object, so the word
            // appearing anywhere in the reply counts; a missing code is treated as 0, meaning
            // success.
            if (json.Contains("code"))
            {
                code = int.Parse(od["code"].ToString());
            }
            if (code == 0)
            {
                List<SessionInfo> ret = new List<SessionInfo>();
                if (json.Contains("data"))
                {
                    // The data part is serialised again and mapped onto a List<SessionInfo>, so it
                    // has to be a JSON array whose element fields match SessionInfo.
                    ret = LitJson.JsonMapper.ToObject<List<SessionInfo>>(od["data"].ToJson());
                }
                // A successful response without "data" stores an empty list in V_SessionList.
                V_SessionList = ret;
            }
            else if (json.Contains("errorString"))
            {
                // Errors are only logged; V_SessionList keeps its previous value and no event is
                // raised.
                Debuger.LogError(od["errorString"].ToString());
            }
        }

/// <summary>
      /// 
      /// <LadderGetTopListDTO>
      ///  <seasonId>1</seasonId> 
      ///  <startIndex>0</startIndex> 
      ///  <endIndex>100</endIndex> 
      ///  <ranknum>100</ranknum> 
      ///  <code>0</code> 
      ///  <data>
      ///       <values>
      ///            <starssum></starssum> 
      ///            <dynamicCode></dynamicCode> 
      ///            <highestraknum></highestraknum> 
      ///            <servername></servername> 
      ///            <serverid></serverid> 
      ///            <pid></pid> 
      ///            <name></name> 
      ///       </values>
      ///  </data>
      /// </LadderGetTopListDTO>
      /// 
      /// </summary>
      /// <param name="json"></param>
        public void F_InitRankList(string json)
        {
            // Same text checks as F_InitSessionList: an empty reply is ignored, and a reply
            // without a code is treated as success.
            if (string.IsNullOrEmpty(json))
                return;
            LitJson.JsonData od = LitJson.JsonMapper.ToObject(json);
            int code = 0;
            if (json.Contains("code"))
            {
                code = int.Parse(od["code"].ToString());
            }
            if (code == 0)
            {
                int seasonId = -1;
                if (json.Contains("seasonId"))
                {
                    seasonId = int.Parse(od["seasonId"].ToString());
                }
                int startIdx = 0;
                if (json.Contains("startIndex"))
                {
                    startIdx = int.Parse(od["startIndex"].ToString());
                }
                int endIdx = 0;
                if (json.Contains("endIndex"))
                {
                    endIdx = int.Parse(od["endIndex"].ToString());
                }
                // Defaults to -1 when the reply has no ranknum; the value is raised as
                // MyRankChange before any rank entries are added.
                int ranknum = -1;
                if (json.Contains("ranknum"))
                {
                    ranknum = int.Parse(od["ranknum"].ToString());
                }
                this.Refresh(EM_TitansWarEventType.MyRankChange, ranknum);

                // Stays null when the reply has no data, and then the list is not touched and no
                // CrossServerRankRefresh is raised.
                List<CrossServerRankInfo> ret = null;
                if (json.Contains("data"))
                {
                    ret = LitJson.JsonMapper.ToObject<List<CrossServerRankInfo>>(od["data"].ToJson());
                }
                if (ret != null)
                {
                    // Entries are appended one by one through the getter, so the setter's event
                    // does not fire; a single CrossServerRankRefresh follows once every entry is
                    // in.
                    for (int i = 0; i < ret.Count; ++i)
                    {
                        V_CrossServeRankList.Add(ret[i]);
                    }
                    Refresh(EM_TitansWarEventType.CrossServerRankRefresh);
                }
            }
            else if (json.Contains("errorString"))
            {
                Debuger.LogError(od["errorString"].ToString());
            }
        }

        /// <summary>
        /// Returns the position in the season's ladder-point config list of the first unclaimed
        /// reward whose q_season_point threshold the current point reaches, or -1; e.g. thresholds
        /// 100, 200, 300 with the first q_id claimed and point 250 return 1.
        /// </summary>
        public int F_HasCanGetPointRewardIndex()
        {
            // With no panel info yet, or a null claimed list, it returns -1 and the operate tip is
            // turned off.
            if (m_TitansWarPanelInfo != null && m_HasReceivePointRewardList != null)
            {
                List<CLadderPoint> datas = DBMgr.GetInstance().V_CrossServerConfigDB.GetLadderPointsBySeason(m_TitansWarPanelInfo.season);
                if (datas != null)
                {
                    for (int i = 0; i < datas.Count; i++)
                    {
                        // The search goes in config order and stops at the first claimable entry,
                        // so the index says which reward to show first, not how many can be
                        // claimed.
                        if (!m_HasReceivePointRewardList.Contains(datas[i].q_id))
                        {
                            if (datas[i].q_season_point <= m_TitansWarPanelInfo.point)
                            {
                                return i;
                            }
                        }
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Edits the stored panel in place, so this method has to raise TitansWarPanelRefresh and
        /// recompute the operate tip itself; before any panel arrives it does nothing.
        /// </summary>
        public void F_UpdateLoadpointInfo(int point)
        {
            if (m_TitansWarPanelInfo != null)
            {
                m_TitansWarPanelInfo.point = point;
                Refresh(EM_TitansWarEventType.TitansWarPanelRefresh);
                FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.TitansWar2, F_HasCanGetPointRewardIndex() != -1);
            }
        }

        public void F_EnterMatchStatus(long teamId)
        {
            // The window is opened only when it is not already on screen; if it is already open,
            // teamId is ignored here.
            var winRankWindow = Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinTitansWarMatch);
            if (winRankWindow == null)
            {
                Core.Panel.UIManager.GetInstance().F_ShowWin(EM_WinType.WinTitansWarMatch, true, (view) =>
                {
                    var winMatch = view as WinTitansWarMatch;
                    // A match result that arrived before this window existed is shown at once
                    // instead of a new wait starting with teamId.
                    if (m_MatchSuccesMsg != null)
                    {
                        winMatch.F_MatchSuccess(m_MatchSuccesMsg.selfTeam, m_MatchSuccesMsg.enemyTeam);
                    }
                    else
                    {
                        winMatch.F_BeginMatch(teamId);
                    }
                    // Cleared after use so that the next time the window opens, a stale team list
                    // does not come back.
                    m_MatchSuccesMsg = null;
                });
            }
        }

        /// <summary>
        /// Shows the teams right away if the match window is open, and otherwise keeps the message
        /// for F_EnterMatchStatus; in both cases it then switches the connection to the battle
        /// server.
        /// </summary>
        public void F_TitansMatchResult(ResMobaMatchListMessage msg)
        {
            var winRankWindow = Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinTitansWarMatch);
            if (winRankWindow != null)
            {
                m_MatchSuccesMsg = null;
                WinTitansWarMatch winMatch = winRankWindow as WinTitansWarMatch;
                winMatch.F_MatchSuccess(msg.selfTeam, msg.enemyTeam);
            }
            else
            {
                m_MatchSuccesMsg = msg;
            }
            // Wait handed to TimerHeap between closing the current socket and the battle-server
            // login below.
            uint delayTime = 3000;
            Core.Panel.UIManager.GetInstance().F_CloseAllAlert();
            Core.Panel.UIManager.GetInstance().F_CloseAllTips();
            //断开当前连接
            Core.Net.Sockets.LightSocket.F_GetInstance().F_Close();
            Core.Net.Sockets.LightSocket.F_GetInstance().V_CrossServerState = false;
            //设置跨服连接到跳服状态，重连时isBack会为true，这样就跟之间跳到跨服似的。
            CrossServerMgr.GetInstance().V_Model.V_InvadeState = false;
            // The callback captures msg, so the address, port, ticket and password come from this
            // match result even if another result arrives during the wait.
            Core.Timer.TimerHeap.AddTimer(delayTime, 0, () =>
            {
                //连接挑战赛服务器
                CrossServerMgr.GetInstance().V_NetLogic.CorssServerLogin(msg.ipAddr, msg.port, msg.ticket, msg.backPassword, true);
            });
        }
        /// <summary>
        /// Rebuilds V_CanPickBuffDic from scratch each time, so buffs missing from the message
        /// disappear; the world is then told about buff type 2.
        /// </summary>
        public void F_ReceiveCanPickBuffInfo(ResBuffDtoMessage msg)
        {
            List<MobaBuffDto> buffList = msg.dtos;
            V_CanPickBuffDic.Clear();
            for (int i = 0; i < buffList.Count; ++i)
            {
                MobaBuffDto one = buffList[i];
                // The dictionary was just cleared, so this branch is taken only when one message
                // repeats an index; the later entry overwrites position, exist and buff id but
                // keeps v_type.
                if (V_CanPickBuffDic.ContainsKey(one.index))
                {
                    AngmarBuffData buffData = V_CanPickBuffDic[one.index];
                    buffData.v_exist = one.exist;
                    buffData.v_x = one.x;
                    buffData.v_y = one.y;
                    // Only the first buff id of an entry is kept; an entry with an empty buffIds
                    // list stores -1.
                    buffData.v_buffid = one.buffIds.Count > 0 ? one.buffIds[0] : -1;
                }
                else
                {
                    AngmarBuffData buffData = new AngmarBuffData();
                    buffData.v_exist = one.exist;
                    buffData.v_index = one.index;
                    buffData.v_x = one.x;
                    buffData.v_y = one.y;
                    buffData.v_buffid = one.buffIds.Count > 0 ? one.buffIds[0] : -1;
                    buffData.v_type = 2;
                    V_CanPickBuffDic.Add(buffData.v_index, buffData);
                }
            }
            DungeonMgr.GetInstance().V_Model.F_OnBuffInWorld(2);
        }

        public class ClientMonsterView
        {
            /// <summary>
            /// Called once per load: with null right after a failed model load, or with this
            /// instance after both effect requests have answered.
            /// </summary>
            private Action<ClientMonsterView> m_ForceCb;
            private CMonster v_MonsterConfig;
            private UnityEngine.Vector2 pos;
            private UnityEngine.GameObject m_deadEffect;
            /// <summary>
            /// Taken from the monster config; camp 1 selects the blue effect assets and any other
            /// camp selects the red ones.
            /// </summary>
            private int m_MyCamp;
            private const int m_HoldEffCnt = 3;
            /// <summary>
            /// Three effect slots; LoadHoldEff fills only slots 0 and 1, and ClearHoldEff destroys
            /// whatever is in any slot.
            /// </summary>
            private List<UnityEngine.GameObject> m_HoldEff = new List<UnityEngine.GameObject> { null, null, null };
            /// <summary>
            /// Filled from the model's child transforms by InitGameObjAttachPoint; effects are
            /// parented to these points, and a missing point gives a null parent.
            /// </summary>
            private Dictionary<EM_EffectPointType, UnityEngine.Transform> m_AttachPoints = new Dictionary<EM_EffectPointType, UnityEngine.Transform>();
            private Dictionary<string, UnityEngine.Transform> m_AllBones = new Dictionary<string, UnityEngine.Transform>();
            private UnityEngine.GameObject m_Avatar;
            public UnityEngine.GameObject m_View;
            private UnityEngine.Animator m_Animator;
            /// <summary>
            /// Set when the blast effect is requested and cleared by F_DestroyAll, so a blast asset
            /// that loads after the view is destroyed gets thrown away.
            /// </summary>
            private bool m_shouldShowDeadEffect;
            public ClientMonsterView(CMonster config, int x, int y, Action<ClientMonsterView> loadAllFinishForceCb)
            {
                v_MonsterConfig = config;
                m_MyCamp = v_MonsterConfig.q_camp;
                // The server position comes in pixels and is kept as grid coordinates; it is
                // turned into a world position only after the model has loaded.
                pos = EntityPos.F_Pixel2Grid(x, y);
                m_ForceCb = loadAllFinishForceCb;
                // Loading starts from the constructor, so the callback can fire later, after the
                // constructor has returned.
                F_BeginLoad();
            }
            public void F_BeginLoad()
            {
                // The root is tagged as a monster, put on the Entity layer and parented under the
                // monster list view; m_View is set before the asset request so the load callback
                // can attach the model to it.
                UnityEngine.GameObject debugBox = new UnityEngine.GameObject("Monster-");
                var tag = TagDefine.V_TagDefine[EM_Tag.Tag_Monster];
                debugBox.tag = tag;
                debugBox.layer = UnityEngine.LayerMask.NameToLayer("Entity");
                debugBox.transform.parent = BattleMgr.GetInstance().V_AllViewMgr.V_MonsterListView.transform;

                m_View = debugBox;
                string model_id = v_MonsterConfig.q_sculpt_resid;
                string path = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.Monster, model_id);
                Core.Asset.AssetManager.GetInstance().F_GetAsset(path, LoadViewFinsh,
                    Async: true,
                    IsInstantiate: false);
            }
            void LoadViewFinsh(UnityEngine.Object pObj)
            {
                // On a failed load the callback gets null and the root object keeps its default
                // position; F_TitansWarFinishMsg then opens the result window at once.
                if (pObj == null)
                {
                    m_ForceCb(null);
                    return;
                }

                if (pObj != null)
                {
                    // The loaded model is put under the root with a zero local transform, so the
                    // root's position and height correction decide where it appears.
                    m_Avatar = pObj as UnityEngine.GameObject;
                    m_Avatar.transform.parent = m_View.transform;
                    m_Avatar.transform.localPosition = UnityEngine.Vector3.zero;
                    m_Avatar.transform.localEulerAngles = UnityEngine.Vector3.zero;
                    m_Avatar.transform.localScale = UnityEngine.Vector3.one;
                    InitGameObjAttachPoint(m_Avatar.transform);
                    m_Animator = m_Avatar.GetComponent<UnityEngine.Animator>();
                    m_Animator.applyRootMotion = false;
                    // Attach points are gathered before the animator starts idle, and before
                    // LoadHoldEff runs, because the effects are parented to those points.
                    m_Animator.CrossFade("idle", 0.25f, 0, 0f);
                }

                //根据地表类型进行高度修正
                m_View.transform.localPosition = EntityPos.F_Grid2World(pos);
                CollisionMotor.F_UpdateHeight(m_View.transform);

                LoadHoldEff();
            }

            private void LoadHoldEff()
            {
                // Holds m_HoldEffCnt - 1 names, i.e. two: index 0 is the base effect on equ_buff
                // and index 1 the defence-tower effect on equ_shadow, matched by position with
                // effAtPt.
                string[] effs = new string[m_HoldEffCnt - 1];
                string strBase = m_MyCamp == 1 ? "common/tx_zszz_base_blue" : "common/tx_zszz_base_red";
                string strDefTower = m_MyCamp == 1 ? "common/tx_zszz_defensetower_blue" : "common/tx_zszz_defensetower_red";
                effs[0] = strBase;
                effs[1] = strDefTower;
                EM_EffectPointType[] effAtPt = new EM_EffectPointType[] { EM_EffectPointType.equ_buff, EM_EffectPointType.equ_shadow };
                int loadedCnt = 0;
                for (int i = 0; i < effs.Length && i < m_HoldEffCnt; ++i)
                {
                    // Copies the loop index so that each async callback writes its own slot and
                    // picks its own attach point.
                    int iInter = i;
                    string effName = effs[i];
                    Core.Asset.AssetManager.GetInstance().F_GetAsset(effName, (EffObj) =>
                    {
                        var effGo = EffObj as UnityEngine.GameObject;
                        EM_EffectPointType attachPoint = effAtPt[iInter];
                        UnityEngine.Transform actorGo = this != null ? F_GetAttachTransform(attachPoint) : null;
                        if (effGo != null)
                        {
                            m_HoldEff[iInter] = effGo;
                            effGo.transform.parent = actorGo;
                            effGo.transform.localPosition = UnityEngine.Vector3.zero;
                            effGo.transform.localEulerAngles = UnityEngine.Vector3.zero;
                            effGo.transform.localScale = UnityEngine.Vector3.one;
                        }
                        // Failed loads are counted too, so the callback fires once both requests
                        // have answered, whether or not the effects loaded.
                        loadedCnt++;
                        if (loadedCnt >= effs.Length)
                        {
                            m_ForceCb(this);
                        }
                    }, Async: true,
                        IsInstantiate: false);
                }
            }

            private void ClearHoldEff()
            {
                for (int i = 0; i < m_HoldEff.Count; ++i)
                {
                    if (m_HoldEff[i] != null)
                    {
                        // Slots are set back to null after Destroy so that calling this again
                        // skips them.
                        UnityEngine.Object.Destroy(m_HoldEff[i]);
                        m_HoldEff[i] = null;
                    }
                }
            }

            public void F_DestroyAll()
            {
                // The flag is cleared first so that a blast effect still loading will destroy
                // itself when it arrives instead of attaching to a removed view.
                m_shouldShowDeadEffect = false;
                if (m_View != null)
                {
                    UnityEngine.Object.Destroy(m_View);
                }
                m_View = null;
            }

            /// <summary>
            /// Starts the blast effect at once, then after an 1800 delay on TimerHeap removes the
            /// hold effects and jumps the animator to the start of "dead".
            /// </summary>
            public void F_StartToDead()
            {
                AttachCrystalDefTowerDeadEff();

                Core.Timer.TimerHeap.AddTimer(1800, 0, () =>
                {
                    ClearHoldEff();
                    m_Animator.Play("dead", 0, 0f);
                    // Update(0) applies the new state straight away, so the first frame of "dead"
                    // is posed without waiting for the next animator tick.
                    m_Animator.Update(0f);
                });
            }

            private void AttachCrystalDefTowerDeadEff()
            {
                // The blast asset is chosen by camp the same way as the hold effects: camp 1 blue,
                // any other red.
                string deadEffStr = m_MyCamp == 1 ? "common/tx_zszz_blast_blue" : "common/tx_zszz_blast_red";
                if (!string.IsNullOrEmpty(deadEffStr))
                {
                    m_shouldShowDeadEffect = true;
                    // The attach transform is looked up when the request is made, not when the
                    // asset arrives, so the callback uses the point found now.
                    UnityEngine.Transform actorGo = F_GetAttachTransform(EM_EffectPointType.equ_hit_wing);
                    string effectName = deadEffStr;
                    Core.Asset.AssetManager.GetInstance().F_GetAsset(effectName, (EffObj) =>
                    {
                        var effGo = EffObj as UnityEngine.GameObject;
                        // A blast that arrives after F_DestroyAll, or for a model without
                        // equ_hit_wing, is destroyed rather than left loose in the scene.
                        if (!m_shouldShowDeadEffect || actorGo == null)
                        {
                            UnityEngine.Object.Destroy(effGo);
                            return;
                        }
                        if (effGo != null)
                        {
                            m_deadEffect = effGo;
                            effGo.transform.parent = actorGo;
                            effGo.transform.localPosition = UnityEngine.Vector3.zero;
                            effGo.transform.localEulerAngles = UnityEngine.Vector3.zero;
                            effGo.transform.localScale = UnityEngine.Vector3.one;
                        }
                    }, Async: true,
                        IsInstantiate: false);
                }
            }

            /// <summary>
            /// Gathers attach points from the model hierarchy using the names in
            /// EM_NpcEffectPointType, and logs an error when not every name was found as a child.
            /// </summary>
            private void InitGameObjAttachPoint(UnityEngine.Transform pGameObj)
            {
                if (m_AllBones != null || m_AllBones.Count > 0) m_AllBones.Clear();
                if (m_AttachPoints != null || m_AttachPoints.Count > 0) m_AttachPoints.Clear();
                // A child whose name is in this list is parsed into EM_EffectPointType, so every
                // name that matches a child must also exist in that enum or Enum.Parse throws.
                List<string> bonenames = new List<string>(Enum.GetNames(typeof(EM_NpcEffectPointType)));
                GetTransformChildPoint(pGameObj, ref bonenames);
                if (bonenames.Count != m_AttachPoints.Count)
                {
                    Debuger.LogError("水晶模型上挂接点有问题");
                }
            }
            /// <summary>
            /// Depth-first walk over the children; each matching child is stored by its parsed enum
            /// value, and a later match with the same name overwrites an earlier one.
            /// </summary>
            private void GetTransformChildPoint(UnityEngine.Transform pGameObj, ref List<string> pAttachPointNames)
            {
                UnityEngine.Transform tempTransform = null;
                for (int i = 0; i < pGameObj.childCount; i++)
                {
                    tempTransform = pGameObj.GetChild(i);
                    if (pAttachPointNames.Contains(tempTransform.name))
                    {
                        EM_EffectPointType emePt = (EM_EffectPointType)Enum.Parse(typeof(EM_EffectPointType), tempTransform.name);
                        m_AttachPoints[emePt] = tempTransform;
                    }
                    // Once every name has been found, the loop stops going through the remaining
                    // siblings at this level.
                    if (m_AttachPoints.Count == pAttachPointNames.Count)
                    {
                        break;
                    }
                    GetTransformChildPoint(tempTransform, ref pAttachPointNames);
                }
            }

            private UnityEngine.Transform F_GetAttachTransform(EM_EffectPointType pAttachType)
            {
                // A missing point is logged and returns null, so effects parented to it end up
                // with no parent.
                if (m_AttachPoints.ContainsKey(pAttachType)) return m_AttachPoints[pAttachType];
                else { Debuger.Log("不存在挂接点：" + pAttachType); return null; }
            }
        }
        /// <summary>
        /// 自行摆放水晶
        /// </summary>
        /// <param name="msg"></param>
        public void F_TitansWarFinishMsg(ResMobaFinishMessage msg)
        {
            // Marks the crystal explosion as started and stops the local player's auto fight,
            // movement and auto skills before the result sequence begins.
            V_CrystalStartBoom = true;
            BattleMgr.GetInstance().V_UserModel.V_AutoFightState = false;
            BattleMgr.GetInstance().V_AllViewMgr.V_UserView.F_StopMove();
            BattleMgr.GetInstance().V_AllViewMgr.V_UserView.F_BreakAutoUseSkill();
            Core.Panel.UIManager.GetInstance().F_CloseAlertType(EM_AlertType.AlertPlayerDie);
            Core.Panel.UIManager.GetInstance().F_CloseAlertType(EM_AlertType.SystemOneAlert);
            Util.V_IsBackFromTiantiServer = false;
            // Stored before any camera move, so the result window opened later in showFiniWin can
            // read V_BattleFinishInfo.
            V_BattleFinishInfo = msg;
            CMonster monConfig = DBMgr.GetInstance().V_MapConfigDB.F_GetMonsterById(msg.typeId);
            // Opens the result window if it is not already open, puts the camera back on the
            // player and stops auto fight again, since input may have come back during the delays.
            Action showFiniWin = () =>
            {
                var winRankWindow = Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinTitansWarDone);
                if (winRankWindow == null)
                {
                    Core.Panel.UIManager.GetInstance().F_ShowWin(EM_WinType.WinTitansWarDone, true, (view) =>
                    {
                        var winDone = view as WinTitansWarDone;
                        winDone.F_Init();
                    });
                }
                BattleMgr.GetInstance().V_AllViewMgr.V_SceneCameraMgr.F_ResetCameraToUser();

                BattleMgr.GetInstance().V_UserModel.V_AutoFightState = false;
                BattleMgr.GetInstance().V_AllViewMgr.V_UserView.F_StopMove();
                BattleMgr.GetInstance().V_AllViewMgr.V_UserView.F_BreakAutoUseSkill();
            };
            // With winCamp 0, or when typeId has no monster config, no crystal is shown and the
            // result window opens at once.
            if (V_BattleFinishInfo.winCamp == 0 || monConfig == null)
            {
                showFiniWin();
            }
            else
            {
                // A dead crystal view is looked up first and a live one second, so a crystal the
                // client already saw die can still play the sequence.
                Scence.Battle.EntityView.MonsterView crystalV =  BattleMgr.GetInstance().V_AllViewMgr.V_MonsterListView.F_GetDeadMonsterById(msg.monsterId);
                if (crystalV == null)
                {
                    crystalV = BattleMgr.GetInstance().V_AllViewMgr.V_MonsterListView.F_GetMonsterById(msg.monsterId);
                }
                if (crystalV != null)
                {
                    // Holds the crystal's config q_id while the explosion plays; ClearBattleData
                    // and F_Release set it back to 0.
                    V_CannotAddRemoveCrystal = monConfig.q_id;
                    // After a camera move with argument 3 onto the crystal, the death starts, and
                    // showFiniWin runs on a TimerHeap timer of 5000.
                    BattleMgr.GetInstance().V_AllViewMgr.V_SceneCameraMgr.F_SmoothMoveCameraToPos(crystalV.transform.position, 3, () =>
                    {
                        crystalV.InternalStartToDead();
                        Core.Timer.TimerHeap.AddTimer(5000, 0, () =>
                        {
                            showFiniWin();
                        });
                    });
                }
                else
                {
                    UnityEngine.Debug.Log("客户端没有水晶，自己生成");
                    V_CannotAddRemoveCrystal = monConfig.q_id;
                    ClientMonsterView v = new ClientMonsterView(monConfig, msg.position.x, msg.position.y, (view) =>
                    {
                        if (view != null)
                        {
                            BattleMgr.GetInstance().V_AllViewMgr.V_SceneCameraMgr.F_SmoothMoveCameraToPos(view.m_View.transform.position, 3, () =>
                            {
                                view.F_StartToDead();
                                Core.Timer.TimerHeap.AddTimer(5000, 0, () =>
                                {
                                    view.F_DestroyAll();
                                    showFiniWin();
                                });
                            });
                        }
                        else
                        {
                            // A failed model load skips the camera and death steps, so the result
                            // window still opens.
                            showFiniWin();
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Works out the score gained as the accumulated points for the honour id plus exp, before
        /// and after; e.g. old id 2 with exp 30 and GetAccumulatePoints(2)=100 gives 130, new id 3
        /// with exp 10 and GetAccumulatePoints(3)=200 gives 210, so the delta is 80.
        /// </summary>
        public void F_ReceiveHonourMsg(ResPlayerHonourMessage msg)
        {
            HonourDto oldData = V_MyHonourInfo;
            int tempOldExp = 0;
            // With no earlier honour data, the old score is computed from id 1 with exp 0.
            int oldId = 1;
            int addMedal = 0;
            V_MyHonourInfo = msg.honourDto;
            if (oldData != null)
            {
                tempOldExp = oldData.exp;
                oldId = oldData.id;
            }
            int oldScore = DBMgr.GetInstance().V_TitansWarDB.GetAccumulatePoints(oldId) + tempOldExp;
            int newScore = DBMgr.GetInstance().V_TitansWarDB.GetAccumulatePoints(V_MyHonourInfo.id) + V_MyHonourInfo.exp;
            // addMedal is 1 for a first message with a positive score, or a first message whose id
            // is above 1, and 2 when an earlier record existed and the id went up; otherwise it
            // stays 0.
            if ((oldData == null && newScore > 0) || V_MyHonourInfo.id > oldId)
            {
                addMedal = 1;
                if (oldData!= null && V_MyHonourInfo.id > oldId)
                {
                    addMedal = 2;
                }
            }
            this.Refresh(EM_TitansWarEventType.HonorInfoRefresh, newScore - oldScore, addMedal);
        }

        public void F_ReceiveScoreRankMsg(ResScoreRankMessage msg)
        {
            V_KillScoreRankInfo = msg;
            Refresh(EM_TitansWarEventType.ScoreRankRefresh);
        }

        /// <summary>
        /// Clears all per-battle state first, then fills the camp, job and honour tables and the
        /// friend and enemy lists from the roster.
        /// </summary>
        public void F_ReceiveAllPlayersInfo(ResMobaSimpleInfoMessage msg)
        {
            ClearBattleData();

            V_FriendCampPlayersInfo.Clear();
            V_EnemyCampPlayersInfo.Clear();
            m_PlayerCamp.Clear();
            m_PlayerHonorId.Clear();
            m_PlayerJob.Clear();
            List<PlayerSimpleInfo> infos = msg.playerSimpleInfos;
            User player = BattleMgr.GetInstance().V_UserModel;
            long myPid = player.V_ID;
            for (int i = 0; i < infos.Count; ++i)
            {
                // V_MyCamp is set from the local player's roster entry; ClearBattleData has just
                // set it to -1, so without a matching entry it stays -1.
                if (infos[i].pid == myPid)
                {
                    V_MyCamp = infos[i].camp;
                    break;
                }
            }
            // Returns early only when the local player's entry carries camp 0; the lookup tables
            // are then left empty and the battle panel is not shown.
            if (V_MyCamp == 0)
            {
                Debuger.LogError("找不到玩家阵营");
                return;
            }
            for (int i = 0; i < infos.Count; ++i)
            {
                m_PlayerHonorId[infos[i].pid] = infos[i].honourId;
                // Camp and job use Add, so a pid repeated in the roster throws here, while the
                // honour table above just overwrites.
                m_PlayerCamp.Add(infos[i].pid, infos[i].camp);
                m_PlayerJob.Add(infos[i].pid, infos[i].job);
                // Same-camp players other than the local player go to the friend list; the else
                // branch takes everyone else, including the local player's own entry.
                if (infos[i].camp == V_MyCamp && infos[i].pid != myPid)
                {
                    V_FriendCampPlayersInfo.Add(infos[i]);
                }
                else
                {
                    V_EnemyCampPlayersInfo.Add(infos[i]);
                }
            }
            var mainWindow = Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MainUIView;
            if (mainWindow != null)
            {
                mainWindow.F_ShowHideTitansWarPanel(true);
            }
            Core.Panel.UIManager.GetInstance().F_CloseAllAlert();
            Core.Panel.UIManager.GetInstance().F_CloseAllTips();
            // Refreshes every dynamic map block configured for the local camp.
            var allCampBlocks = DBMgr.GetInstance().V_TitansWarDB.F_GetMyCampBlocks(V_MyCamp);
            if (allCampBlocks != null)
            {
                for (int i=0;i<allCampBlocks.Count;++i)
                {
                    BattleMgr.GetInstance().V_AllViewMgr.F_RefreshMapDynamicBlock(allCampBlocks[i],false,true);
                }
            }
            Util.V_WantToConnectLadder = 0;

        }

        /// <summary>
        /// Stores the revive time for any pid; for the local player it shows the death countdown if
        /// the player is dead, and for others it raises ReceiveReviveRefresh saying whether they
        /// are on the friend list.
        /// </summary>
        public void F_ReceivePlayerReviveTime(ResPlayerReviveTimeMessage msg)
        {
            m_PlayerReviveTime[msg.pid] = msg.reviveTime;
            if (msg.pid == BattleMgr.GetInstance().V_UserModel.V_ID)
            {
                if (BattleMgr.GetInstance().V_AllViewMgr.V_UserView.F_IsDead())
                {
                    Core.Panel.UIManager.GetInstance().F_ShowAlert(EM_AlertType.AlertPlayerDie, null, (v) =>
                    {
                        AlertDungeonPlayerDie alert = v as AlertDungeonPlayerDie;
                        // The countdown comes from revive time in milliseconds minus server time
                        // in seconds, in whole seconds; e.g. revive time 125500 and server time
                        // 120 give 125 - 120 = 5, which is passed as 5000.
                        int severTime = (int)(msg.reviveTime / 1000) - BattleMgr.V_ServerTime;
                        alert.F_RefrehCountDown(severTime * 1000);
                        UnityEngine.BoxCollider col = alert.GetComponent<UnityEngine.BoxCollider>();
                        if (col != null)
                        {
                            // The alert's BoxCollider is disabled, its mask/bg sprite made 30%
                            // opaque, and its panel depth set one below the main UI's.
                            col.enabled = false;
                        }
                        UnityEngine.Transform btf = alert.transform.Find("mask/bg");
                        if (btf != null)
                        {
                            UISprite spr = btf.GetComponent<UISprite>();
                            spr.alpha = 0.3f;
                        }
                        var mainWindow = Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.MainUIView) as MainUIView;
                        if (mainWindow != null)
                        {
                            alert.GetComponent<UIPanel>().depth = mainWindow.GetComponent<UIPanel>().depth - 1;
                        }
                    });
                }
                // For the local player nothing else happens; no revive event is raised for them.
                return;
            }
            else
            {
                bool isFri = false;
                for (int i = 0; i < V_FriendCampPlayersInfo.Count; ++i)
                {
                    if (V_FriendCampPlayersInfo[i].pid == msg.pid)
                    {
                        isFri = true;
                        break;
                    }
                }
                // Camp membership is found by scanning V_FriendCampPlayersInfo, so a pid that is
                // not on it, including one missing from the roster, is reported as not friendly.
                Refresh(EM_TitansWarEventType.ReceiveReviveRefresh, isFri, msg.pid);
            }
        }

        public void F_ReceivePlayerHonorId(ResHonourChangeMessage msg)
        {
            // The table is updated even when no entity exists yet, so a player who appears later
            // still gets the new honour level.
            m_PlayerHonorId[msg.pid] = msg.honourLv;
            Entity.Player target = null;
            if (msg.pid == BattleMgr.GetInstance().V_UserModel.V_ID)
            {
                target = BattleMgr.GetInstance().V_UserModel;
            }
            else
            {
                // Other players are looked up in the entity model; if none is found, only the
                // table is updated and no refresh is raised.
                target = BattleMgr.GetInstance().V_EntityModel.F_GetPlayerInfo(msg.pid);
            }
            if (target != null)
            {
                target.Refresh(EM_TitansWarEventType.ReceiveHonorIdRefresh);
            }
        }

        public void F_ReceiveBroadCastTitansKill(ResBroadCastMessage msg)
        {
            Refresh(EM_TitansWarEventType.ReceiveKillBroadCInfo, msg);
        }

        public void F_ReceiveBelmezaDefCommand(ResMobaCommandMessage msg)
        {
            Refresh(EM_TitansWarEventType.ReceiveBelmezaDefInfo, msg.pid, msg.commandId);
        }

        public void F_ReceiveTowerLockTarget(ResTowerChangeMessage msg)
        {
            // Returns when the view manager or monster list is not built yet; a target that is not
            // found is passed on as null.
            if (BattleMgr.GetInstance().V_AllViewMgr == null || BattleMgr.GetInstance().V_AllViewMgr.V_MonsterListView == null)
                return;
            MonsterView tower = BattleMgr.GetInstance().V_AllViewMgr.V_MonsterListView.F_GetMonsterById(msg.monsterId);
            EntityFightView newView = BattleMgr.GetInstance().V_AllViewMgr.F_GetEntityFightInBattleView(msg.targetId);
            if (tower == null)
                return;
            tower.F_LockTarget(newView);
        }

        public void F_ReceiveSmallMapMsg(ResSmallMapMessage msg)
        {
            V_MiniMapInfo = msg;
            // A null message is stored anyway, clearing V_MiniMapInfo, but no refresh is raised
            // for it.
            if (V_MiniMapInfo == null)
                return;
            Refresh(EM_TitansWarEventType.ReceiveMiniMapInfo);
        }

        public void F_ReceiveHpChangeMsg(ResMobaHpChangeMessage msg)
        {
            // As with the minimap, a null message clears the field without raising a refresh.
            V_FriendsHpInfo = msg;
            if (V_FriendsHpInfo == null)
                return;
            Refresh(EM_TitansWarEventType.ReceiveFriendsHpInfo);
        }

        public void F_ReceiveTowerBeBelmezaMsg(ResTowerBeBelmezaMessage msg)
        {
            Refresh(EM_TitansWarEventType.ReceiveCrystalTowerBeBelmeza, msg.position.x, msg.position.y);
        }

        /// <summary>
        /// 恢复CD到期时间
        /// </summary>
        public void F_ReceiveReturenBloodCd(ResSkillCdMessage msg)
        {
            // The end time is kept as the server sent it, in milliseconds; F_NeedCdSecs works out
            // the remaining seconds from it when asked.
            m_ReturnBloodCdEnd = msg.cdEndTime;
            Refresh(EM_TitansWarEventType.ReceiveReturnBloodCd);    //刷新恢复界面恢复CD
        }

        public void F_ReceiveTaskRedMsg(ResMobaTaskRedMessage msg)
        {
            FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.TitansWar5, msg.open);
        }

        public void F_ReceiveTaskInfo(ResLoadMobaTaskMessage msg)
        {
            // The score is updated through the manager's model before the task list is copied, so
            // the panel point and operate tip change even when no task window opens.
            TitansWarMgr.GetInstance().V_Model.F_UpdateLoadpointInfo(msg.point);

            // Each MobaTask is copied field by field into a LadderTask, the type the cross-server
            // task window takes.
            List<LadderTask> transToLadderTaskStruct = new List<LadderTask>();
            List<MobaTask> taskList = msg.tasks;
            for (int i = 0; i < taskList.Count; ++i)
            {
                MobaTask task = taskList[i];
                LadderTask st = new LadderTask();
                st.qid = task.qid;
                st.type = task.type;
                st.progress = task.progress;
                st.totality = task.totality;
                st.status = task.status;
                transToLadderTaskStruct.Add(st);                
            }
            // An open task window is refreshed in place; otherwise it is opened and filled in the
            // show callback.
            WinCrossServerTask winRank1 = Core.Panel.UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinCrossServerTask) as WinCrossServerTask;
            if (winRank1 != null)
            {
                winRank1.Refresh(transToLadderTaskStruct);
            }
            else
            {
                Core.Panel.UIManager.GetInstance().F_ShowWin(EM_WinType.WinCrossServerTask, true, (w) =>
                {
                    ((WinCrossServerTask)w).Refresh(transToLadderTaskStruct);
                });
            }
        }

        public void F_BigDragonDead(long killer)
        {
            // A killer missing from the roster gives camp 0 in the BigDragonDead event.
            int camp = F_GetPlayerCamp(killer);
            Refresh(EM_TitansWarEventType.BigDragonDead, camp);
        }

        /// <summary>
        /// Clears season data and most battle data, but leaves the reward caches, the job and
        /// honour tables, the minimap and HP messages and the recovery cooldown as they are.
        /// </summary>
        public void F_Release()
        {
            m_HasReceivePointRewardList.Clear();
            m_TitansWarPanelInfo = null;
            m_ScoreInfo = null;
            m_CrossServeRankList.Clear();
            m_SessionList.Clear();
            V_CanPickBuffDic.Clear();
            V_BattleFinishInfo = null;
            V_MyHonourInfo = null;
            V_CannotAddRemoveCrystal = 0;
            V_KillScoreRankInfo = null;
            m_MatchSuccesMsg = null;
            V_FriendCampPlayersInfo.Clear();
            V_EnemyCampPlayersInfo.Clear();
            m_PlayerReviveTime.Clear();
            V_MyCamp = -1;
            m_PlayerCamp.Clear();
            V_CrystalStartBoom = false;
        }

        /// <summary>
        /// Per-battle reset run at the start of each roster message; season panel, score, rank,
        /// session and reward data are left alone.
        /// </summary>
        private void ClearBattleData()
        {
            V_BattleFinishInfo = null;
            V_MyHonourInfo = null;
            V_CannotAddRemoveCrystal = 0;
            V_KillScoreRankInfo = null;
            m_MatchSuccesMsg = null;
            V_FriendCampPlayersInfo.Clear();
            V_EnemyCampPlayersInfo.Clear();
            m_PlayerReviveTime.Clear();
            m_PlayerJob.Clear();
            m_PlayerHonorId.Clear();
            V_MyCamp = -1;
            m_PlayerCamp.Clear();
            V_CrystalStartBoom = false;
            V_MiniMapInfo = null;
            V_FriendsHpInfo = null;
            m_ReturnBloodCdEnd = 0;
            m_HadInited = false;
            V_BigDragonID = -1;
        }

        /// <summary>
        /// 获取积分奖励列表
        /// </summary>
        /// <param name="titansPoint"></param>
        /// <returns></returns>
        public List<SeasonRewardItemConfig> F_GetScoreRewardList(CTitansPoint titansPoint)
        {
            // Parsed lists are cached by q_id, so a later change to q_awards for the same id is
            // not seen.
            if (m_ScoreRewardDic.ContainsKey(titansPoint.q_id))
            {
                return m_ScoreRewardDic[titansPoint.q_id];
            }
            List<SeasonRewardItemConfig> rewardList = new List<SeasonRewardItemConfig>();
            if (!string.IsNullOrEmpty(titansPoint.q_awards))
            {
                // q_awards is a comma-separated list of entries of the form id_num_bind_job; e.g.
                // "-1_500_1_0" gives ItemId 100012, num 500, bind 1, job "0".
                string[] rewardArr = titansPoint.q_awards.Split(',');
                for (int i = 0; i < rewardArr.Length; i++)
                {
                    string[] rewardDtl = rewardArr[i].Split('_');
                    SeasonRewardItemConfig config = new SeasonRewardItemConfig();
                    config = new SeasonRewardItemConfig();
                    // The ids -1 and -5 are swapped for the fixed item ids below; every entry
                    // needs four parts, or int.Parse or the index throws.
                    config.ItemId = int.Parse(rewardDtl[0]);
                    if (config.ItemId == -1)
                    {
                        config.ItemId = 100012;
                    }
                    else if (config.ItemId == -5)
                    {
                        config.ItemId = 100009;
                    }

                    config.num = int.Parse(rewardDtl[1]);
                    config.bind = int.Parse(rewardDtl[2]);
                    config.job = rewardDtl[3];
                    rewardList.Add(config);
                }
            }
            // Only non-empty lists are cached, so a point with no awards is checked again and
            // returns a new empty list on each call.
            if (rewardList.Count > 0)
            {
                m_ScoreRewardDic[titansPoint.q_id] = rewardList;
            }
            return rewardList;
        }

        /// <summary>
        /// 获取赛季奖励列表
        /// </summary>
        /// <param name="rewardInfo"></param>
        /// <returns></returns>
        public List<SeasonRewardItemConfig> F_GetSeasonRewardList(CTitansSeasonAwards rewardInfo)
        {
            // Same parsing and id swaps as F_GetScoreRewardList, with its own cache keyed by the
            // season award's q_id.
            if (m_SeasonRewardDic.ContainsKey(rewardInfo.q_id))
            {
                return m_SeasonRewardDic[rewardInfo.q_id];
            }
            List<SeasonRewardItemConfig> rewardList = new List<SeasonRewardItemConfig>();
            if (!string.IsNullOrEmpty(rewardInfo.q_awards))
            {
                string[] rewardArr = rewardInfo.q_awards.Split(',');
                for (int i = 0; i < rewardArr.Length; i++)
                {
                    string[] rewardDtl = rewardArr[i].Split('_');
                    SeasonRewardItemConfig config = new SeasonRewardItemConfig();
                    config = new SeasonRewardItemConfig();
                    config.ItemId = int.Parse(rewardDtl[0]);
                    if (config.ItemId == -1)
                    {
                        config.ItemId = 100012;
                    }
                    else if (config.ItemId == -5)
                    {
                        config.ItemId = 100009;
                    }

                    config.num = int.Parse(rewardDtl[1]);
                    config.bind = int.Parse(rewardDtl[2]);
                    config.job = rewardDtl[3];
                    rewardList.Add(config);
                }
            }
            if (rewardList.Count > 0)
            {
                m_SeasonRewardDic[rewardInfo.q_id] = rewardList;
            }
            return rewardList;
        }

        /// <summary>
        /// 是否处于跨服
        /// </summary>
        /// <returns></returns>
        public bool F_IsInTitansBattle()
        {
            // Only the current map id is compared with the fixed id from F_GetTitansMapId; the
            // match state is not checked.
            if (SceneMgr.GetInstance().V_CurrentMapId == F_GetTitansMapId())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True for the player's own slave, or for a clone whose name occurs as a substring of a
        /// friend-list player name; false for null.
        /// </summary>
        public bool F_IsMyCampSlave(Entity.Player player)
        {
            if (player == null)
            {
                return false;
            }
            if (player.V_IsMySlave)
            {
                return true;
            }
            if (player.V_IsClone)
            {
                if (IsExistByName(player.V_Name, 1))
                {
                    return true;
                }
            }
            return false;
        }

        public int F_GetTitansMapId()
        {
            return 200063;
        }
        //获取排行榜称号

        public int F_GetHonorTitle(long pid)
        {
            // Outside the battle map this returns 0 even when the table still holds an entry for
            // pid.
            if (!F_IsInTitansBattle())
            {
                return 0;
            }
            if (m_PlayerHonorId.ContainsKey(pid))
            {
                return m_PlayerHonorId[pid];
            }
            return 0;
        }
        //获取玩家需要cd秒数

        public int F_GetPlayerReviveCd(long lPid)
        {
            // Takes the later of the stored revive time and the roster's revive time, in
            // milliseconds, and returns the seconds left against server time.
            long reviveTime = 0;
            bool exit = false;
            bool isHave = false;
            if (m_PlayerReviveTime.ContainsKey(lPid))
            {
                reviveTime = m_PlayerReviveTime[lPid];
                isHave = true;
            }
            //服务端延后发
            for (int i = 0; i < V_FriendCampPlayersInfo.Count; ++i)
            {
                if (lPid == V_FriendCampPlayersInfo[i].pid)
                {
                    if (reviveTime < V_FriendCampPlayersInfo[i].reviveTime)
                    {
                        reviveTime = V_FriendCampPlayersInfo[i].reviveTime;
                    }
                    exit = true;
                    break;
                }
            }
            if (!exit)
            {
                for (int i = 0; i < V_EnemyCampPlayersInfo.Count; ++i)
                {
                    if (lPid == V_EnemyCampPlayersInfo[i].pid)
                    {
                        if (reviveTime < V_EnemyCampPlayersInfo[i].reviveTime)
                        {
                            reviveTime = V_EnemyCampPlayersInfo[i].reviveTime;
                        } 
                        break;
                    }
                }
            }
            // E.g. stored 90000, roster 95000 and server time 92 give 95 - 92 = 3; a pid known to
            // neither source leaves 0 and gives 0.
            int sec = (int)(reviveTime / 1000) - BattleMgr.V_ServerTime;
            if (sec <= 0)
            {
                sec = 0;
                // When the time has passed, the stored entry is removed, so later calls fall back
                // to the roster's value.
                if (isHave)
                {
                    m_PlayerReviveTime.Remove(lPid);
                }
            }
            return sec;
        }
        public int F_GetPlayerCamp(long pid)
        {
            if (m_PlayerCamp.ContainsKey(pid))
            {
                return m_PlayerCamp[pid];
            }
            // 0 is returned for pids not in the roster; F_BigDragonDead passes this value on.
            return 0;
        }
        public int F_GetPlayerJob(long pid)
        {
            if (m_PlayerJob.ContainsKey(pid))
            {
                return m_PlayerJob[pid];
            }
            // Pids not in the roster get 100.
            return 100;
        }

        private bool IsExistByName(string name, int friend)
        {
            // friend equal to 1 selects the friend list and any other value the enemy list; names
            // match by substring, so one name inside another also counts.
            List<PlayerSimpleInfo> tempList = friend == 1 ? V_FriendCampPlayersInfo : V_EnemyCampPlayersInfo;
            if (tempList != null)
            {
                for (int i = 0; i < tempList.Count; i++)
                {
                    if (tempList[i].playerName.IndexOf(name) != -1)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public int F_GetHonorByName(string name)
        {
            long pid = 0;
            // The name is first reduced with Util.F_GetPlayerRealName when that returns something,
            // then matched by substring against friends and then enemies.
            var realName = Util.F_GetPlayerRealName(name);
            if (!string.IsNullOrEmpty(realName))
            {
                name = realName;
            }
            List<PlayerSimpleInfo> tempList = V_FriendCampPlayersInfo;
            if (tempList != null)
            {
                for (int i = 0; i < tempList.Count; i++)
                {
                    if (tempList[i].playerName.IndexOf(name) != -1)
                    {
                        pid = tempList[i].pid;
                        break;
                    }
                }
            }

            // pid 0 means not found, so the enemy list is searched only when no friend matched.
            if (pid == 0)
            {
                tempList = V_EnemyCampPlayersInfo;
                if (tempList != null)
                {
                    for (int i = 0; i < tempList.Count; i++)
                    {
                        if (tempList[i].playerName.IndexOf(name) != -1)
                        {
                            pid = tempList[i].pid;
                            break;
                        }
                    }
                }
            }
            if (pid != 0)
            {
                return F_GetHonorTitle(pid);
            }
            // Returns 1 when no player matches, while a matched player outside the battle map gets
            // 0 from F_GetHonorTitle.
            return 1;
        }

        public string F_GetPlayerName(long pid, int friend)
        {
            // Looks up by exact pid in the list chosen the same way as IsExistByName; an empty
            // string means the pid is not there.
            List<PlayerSimpleInfo> tempList = friend == 1 ? V_FriendCampPlayersInfo : V_EnemyCampPlayersInfo;
            if (tempList != null)
            {
                for (int i = 0; i < tempList.Count; i++)
                {
                    if (tempList[i].pid == pid)
                    {
                        return tempList[i].playerName;
                    }
                }
            }
            return string.Empty;
        }
        //获取当前cd剩余时间
        public int F_NeedCdSecs()
        {
            // Returns 0 when no cooldown was received or it has passed; e.g. an end of 125400 ms
            // becomes 125 s after truncation, and with server time 120 the result is 5.
            if (m_ReturnBloodCdEnd == 0)
            {
                return 0;
            }
            int endSecond = (int)(m_ReturnBloodCdEnd / 1000);
            if (endSecond <= BattleMgr.V_ServerTime)
            {
                return 0;
            }
            return endSecond - BattleMgr.V_ServerTime;
        }

    }
}
