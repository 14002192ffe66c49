using System.Collections.Generic;
using MU.Base.Guild;
using MU.Data.Config;
using MU.Data.Net;
using MU.Define;
using MU.Manager;

namespace MU.Scence.Battle.Model
{
    /// <summary>
    /// 公会数据: the player's guild (info, members, applications, invites, alliance, tech, honor),
    /// and the guild boss, fortress, store, shop and red packets. GuildNetLogic fills it from the
    /// server; the guild views bind to its EM_GuildModelMsg events (F_RefreshEvent).
    /// </summary>
    public class GuildModel : Core.MVC.Model
    {
        private GuildInfo m_UserGuildInfo;

        /// <summary>
        /// 当前公会id, 0 = no guild
        /// </summary>
        public long V_GuildId;

        /// <summary>
        /// 成员列表 (the views sort it in place); null until it is fetched (GuildBaseView asks for
        /// it then), or given with the joined guild
        /// </summary>
        public List<GuildMember> V_MemberList;
        /// <summary>
        /// 自己的成员信息 (null while not in a guild or before the server sent it: 730342 or the list)
        /// </summary>
        public GuildMember V_UserInfo;
        /// <summary>
        /// 当前贡献
        /// </summary>
        public int V_UserContribution;

        /// <summary>
        /// 申请列表
        /// </summary>
        public ResApproveApplyMessage V_ApplyList;
        /// <summary>
        /// 公会列表 (pages appended) and the name search result
        /// </summary>
        public ResGetGuildListMessage V_GuildList;
        public ResGetGuildListMessage V_FindGuildList;
        public bool V_bFindGuildList;
        public bool V_JoinGuildDeal;

        /// <summary>
        /// 收到的公会邀请
        /// </summary>
        public List<ResInviteJoinGuildMessage> V_InviteJoinGuildList = new List<ResInviteJoinGuildMessage>();

        /// <summary>
        /// 联盟
        /// </summary>
        public List<ResInviteAllianceMessage> V_AllianceInviteList = new List<ResInviteAllianceMessage>();
        public ResGetAllianceGuildListMessage V_AllianceGuildList;
        public ResGetAllianceMemberListMessage V_AllianceMemberList;

        /// <summary>
        /// 荣耀排行 (600111; its views follow HonorRankList) and reward states (600112, 1 taken,
        /// 2 can take, 3 cannot take; HonorAward on each)
        /// </summary>
        private ResHonorRankList m_HonorRankList;
        private int m_GuildAwardGet;
        private int m_MemberAwardGet;
        private int m_DailyAwardGet;
        public bool V_ShowGuildAward;

        public ResHonorRankList V_HonorRankList
        {
            get { return m_HonorRankList; }
            set
            {
                m_HonorRankList = value;
                F_RefreshEvent(EM_GuildModelMsg.HonorRankList);
            }
        }

        public int V_GuildAwardGet
        {
            get { return m_GuildAwardGet; }
            set
            {
                m_GuildAwardGet = value;
                F_RefreshEvent(EM_GuildModelMsg.HonorAward);
            }
        }

        public int V_MemberAwardGet
        {
            get { return m_MemberAwardGet; }
            set
            {
                m_MemberAwardGet = value;
                F_RefreshEvent(EM_GuildModelMsg.HonorAward);
            }
        }

        public int V_DailyAwardGet
        {
            get { return m_DailyAwardGet; }
            set
            {
                m_DailyAwardGet = value;
                F_RefreshEvent(EM_GuildModelMsg.HonorAward);
            }
        }

        /// <summary>
        /// 公会科技
        /// </summary>
        public ResGuildTecInfoMessage V_TecInfo;
        private Dictionary<int, GuildTecClientInfo> m_TecInfos = new Dictionary<int, GuildTecClientInfo>();

        /// <summary>
        /// 功能开启的公会等级 (from CGuildConfigDB on each guild info)
        /// </summary>
        public int V_ShopOpenLevel;
        public int V_BossOpenLevel;
        public int V_StudyOpenLevel;
        public int V_FortressOpenLevel;

        /// <summary>
        /// 自动同意申请
        /// </summary>
        public bool V_AutoAgreeApply;

