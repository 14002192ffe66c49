/*
 * Holds the client-side state for cross-server play: the world server list, the invasion panel,
 * the ladder rank pages, season sessions and the season panel with its point rewards, plus the
 * alliance red dots and a temporary image quality switch. Most changes go through a property
 * setter or an F_ method that stores the value and then calls Refresh with an event enum, so that
 * views listening on the model can redraw. Several of them also push a red-dot flag to
 * FunctionOpenMgr. JSON replies are parsed with LitJson: a "code" of 0, or no "code" at all, takes
 * the success path, and any other code logs "errorString". Reward strings from config are split
 * into item entries and cached per config id. F_Release resets the per-season state, and the rest
 * are read-only checks on the current map, the dungeon type and the socket.
 */
using Core.MVC;
using MU.Data.Net;
using System;
using System.Collections.Generic;
using Core.Panel;
using Core.Net.Sockets;
using MU.Define;
using MU.Data.Config;
using MU.UI.Ring;

namespace MU.Scence.Battle.Model
{

    public class CrossServerModel : Core.MVC.Model
    {
        public float CountDown;

        /// <summary>
        /// Keyed by rank type, each list indexed by rank position; F_RefreshRank only writes key 1
        /// and pads missing positions with empty LadderRankInfo objects.
        /// </summary>
        public Dictionary<int, List<LadderRankInfo>> V_RankInfo = new Dictionary<int, List<LadderRankInfo>>();
        public List<InvadePanelInfo> V_InvadePanelInfo = new List<InvadePanelInfo>();
        /// <summary>
        /// Backing field for V_InvadeState; write through the property so listeners get
        /// InvadeStateChange.
        /// </summary>
        bool m_InvadeState = false;
        /// <summary>
        /// The four flags are set only by F_SetCrossGuildAllianceRedByType, which ORs them into one
        /// CrossServerAlliance tip, and F_Release clears them without firing any event.
        /// </summary>
        public bool V_CrossGuildAllianceRed1 = false;
        public bool V_CrossGuildAllianceRed2 = false;
        public bool V_CrossGuildAllianceRed3 = false;
        public bool V_CrossGuildAllianceRed4 = false;
        public bool V_IsAllianceDefend = false;
        /// <summary>
        /// Season panel data read by F_HasCanGetPointRewardIndex for the season and current points;
        /// while it is null no point reward can be claimed.
        /// </summary>
        ResLoadPanelMessage m_loadPanelInfo;
        ResSeasonLadderScoreMessage m_ScoreInfo;

        /// <summary>
        /// -1 means no rank data is loaded (see F_ClearRankInfo); F_RefreshRank sets it to 1.
        /// </summary>
        public int V_CurrentRankType = -1;
        public string V_CrossServerName = string.Empty;
        /// <summary>
        /// Rebuilt in full by F_RefreshWorldServers and searched by F_GetUserCurInServerId.
        /// </summary>
        public List<CrossWorldServer> V_CrossWorderServerList = new List<CrossWorldServer>();

        public List<SessionInfo> m_sessionList = new List<SessionInfo>();//赛季时间段
        private List<CrossServerRankInfo> m_CrossServeRankList = new List<CrossServerRankInfo>();

        Dictionary<int, List<SeasonRewardItemConfig>> seasonRewardDic = new Dictionary<int, List<SeasonRewardItemConfig>>();//赛季奖励表缓存
        Dictionary<int, List<SeasonRewardItemConfig>> seasonRewardShowDic = new Dictionary<int, List<SeasonRewardItemConfig>>();//赛季奖励表显示缓存
        private List<int> m_hasGetPointRewardList = new List<int>();//已领取的阶段奖励
        /// <summary>
        /// Left at its default enum value 0 until F_ChangeQualityToTopSpeed saves a quality;
        /// F_ChangeToBeforeQuality treats 0 as nothing saved.
        /// </summary>
        public EM_ImageQuality V_BeforeQuality;//改变画质之前