        /// <summary>
        /// 成员列表排序
        /// </summary>
        public int V_SortType;
        public bool V_SortUp;

        public GuildBoss V_GuildBoss = new GuildBoss();
        public GuildFortress V_GuildFortress = new GuildFortress();
        public GuildStore V_GuildStore = new GuildStore();
        public GuildShop V_GuildShop = new GuildShop();
        public GuildPacket V_GuildPacket = new GuildPacket();

        /// <summary>
        /// 公会旗帜 of the current guild level and of the next one (the current one at max level)
        /// </summary>
        public CGuildbanner V_Guildbanner;
        public CGuildbanner V_GuildbannerNext;

        /// <summary>
        /// The player's guild. Setting it also takes the auto-join flag and the banner rows of the
        /// guild level.
        /// </summary>
        public GuildInfo V_UserGuildInfo
        {
            get { return m_UserGuildInfo; }
            set
            {
                m_UserGuildInfo = value;
                if (m_UserGuildInfo == null)
                {
                    V_Guildbanner = null;
                    V_GuildbannerNext = null;
                    return;
                }
                // ReqChangeGuildAutoJoinFlag sends 1 for "agree automatically".
                V_AutoAgreeApply = m_UserGuildInfo.autoJoinFlag == 1;
                V_Guildbanner = DBMgr.GetInstance().V_GuildConfigDB.F_GetGuildbannerByLevel(m_UserGuildInfo.guildLevel);
                V_GuildbannerNext = DBMgr.GetInstance().V_GuildConfigDB.F_GetGuildbannerByLevel(m_UserGuildInfo.guildLevel + 1);
                if (V_GuildbannerNext == null)
                {
                    V_GuildbannerNext = V_Guildbanner;
                }
            }
        }

        /// <summary>
        /// 可领取工资
        /// </summary>
        public bool V_GuildPay
        {
            get { return V_UserInfo != null && V_UserInfo.V_Info != null && V_UserInfo.V_Info.salaryAvailable; }
        }

        public void F_RefreshEvent(EM_GuildModelMsg pEvent, params object[] pArgs)
        {
            Refresh(pEvent, pArgs);
        }

        #region 成员
        private bool IsUser(MemberInfo info)
        {
            return info != null && info.playerId == BattleMgr.GetInstance().V_UserModel.V_ID;
        }

        public void F_InitMemberList(List<MemberInfo> pList)
        {
            V_MemberList = new List<GuildMember>();
            V_UserInfo = null;
            if (pList == null)
            {
                return;
            }
            for (int i = 0; i < pList.Count; i++)
            {
                F_AddMember(pList[i]);
            }
        }

        /// <summary>
        /// A member already in the list (same player id) is replaced; before the list has been
        /// fetched only the user's own info is kept (the fetched list holds the others).
        /// </summary>
        public void F_AddMember(MemberInfo info)
        {
            if (info == null)
            {
                return;
            }
            if (V_MemberList == null)
            {
                if (IsUser(info))
                {
                    V_UserInfo = V_UserInfo ?? new GuildMember();
                    V_UserInfo.F_Init(info);
                }
                return;
            }
            GuildMember member = FindMember(info.playerId);
            if (member == null)
            {
                member = new GuildMember();
                V_MemberList.Add(member);
            }
            member.F_Init(info);
            if (IsUser(info))
            {
                V_UserInfo = member;
            }
        }

        public void F_ModifyMember(MemberInfo info)
        {
            F_AddMember(info);
        }

        public void F_DelMember(long playerId)
        {
            for (int i = 0; V_MemberList != null && i < V_MemberList.Count; i++)
            {
                if (V_MemberList[i].V_Info != null && V_MemberList[i].V_Info.playerId == playerId)
                {
                    if (V_MemberList[i] == V_UserInfo)
                    {
                        V_UserInfo = null;
                    }
                    V_MemberList.RemoveAt(i);
                    return;
                }
            }
        }