        /// <summary>
        /// The setter fires InvadeStateChange on every assignment, even when the value does not
        /// change.
        /// </summary>
        public bool V_InvadeState
        {
            get
            {
                return m_InvadeState;
            }
            set
            {
                m_InvadeState = value;
                Refresh(EM_CrossServer.InvadeStateChange);
            }
        }

        /// <summary>
        /// Resets to the unloaded state without calling Refresh, so views keep showing the old
        /// ranks until the next F_RefreshRank.
        /// </summary>
        public void F_ClearRankInfo()
        {
            this.V_CurrentRankType = -1;
            this.V_RankInfo.Clear();
        }

        /// <summary>
        /// Replaces the whole list with copies of the server rows, so stale servers never survive a
        /// refresh; a null pServerList throws before any event fires.
        /// </summary>
        public void F_RefreshWorldServers(List<VTable> pServerList)
        {
            V_CrossWorderServerList.Clear();
            for (int i = 0; i < pServerList.Count; i++)
            {
                VTable vTable = pServerList[i];
                CrossWorldServer pInfo = new CrossWorldServer();
                pInfo.V_Ip = vTable.ip;
                pInfo.V_Name = vTable.name;
                pInfo.V_Port = vTable.port;
                pInfo.V_ServerId = vTable.serverId;
                pInfo.V_IsLocal = vTable.isLocal;
                V_CrossWorderServerList.Add(pInfo);
            }
            Refresh(EM_WorldServer.RefreshWorldServers);
        }

        /// <summary>
        /// Fills the ref arguments with the id and name of the server the user is on. While the
        /// socket is in cross-server state it matches the current ip and port against the list; if
        /// that fails, or the user is not cross-server, it falls back to the first entry flagged
        /// local. If nothing matches, both arguments keep the values the caller passed in.
        /// </summary>
        public void F_GetUserCurInServerId(ref int iSid,ref string sServerName)
        {
            if (LightSocket.F_GetInstance().V_CrossServerState)
            {
                string sCurIp = LightSocket.F_GetInstance().V_CurrentIp;
                int iCurPort = LightSocket.F_GetInstance().V_CurrentPort;
                // No current ip means no address to match, so the search skips straight to the
                // local-server fallback.
                if (sCurIp != null)
                {
                    for (int i = 0; i < V_CrossWorderServerList.Count; i++)
                    {
                        CrossWorldServer info = V_CrossWorderServerList[i];
                        if (sCurIp == info.V_Ip && iCurPort == info.V_Port)
                        {
                            iSid = info.V_ServerId;
                            sServerName = info.V_Name;
                            return;
                        }
                    }
                }
            }
            for (int i = 0; i < V_CrossWorderServerList.Count; i++)
            {
                CrossWorldServer info = V_CrossWorderServerList[i];
                if (info.V_IsLocal)
                {
                    iSid = info.V_ServerId;
                    sServerName = info.V_Name;
                    return;
                }
            }
        }
        /// <summary>
        /// Copies each row instead of keeping the caller's objects, and replaces an empty guild or
        /// player name with the localized crossServerInvade_desc12 text, so the panel never shows a
        /// blank.
        /// </summary>
        public void F_RefreshInvadePanelInfo(List<InvadePanelInfo> panelInfo)
        {
            V_InvadePanelInfo.Clear();
            for (int i = 0; i < panelInfo.Count; i++)
            {
                InvadePanelInfo pInfo = new InvadePanelInfo();
                InvadePanelInfo source = panelInfo[i];
                pInfo.serverId = source.serverId;
                pInfo.serverName = source.serverName;
                pInfo.guildName = (string.IsNullOrEmpty(source.guildName) ? Localization.Get("crossServerInvade_desc12") : source.guildName);
                pInfo.playerName = (string.IsNullOrEmpty(source.playerName) ? Localization.Get("crossServerInvade_desc12") : source.playerName);
                pInfo.boomValue = source.boomValue;
                pInfo.rank = source.rank;
                V_InvadePanelInfo.Add(pInfo);
            }
            Refresh(EM_WorldServer.RefreshServersInvadeInfo);
        }