        private GuildMember FindMember(long playerId)
        {
            for (int i = 0; i < V_MemberList.Count; i++)
            {
                if (V_MemberList[i].V_Info != null && V_MemberList[i].V_Info.playerId == playerId)
                {
                    return V_MemberList[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Drops everything that belongs to the guild the player left (quit, expelled, dismissed).
        /// </summary>
        public void F_ClearUser()
        {
            V_UserGuildInfo = null;
            V_UserInfo = null;
            V_MemberList = null;
            V_ApplyList = null;
            V_UserContribution = 0;
            V_AutoAgreeApply = false;
            V_AllianceGuildList = null;
            V_AllianceMemberList = null;
            V_AllianceInviteList.Clear();
            V_TecInfo = null;
            m_TecInfos.Clear();
            V_GuildStore.F_Clear();
            V_GuildPacket.F_Clear();
        }
        #endregion

        #region 公会列表 / 邀请
        /// <summary>
        /// Page 1 starts a new list; later pages are appended (a guild already listed is skipped).
        /// </summary>
        public void F_AddGuildList(List<GuildShortInfo> pList, byte page, byte totalPage)
        {
            if (V_GuildList == null || page <= 1)
            {
                V_GuildList = new ResGetGuildListMessage();
            }
            V_GuildList.page = page;
            V_GuildList.totalPage = totalPage;
            if (pList == null)
            {
                return;
            }
            for (int i = 0; i < pList.Count; i++)
            {
                bool exist = false;
                for (int n = 0; n < V_GuildList.guildList.Count; n++)
                {
                    if (V_GuildList.guildList[n].guildId == pList[i].guildId)
                    {
                        V_GuildList.guildList[n] = pList[i];
                        exist = true;
                        break;
                    }
                }
                if (!exist)
                {
                    V_GuildList.guildList.Add(pList[i]);
                }
            }
        }

        /// <summary>
        /// A newer invite from the same guild replaces the older one.
        /// </summary>
        public void F_AddInviteGuild(ResInviteJoinGuildMessage msg)
        {
            for (int i = 0; i < V_InviteJoinGuildList.Count; i++)
            {
                if (V_InviteJoinGuildList[i].guildId == msg.guildId)
                {
                    V_InviteJoinGuildList.RemoveAt(i);
                    break;
                }
            }
            V_InviteJoinGuildList.Add(msg);
            F_RefreshEvent(EM_GuildModelMsg.GuildInviteChange);
        }

        public void F_RemoveInviteItem(ResInviteJoinGuildMessage msg)
        {
            V_InviteJoinGuildList.Remove(msg);
            F_RefreshEvent(EM_GuildModelMsg.GuildInviteChange);
        }
        #endregion

        #region 联盟
        public bool F_IsUserAlliance(long guildId)
        {
            return guildId > 0 && m_UserGuildInfo != null && m_UserGuildInfo.allianceGuildId == guildId;
        }

        /// <summary>
        /// A guild can be asked to ally when it is not the player's own guild and has no ally yet.
        /// </summary>
        public bool F_IsCanAlliance(GuildShortInfo info)
        {
            if (info == null || info.guildId == V_GuildId)
            {
                return false;
            }
            return info.allianceGuildId <= 0;
        }

        public void F_AddInviteAlliance(ResInviteAllianceMessage msg)
        {
            F_AllianceApplyRemoved(msg.guildId);
            V_AllianceInviteList.Add(msg);
        }

        public void F_AllianceApplyRemoved(long guildId)
        {
            for (int i = V_AllianceInviteList.Count - 1; i >= 0; i--)
            {
                if (V_AllianceInviteList[i].guildId == guildId)
                {
                    V_AllianceInviteList.RemoveAt(i);
                }
            }
        }

        public void F_RefreshAllianceMemberList(ResGetAllianceMemberListMessage msg)
        {
            V_AllianceMemberList = msg;
        }

        /// <summary>
        /// Updates one guild of the alliance list, and the ally fields of the player's own guild
        /// when it is the ally.
        /// </summary>
        public void F_UpdateAllianceGuildInfo(GuildShortInfo info)
        {
            if (info == null)
            {
                return;
            }
            if (V_AllianceGuildList != null)
            {
                for (int i = 0; i < V_AllianceGuildList.guildList.Count; i++)
                {
                    if (V_AllianceGuildList.guildList[i].guildId == info.guildId)
                    {
                        V_AllianceGuildList.guildList[i] = info;
                        break;
                    }
                }
            }
            if (F_IsUserAlliance(info.guildId))
            {
                m_UserGuildInfo.allianceGuildName = info.guildName;
                m_UserGuildInfo.allianceGuildLevel = info.guildLevel;
                m_UserGuildInfo.allianceGuildPresident = info.presidentName;
                m_UserGuildInfo.allianceMemberCount = info.memberCount;
                m_UserGuildInfo.allianceMaxMember = info.maxMember;
                m_UserGuildInfo.allianceAssociationSort = info.associationSort;
                m_UserGuildInfo.allianceServerName = info.serverName;
                m_UserGuildInfo.allianceWarGrade = info.warGrade;
            }
            F_RefreshEvent(EM_GuildModelMsg.ResGetAllianceGuildListMessage);
        }

        /// <summary>
        /// The player's guild got a new ally (0 = the alliance ended).
        /// </summary>
        public void F_ChangeGuildAlliance(long allianceGuildId)
        {
            if (m_UserGuildInfo == null)
            {
                return;
            }
            m_UserGuildInfo.allianceGuildId = allianceGuildId;
            if (allianceGuildId <= 0)
            {
                m_UserGuildInfo.allianceGuildName = string.Empty;
                m_UserGuildInfo.allianceGuildPresident = string.Empty;
                m_UserGuildInfo.allianceServerName = string.Empty;
                m_UserGuildInfo.allianceGuildLevel = 0;
                m_UserGuildInfo.allianceMemberCount = 0;
                m_UserGuildInfo.allianceMaxMember = 0;
                m_UserGuildInfo.allianceWarGrade = 0;
            }
            else if (V_AllianceGuildList != null)
            {
                for (int i = 0; i < V_AllianceGuildList.guildList.Count; i++)
                {
                    if (V_AllianceGuildList.guildList[i].guildId == allianceGuildId)
                    {
                        F_UpdateAllianceGuildInfo(V_AllianceGuildList.guildList[i]);
                        break;
                    }
                }
            }
            F_AllianceApplyRemoved(allianceGuildId);
            F_RefreshEvent(EM_GuildModelMsg.ResGuildInfoMessage);
            F_RefeshPoint();
        }

        /// <summary>
        /// 公会战实力 text; empty when the guild has no grade (the same keys as the cross-server
        /// siege panel: grade 1 reads desc24).
        /// </summary>
        public static string F_GetWarGrade(int warGrade)
        {
            if (warGrade <= 0)
            {
                return string.Empty;
            }
            return Localization.Get("design_crossServer_siege_desc" + (23 + warGrade));
        }

        /// <summary>
        /// 公会战排名 text: the rank inside its battle group, or the unranked text.
        /// </summary>
        public static string F_GetAssociationSort(int sort, int battle)
        {
            if (sort <= 0)
            {
                return Localization.Get("guildfight_4");
            }
            if (battle > 0)
            {
                return battle + "-" + sort;
            }
            return sort.ToString();
        }
        #endregion

        #region 科技
        /// <summary>
        /// One entry per tech type, at its lowest level and not learned, from the q_banner_tec
        /// table, its next level the following id of the same type (as for a learned one), so the
        /// study window offers to learn it; the server's ResGuildTecNew fills the learned ones.
        /// </summary>
        public void F_InitGuildTecInfo()
        {
            m_TecInfos.Clear();
            Dictionary<int, CBannerTec> all = CfgManager.GetInstance().getAllCfgItems<int, CBannerTec>(CBannerTec.TableName);
            foreach (CBannerTec tec in all.Values)
            {
                GuildTecClientInfo info;
                if (!m_TecInfos.TryGetValue(tec.q_type, out info))
                {
                    info = new GuildTecClientInfo();
                    info.type = tec.q_type;
                    m_TecInfos[tec.q_type] = info;
                }
                else if (info.curBannerTec.q_level <= tec.q_level)
                {
                    continue;
                }
                info.skillId = tec.q_id;
                info.isStudy = false;
                info.curBannerTec = tec;
                CBannerTec next = DBMgr.GetInstance().V_GuildConfigDB.F_GetBannerTecById(tec.q_id + 1);
                info.nextBannerTec = next != null && next.q_type == tec.q_type ? next : tec;
            }
        }

        public GuildTecClientInfo F_GetGuildTecInfo(GuildStudyType type)
        {
            GuildTecClientInfo info;
            if (m_TecInfos.Count == 0)
            {
                F_InitGuildTecInfo();
            }
            m_TecInfos.TryGetValue((int)type, out info);
            return info;
        }

        /// <summary>
        /// The learned techs: each skill id is the current level row; the next row is the following
        /// id of the same type (the current one at max level).
        /// </summary>
        public void F_ResGuildTecNewList(ResGuildTecNewMessage msg)
        {
            if (m_TecInfos.Count == 0)
            {
                F_InitGuildTecInfo();
            }
            for (int i = 0; i < msg.infos.Count; i++)
            {
                GuildTecInfo tecInfo = msg.infos[i];
                CBannerTec cur = DBMgr.GetInstance().V_GuildConfigDB.F_GetBannerTecById(tecInfo.skillId);
                if (cur == null)
                {
                    continue;
                }
                CBannerTec next = DBMgr.GetInstance().V_GuildConfigDB.F_GetBannerTecById(tecInfo.skillId + 1);
                if (next == null || next.q_type != cur.q_type)
                {
                    next = cur;
                }
                GuildTecClientInfo info = new GuildTecClientInfo();
                info.type = cur.q_type;
                info.skillId = tecInfo.skillId;
                info.isStudy = true;
                info.attributeMin = tecInfo.attributeMin;
                info.attributeMax = tecInfo.attributeMax;
                info.curBannerTec = cur;
                info.nextBannerTec = next;
                m_TecInfos[cur.q_type] = info;
            }
            F_RefreshEvent(EM_GuildModelMsg.ResGuildTecInfoMessage);
            F_RefeshPoint();
        }
        #endregion

        #region boss / 要塞
        /// <summary>
        /// null resets the boss (the player left the guild).
        /// </summary>
        public void F_InitBoss(ResBannerBossInfoMessage msg)
        {
            if (msg == null)
            {
                V_GuildBoss.F_Clear();
                return;
            }
            V_GuildBoss.F_Init(msg);
        }

        public void F_InitFortress(ResFortressPanelMessage msg)
        {
            if (V_GuildFortress.V_RewardList == null || V_GuildFortress.V_RewardList.Count == 0)
            {
                V_GuildFortress.F_Init();
            }
            V_GuildFortress.F_Refresh(V_GuildId, msg);
        }
        #endregion

        /// <summary>
        /// 刷新公会红点: officers see pending applications (info tab) and alliance invites, members
        /// see their salary (build tab), a player without a guild sees invites (join tab); the main
        /// guild button shows any of them or an honor reward to take.
        /// </summary>
        public void F_RefeshPoint()
        {
            bool officer = V_UserInfo != null && V_UserInfo.V_Info != null
                && V_UserInfo.V_Info.guildPowerLevel <= (int)EM_GuildPowerLevel.DeputyChief;
            bool inGuild = V_GuildId > 0;

            bool apply = inGuild && officer && V_ApplyList != null && V_ApplyList.applyList.Count > 0;
            bool pay = inGuild && V_GuildPay;
            bool join = !inGuild && V_InviteJoinGuildList.Count > 0;
            bool alliance = inGuild && V_UserInfo != null && V_UserInfo.V_Info != null
                && V_UserInfo.V_Info.guildPowerLevel == (int)EM_GuildPowerLevel.Chief
                && V_AllianceInviteList.Count > 0;
            bool honor = V_GuildAwardGet == 2 || V_MemberAwardGet == 2 || V_DailyAwardGet == 2;

            FunctionOpenModel open = FunctionOpenMgr.GetInstance().V_Model;
            open.F_RefreshOperateTip(EM_FunctionType.Guild_Info, apply);
            open.F_RefreshOperateTip(EM_FunctionType.Guild_Build, pay);
            open.F_RefreshOperateTip(EM_FunctionType.Guild_Join, join);
            open.F_RefreshOperateTip(EM_FunctionType.Guild_Alliance, alliance);
            open.F_RefreshOperateTip(EM_FunctionType.Guild_Button, apply || pay || join || alliance || honor);
        }
    }
}