        /// <summary>
        /// True while the socket is in cross-server state, or when the current map id appears in
        /// the ';'-separated map list of cross-world global config 75. Each segment must parse as
        /// an integer: int.Parse throws on an empty or non-numeric part.
        /// </summary>
        public bool F_UserInCommonResServerOrCrossServer()
        {
            if (LightSocket.F_GetInstance().V_CrossServerState)
            {
                return true;
            }

            // Without this config entry only the socket state counts.
            MU.Data.Config.CCrossworldGlobal pInfo = MU.Manager.DBMgr.GetInstance().V_CrossServerConfigDB.F_GetCrossGlobalInfo(75);
            if (pInfo != null)
            {
                int iCurrentMap = MU.Manager.SceneMgr.GetInstance().V_CurrentMapId;
                string[] maps = pInfo.q_string_value.Split(new char[] { ';' });
                for (int i = 0; i < maps.Length; i++)
                {
                    int iMapId = int.Parse(maps[i]);
                    if (iMapId == iCurrentMap)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Same map-list test as F_UserInCommonResServerOrCrossServer, but against config 74 and
        /// without the socket check.
        /// </summary>
        public bool F_UserInSeveralCrossServerMap()
        {
            MU.Data.Config.CCrossworldGlobal pInfo = MU.Manager.DBMgr.GetInstance().V_CrossServerConfigDB.F_GetCrossGlobalInfo(74);
            if (pInfo != null)
            {
                int iCurrentMap = MU.Manager.SceneMgr.GetInstance().V_CurrentMapId;
                string[] maps = pInfo.q_string_value.Split(new char[] { ';' });
                for (int i = 0; i < maps.Length; i++)
                {
                    int iMapId = int.Parse(maps[i]);
                    if (iMapId == iCurrentMap)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// A type outside 1 to 4 changes no flag, yet the tip and the UpdateCrossGuildRedPointInfo
        /// event are still refreshed. The CrossServerAlliance tip shows while any one of the four
        /// flags is set.
        /// </summary>
        public void F_SetCrossGuildAllianceRedByType(int type, bool open)
        {
            if (type == 1) V_CrossGuildAllianceRed1 = open;
            else if (type == 2) V_CrossGuildAllianceRed2 = open;
            else if (type == 3) V_CrossGuildAllianceRed3 = open;
            else if (type == 4) V_CrossGuildAllianceRed4 = open;

            FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(
                EM_FunctionType.CrossServerAlliance, V_CrossGuildAllianceRed1 || V_CrossGuildAllianceRed2 || V_CrossGuildAllianceRed3 || V_CrossGuildAllianceRed4);
            
            CrossServerMgr.GetInstance().V_Model.Refresh(EM_CrossServerAllianceEventType.UpdateCrossGuildRedPointInfo);
        }
        /// <summary>
        /// Writes one page of ladder ranks into V_RankInfo[1]. Example: pStart 20, pEnd 40 and 15
        /// entries clamp pEnd to 35; a list of 20 grows to 35 with blanks; the page-padding rule
        /// then adds 40 - 35 = 5 more blanks, making 40; finally positions 20 to 34 take the
        /// received entries.
        /// </summary>
        public void F_RefreshRank(int pStart, int pEnd, int pType, int pMyself, List<LadderRankInfo> pinfoList, int pTotal)
        {
            int iType = 1;

            // Clamps pEnd so the copy loop below never reads past pinfoList.
            pEnd = pEnd > (pStart + pinfoList.Count) ? (pStart + pinfoList.Count) : pEnd;

            List<LadderRankInfo> pRankList = null;
            if (V_RankInfo.ContainsKey(iType))
            {
                pRankList = V_RankInfo[iType];
            }
            else
            {
                pRankList = new List<LadderRankInfo>();
                V_RankInfo.Add(iType, pRankList);
            }

            // Grows the list with blanks so that every index up to pEnd - 1 exists before the
            // copy.
            if (pRankList.Count < pEnd)
            {
                for (int i = pRankList.Count; i < pEnd; i++)
                {
                    pRankList.Add(new LadderRankInfo());
                }
            }

            // A short page (fewer than 20 entries) is padded with blanks up to pStart + 20, so the
            // view can still show a full page of 20 rows.
            if (pRankList.Count < pStart + 20 && pEnd > pStart && (pEnd - pStart) < 20)
            {
                for (int i = 0; i < pStart + 20 - pEnd; i++)
                {
                    LadderRankInfo pEmpInfo = new LadderRankInfo();
                    pRankList.Add(pEmpInfo);
                }
            }

            for (int i = pStart; i < pEnd; i++)
            {
                LadderRankInfo pInfo = pinfoList[i - pStart];
                pRankList[i] = pInfo;
            }
            // When the reply brings no rows and nothing is cached, 20 blanks are added so the view
            // still has a full empty page to draw.
            if (pRankList.Count == 0)
            {
                for (int i = 0; i < 20; i++)
                {
                    LadderRankInfo pInfo = new LadderRankInfo();
                    pRankList.Add(pInfo);
                }
            }

            this.V_CurrentRankType = iType;
            Refresh(EM_ActivityEvent.Rank);
        }

        /// <summary>
        /// Assigning the list, even null, fires CrossServerSession.
        /// </summary>
        public List<SessionInfo> V_SessionList
        {
            get
            {
                return m_sessionList;
            }
            set
            {
                m_sessionList = value;
                Refresh(EM_CrossServer.CrossServerSession);
            }
        }

        /// <summary>
        /// 设置赛季时间段
        /// </summary>
        /// <param name="json"></param>
        public void F_InitSessionList(string json)
        {
            // Presence of "code", "data" and "errorString" is tested by a substring search over
            // the raw text, not by a key lookup on the parsed object. A reply without "data" sets
            // the list to null and still fires the session event.
            if (string.IsNullOrEmpty(json))
            {
                return;
            }
            LitJson.JsonData des = LitJson.JsonMapper.ToObject(json);
            int code = 0;
            if (json.Contains("code"))
            {
                code = int.Parse(des["code"].ToString());
            }
            if (code == 0)
            {
                List<SessionInfo> list = null;
                if (json.Contains("data"))
                {
                    list = LitJson.JsonMapper.ToObject<List<SessionInfo>>(des["data"].ToJson());
                }
                V_SessionList = list;
            }
            else if (json.Contains("errorString"))
            {
                Debuger.LogError(des["errorString"].ToString());
            }
        }

        public List<CrossServerRankInfo> V_CrossServeRankList
        {
            get
            {
                return m_CrossServeRankList;
            }
            set
            {
                m_CrossServeRankList = value;
                Refresh(EM_CrossServer.CrossServerRank);
            }
        }

        /// <summary>
        /// 设置排行榜玩家列表
        /// </summary>
        /// <param name="json"></param>
        public void F_InitRankList(string json)
        {
            // Parses one page of the cross-server rank board. The player's own rank (-1 if absent)
            // is sent first as CrossServerMyRankChange with an object array argument. The first
            // page, after F_Release has cleared the list, replaces it through the setter; later
            // pages are appended to the existing list, followed by a manual CrossServerRank
            // refresh, so pages have to arrive in order.
            if (string.IsNullOrEmpty(json))
            {
                return;
            }
            LitJson.JsonData des = LitJson.JsonMapper.ToObject(json);
            int code = 0;
            if (json.Contains("code"))
            {
                code = int.Parse(des["code"].ToString());
            }
            if (code == 0)
            {
                int seasonId = -1;
                if (json.Contains("seasonId"))
                {
                   seasonId = int.Parse(des["seasonId"].ToString());
                }
                int start = 0;
                if (json.Contains("startIndex"))
                {
                    start = int.Parse(des["startIndex"].ToString());
                }

                int end = 0;
                if (json.Contains("endIndex"))
                {
                    end = int.Parse(des["endIndex"].ToString());
                }

                int ranknum = -1;
                if (json.Contains("ranknum"))
                {
                    ranknum = int.Parse(des["ranknum"].ToString());//我的排名
                }
                Refresh(EM_CrossServer.CrossServerMyRankChange,new object[] { ranknum });//我的排名
                List<CrossServerRankInfo> list = new List<CrossServerRankInfo>();
                if (json.Contains("data"))
                {
                    list = LitJson.JsonMapper.ToObject<List<CrossServerRankInfo>>(des["data"].ToJson());
                }
                if (m_CrossServeRankList == null || m_CrossServeRankList.Count == 0)
                {
                    V_CrossServeRankList = list;
                }
                else
                {
                    // Adds through the getter, which returns the stored list itself, so the
                    // appended rows land in the list the views already hold.
                    for (int i = 0; i < list.Count; i++)
                    {
                        V_CrossServeRankList.Add(list[i]);
                    }
                    Refresh(EM_CrossServer.CrossServerRank);
                }
            }
            else if (json.Contains("errorString"))
            {
                Debuger.LogError(des["errorString"].ToString());
            }
        }

        /// <summary>
        /// Builds an OtherPlayerInfo from the reply's "rankinfo" and the equipment array in "data",
        /// then opens WinOtherBagEquip with it. Nothing opens when code is not 0 or personId is 0.
        /// A missing "rankinfo" logs an error even when the code reports success.
        /// </summary>
        public void F_InitOtherPlayerInfo(string json)
        {
            if (string.IsNullOrEmpty(json))
            {
                return;
            }
            LitJson.JsonData des = LitJson.JsonMapper.ToObject(json);
            int code = 0;
            if (json.Contains("code"))
            {
                code = int.Parse(des["code"].ToString());
            }
            CrossServerRankInfo info = null;
            if (json.Contains("rankinfo"))
            {
                info = LitJson.JsonMapper.ToObject<CrossServerRankInfo>(des["rankinfo"].ToJson());
                if (code == 0)
                {
                    if (info != null && info.personId != 0)
                    {
                        List<EquipInfo> equip_list = null;
                        if (json.Contains("data"))
                        {
                            equip_list = LitJson.JsonMapper.ToObject<List<EquipInfo>>(des["data"].ToJson());
                        }
                        OtherPlayerInfo pinfo = new OtherPlayerInfo();
                        pinfo.name = info.name;
                        pinfo.fightpower = info.power;
                        pinfo.name = info.name;
                        pinfo.level = info.level;
                        pinfo.newTitleId = info.titleId;
                        pinfo.job = info.job;

                        // Each equipped item's config q_kind picks the slot: armor, main hand,
                        // second hand or wing get the model id and level; other kinds appear only
                        // in the full equips list.
                        for (int i = 0; equip_list != null && i < equip_list.Count; i++)
                        {
                            var mItemData = new Property.CEquipItem(equip_list[i]);
                            if (mItemData != null && mItemData.V_Cfg != null)
                            {
                                var mType = (MU.Define.EM_EquWearType)mItemData.V_Cfg.q_kind;
                                if (mType == MU.Define.EM_EquWearType.Armor)
                                {
                                    pinfo.armor = equip_list[i].itemModelId;
                                    pinfo.armorLevel = equip_list[i].itemLevel;
                                }
                                else if (mType == MU.Define.EM_EquWearType.MainHand)
                                {
                                    pinfo.weapon = equip_list[i].itemModelId;
                                    pinfo.weaponLevel = equip_list[i].itemLevel;
                                }
                                else if (mType == MU.Define.EM_EquWearType.SecondHand)
                                {
                                    pinfo.weaponOther = equip_list[i].itemModelId;
                                    pinfo.weaponOtherLevel = equip_list[i].itemLevel;
                                }
                                else if (mType == MU.Define.EM_EquWearType.Wing)
                                {
                                    pinfo.wing = equip_list[i].itemModelId;
                                    pinfo.wingLevel = equip_list[i].itemLevel;
                                }
                            }
                        }
                        if (equip_list != null)
                        {
                            pinfo.equips = equip_list;
                        }

                        // The window is filled in its show callback, so pinfo is captured and used
                        // once the window instance exists.
                        UIManager.GetInstance().F_ShowWin(EM_WinType.WinOtherBagEquip, true, delegate (Core.Panel.BaseWindow v)
                        {
                            MU.UI.Bag.WinOtherBagEquip pWin = (MU.UI.Bag.WinOtherBagEquip)v;
                            pWin.F_InitEquipData(pinfo, true);
                            return;
                        }, true, false, false);
                    }
                }
                else if (json.Contains("errorString"))
                {
                    Debuger.LogError(des["errorString"].ToString());
                }
            }
            else
            {
                Debuger.LogError("对应的玩家排行信息不存在");
            }
        }


        /// <summary>
        /// 获取赛季奖励信息
        /// </summary>
        /// <param name="ladderPoint"></param>
        /// <returns></returns>
        public List<SeasonRewardItemConfig> F_GetSeasonRewardList(CLadderPoint ladderPoint)
        {
            // Results are cached per ladder point q_id; the cached list is returned as is, so
            // callers must not change it.
            if (seasonRewardDic.ContainsKey(ladderPoint.q_id))
            {
                return seasonRewardDic[ladderPoint.q_id];
            }
            List<SeasonRewardItemConfig> list = new List<SeasonRewardItemConfig>();
            if (!string.IsNullOrEmpty(ladderPoint.q_awards))
            {
                // q_awards holds comma-separated entries of the form id_num_bind_job, and each
                // needs at least four parts or indexing throws. Example: "-1_500_1_0" becomes
                // ItemId 100012, num 500, bind 1, job "0".
                string[] arr = ladderPoint.q_awards.Split(',');
                for (int i = 0; i < arr.Length; i++)
                {
                    string[] item = arr[i].Split('_');
                    SeasonRewardItemConfig config = new SeasonRewardItemConfig();
                    config = new SeasonRewardItemConfig();
                    config.ItemId = int.Parse(item[0]);
                    if (config.ItemId == -1)//金币
                    {
                        config.ItemId = 100012;//金币
                    }
                        else if(config.ItemId == -5)//绑定钻石
                    {
                        config.ItemId = 100009;//绑定钻石
                    }
                    config.num = int.Parse(item[1]);
                    config.bind = int.Parse(item[2]);
                    config.job = item[3];
                    list.Add(config);
                }
            }
            // Only non-empty results are cached, so a point with no awards is parsed again on each
            // call.
            if (list.Count > 0)
            {
                seasonRewardDic[ladderPoint.q_id] = list;
            }
            return list;
        }

        /// <summary>
        /// Same parsing and caching as F_GetSeasonRewardList, but for season reward rows, with its
        /// own cache keyed by CLadderSeasonAwards q_id.
        /// </summary>
        public List<SeasonRewardItemConfig> F_GetSeasonShowRewardList(CLadderSeasonAwards rewardInfo)
        {
            if (seasonRewardShowDic.ContainsKey(rewardInfo.q_id))
            {
                return seasonRewardShowDic[rewardInfo.q_id];
            }
            List<SeasonRewardItemConfig> list = new List<SeasonRewardItemConfig>();
            if (!string.IsNullOrEmpty(rewardInfo.q_awards))
            {
                string[] arr = rewardInfo.q_awards.Split(',');
                for (int i = 0; i < arr.Length; i++)
                {
                    string[] item = arr[i].Split('_');
                    SeasonRewardItemConfig config = new SeasonRewardItemConfig();
                    config = new SeasonRewardItemConfig();
                    config.ItemId = int.Parse(item[0]);
                    if (config.ItemId == -1)//金币
                    {
                        config.ItemId = 100012;//金币
                    }
                    else if (config.ItemId == -5)//绑定钻石
                    {
                        config.ItemId = 100009;//绑定钻石
                    }
                    config.num = int.Parse(item[1]);
                    config.bind = int.Parse(item[2]);
                    config.job = item[3];
                    list.Add(config);
                }
            }
            if (list.Count > 0)
            {
                seasonRewardShowDic[rewardInfo.q_id] = list;
            }
            return list;
        }

        /// <summary>
        /// 数据清理
        /// </summary>
        public void F_Release()
        {
            // Fields are assigned directly, so no Refresh or tip update runs here. The reward
            // caches, V_RankInfo, the session list and the server lists are left as they are.
            m_hasGetPointRewardList.Clear();
            m_loadPanelInfo = null;
            m_ScoreInfo = null;
            m_CrossServeRankList.Clear();
            V_CrossGuildAllianceRed1 = false;
            V_CrossGuildAllianceRed2 = false;
            V_CrossGuildAllianceRed3 = false;
            V_CrossGuildAllianceRed4 = false;
            V_IsAllianceDefend = false;
        }
        /// <summary>
        /// 已经领取阶段奖励的id
        /// </summary>
        public List<int> V_hasGetPointRewardList
        {
            get
            {
                return m_hasGetPointRewardList;
            }
            // Replacing the claimed list fires CrossServerPointRewardChange and recomputes the
            // CrossServer4 tip.
            set
            {
                m_hasGetPointRewardList = value;
                Refresh(EM_CrossServer.CrossServerPointRewardChange);
                FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.CrossServer4, F_HasCanGetPointRewardIndex() != -1);
            }
        }
        /// <summary>
        /// 返回可以领取阶段奖励的idx
        /// </summary>
        public int F_HasCanGetPointRewardIndex()
        {
            // Returns the index, within the season's ladder point list, of the first reward not
            // yet claimed whose q_season_point is at most the current points. Example: thresholds
            // 100, 300 and 600, the first claimed, points 350: index 1. It returns -1 when nothing
            // qualifies or the panel data or claimed list is null.
            if (m_loadPanelInfo != null && m_hasGetPointRewardList != null)
            {
                List<CLadderPoint> rewardlist = MU.Manager.DBMgr.GetInstance().V_CrossServerConfigDB.GetLadderPointsBySeason(m_loadPanelInfo.season);
                if (rewardlist != null)
                {
                    for (int i = 0; i < rewardlist.Count; i++)
                    {
                        if (!m_hasGetPointRewardList.Contains(rewardlist[i].q_id) && rewardlist[i].q_season_point <= m_loadPanelInfo.point)//没有领取过并且积分足够
                        {
                            return i;
                        }
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// 跨服天梯界面基本信息
        /// </summary>
        public ResLoadPanelMessage V_loadPanelInfo
        {
            get
            {
                return m_loadPanelInfo;
            }
            // Setting the panel info, even to null, fires CrossServerLoadPanelInfoChange and
            // re-evaluates the CrossServer4 tip, because claimability depends on its season and
            // points.
            set
            {
                m_loadPanelInfo = value;
                Refresh(EM_CrossServer.CrossServerLoadPanelInfoChange);
                FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.CrossServer4, F_HasCanGetPointRewardIndex() != -1);
            }
        }

        /// <summary>
        /// Updates the points inside the existing panel message in place. Before any panel info has
        /// arrived the call does nothing, not even a refresh.
        /// </summary>
        public void F_UpdateLoadpointInfo(int point)
        {
            if (m_loadPanelInfo!=null)
            {
                m_loadPanelInfo.point = point;
                Refresh(EM_CrossServer.CrossServerLoadPanelInfoChange);
                FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.CrossServer4, F_HasCanGetPointRewardIndex() != -1);
            }
        }

        /// <summary>
        /// The setter fires CrossServerScoreChange on every assignment; F_Release clears the field
        /// directly without that event.
        /// </summary>
        public ResSeasonLadderScoreMessage V_ScoreInfo
        {
            get
            {
                return m_ScoreInfo;
            }
            set
            {
                m_ScoreInfo = value;
                Refresh(EM_CrossServer.CrossServerScoreChange);
            }
        }

        public bool HasRewardTip()
        {
            return false;
        }

        /// <summary>
        /// 改变画质为极速(临时)
        /// </summary>
        public void F_ChangeQualityToTopSpeed()
        {
            // Saves the current quality only when it differs from TopSpeed, so a second call can't
            // overwrite the saved quality with TopSpeed itself, and the tip 125018 shows only when
            // the setting actually changes.
            EM_ImageQuality curQuality = (EM_ImageQuality)SystemSettingMgr.GetInstance().F_GetIntSettingVal(EM_RoleSettingType.ImageQuality);
            if (curQuality!=EM_ImageQuality.TopSpeed)
            {
                V_BeforeQuality = curQuality;
                SystemSettingMgr.GetInstance().F_SetIntSettingVal(EM_RoleSettingType.ImageQuality, (int)EM_ImageQuality.TopSpeed);
                UIManager.GetInstance().F_ShowSystemMsgTips(125018);
            }
        }
        /// <summary>
        /// 把画质改为之前的画质
        /// </summary>
        public void F_ChangeToBeforeQuality()
        {
            // V_BeforeQuality is not reset after restoring, so a later call applies the same saved
            // quality again.
            if (V_BeforeQuality != 0)
            {
                SystemSettingMgr.GetInstance().F_SetIntSettingVal(EM_RoleSettingType.ImageQuality, (int)V_BeforeQuality);
            }
        }

        /// <summary>
        /// 联盟战
        /// </summary>
        /// <returns></returns>
        public bool F_IsCrossServerAlliance()
        {
            // True on map 200045 or inside a dungeon of type CrossServerAlliance; either condition
            // is enough.
            return Manager.SceneMgr.GetInstance().V_CurrentMapId == 200045 || DungeonMgr.GetInstance().V_Model.V_CurDungeonType == EM_DungeonType.CrossServerAlliance;
        }

        /// <summary>
        /// 跨服天梯
        /// </summary>
        /// <returns></returns>
        public bool F_IsCrossServerLadder()
        {
            // True inside a CrossServer dungeon or on map 200037.
            return DungeonMgr.GetInstance().V_Model.V_CurDungeonType == EM_DungeonType.CrossServer || Manager.SceneMgr.GetInstance().V_CurrentMapId == 200037;
        }

    }


    /// <summary>
    /// Filled by LitJson from the rank, rankinfo and data arrays, so field names must match the
    /// JSON keys exactly. The serverId here is a string.
    /// </summary>
    public class CrossServerRankInfo
    {
        public long personId;
        public string name;
        public int job;
        public int level;
        public int titleId;
        public int rank;//排名
        public int victory;//胜
        public int lose;//败
        public int power;
        public int ladderPoint;//积分段位
        public int ladderScore;//天梯分
        public int pid;//平台id
        public string pidname;//平台名称
        public string serverId;//服务器id
        public string serverName;//服务器名称
    }

    /// <summary>
    /// One season period as mapped from the session JSON; F_InitSessionList stores a list of these
    /// through V_SessionList.
    /// </summary>
    public class SessionInfo
    {
        public int sessionId;
        public long sessionEndTime;
        public long sessionStartTime;
    }
    /// <summary>
    /// Plain data holder with public fields and no logic of its own.
    /// </summary>
    public class AngmarData
    {
        public int v_line;
        public int v_killPlayerPoint;
        public int v_killMonsterPoint;
        public int v_totlePoint;
        public int v_endTime;
        public int v_baseId;
        public bool v_showLine;
        public int v_combo;
        public long v_exp;
        public long v_extraExp;
    }

    public class AngmarBuffData
    {
        public int v_index;
        public int v_x;
        public int v_y;
        public bool v_exist;
        public int v_buffid;
        public int v_type;
        /// <summary>
        /// New instances start with v_buffid -1 and v_type 1; the other fields keep their default
        /// values.
        /// </summary>
        public AngmarBuffData()
        {
            v_buffid = -1;
            v_type = 1;
        }
    }

    /// <summary>
    /// Plain data holder of one point value and three flags, with no logic of its own.
    /// </summary>
    public class AngmarPanelData
    {
        public int v_point;
        public bool v_enter;
        public bool v_open;
        public bool v_reward;

    }
}
