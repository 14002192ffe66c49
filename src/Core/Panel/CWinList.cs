/*
 * Registers UI window prefab paths and manages the open NGUI windows. InitWinResPath fills a
 * static map from EM_WinType to a resolved prefab path. F_ShowWin looks a type up in that map,
 * loads the prefab through AssetManager, parents it under this object, assigns panel depths and
 * registers it in m_WinDic once BaseWindow.F_CheckCanOpen agrees. m_WinDic and m_LoadingWinList
 * together keep at most one instance per type, whether open or still loading. Full-screen opens
 * raise m_FullScreenUICount and hide the scene camera and main UI until UndoFullScreenOpen brings
 * the count back to zero. F_InitWinInfo must run before any window is opened.
 */
using Core.Asset;
using Core.Timer;
using MU.Define;
using MU.Scence.Battle;
using MU.Tool;
using MU.UI;
using MU.UI.Ring;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Core.Panel
{
    /// <summary>
    /// One instance manages every window it opens as children of its own GameObject. A window type
    /// can be open at most once, because m_WinDic is keyed by EM_WinType and both guards in
    /// F_ShowWin compare by type. A request to open a second copy of a type that is open or loading
    /// is refused with a warning, not stacked.
    /// </summary>
    public class CWinList : BaseMonoBehaviour
    {
        /// <summary>
        /// 窗口预制路径
        /// </summary>
        public static Dictionary<EM_WinType, string> m_WinPathDic = new Dictionary<EM_WinType, string>();

        /// <summary>
        /// 全屏界面数目。
        /// </summary>
        private int m_FullScreenUICount = 0;
        /// <summary>
        /// 全屏界面数目。
        /// </summary>
        public int V_FullScreenUICount
        {
            // The counter behind this property is raised by F_ShowWin for each full-screen request
            // before its prefab load starts. UndoFullScreenOpen lowers it when such a window
            // closes or is rejected, and clamps it back to zero when it drops to zero or below.
            // While it is above zero the scene camera stays off and the main UI stays hidden.
            // F_SetUnderFullScreenWin reads the same counter to decide whether any full-screen
            // window exists.
            get { return m_FullScreenUICount; }
        }

        /// <summary>
        /// 正在加载的窗口，防止启动两个窗口检查死锁
        /// </summary>
        private List<EM_WinType> m_LoadingWinList = new List<EM_WinType>();

        /// <summary>
        /// Holds only windows that loaded, carried both UIPanel and BaseWindow on the root, and
        /// passed F_CheckCanOpen. Entries are added only by the F_ShowWin load callback and removed
        /// only by F_RemoveWinType. Every lookup in this class therefore sees accepted windows
        /// alone: the depth searches, the top-window search, the tab panels and the main UI toggle.
        /// A window still loading is not in this map.
        /// </summary>
        private Dictionary<EM_WinType, BaseWindow> m_WinDic = new Dictionary<EM_WinType, BaseWindow>();

        /// <summary>
        /// 初始化窗口信息
        /// </summary>
        public void F_InitWinInfo()
        {
            // Registration must happen before the first F_ShowWin or F_GetWinPath call, because
            // both only read m_WinPathDic. That map is static, so it is shared by all instances
            // and outlives any one of them. It is never cleared here, so calling this method a
            // second time adds the same keys again and throws ArgumentException from
            // Dictionary.Add on the first repeat.
            InitWinResPath();
            InitPanelResPath();
        }

        /// <summary>
        /// 判断是否有打开的界面
        /// </summary>
        /// <returns></returns>
        public bool F_IsHaveWinByOpen()
        {
            // Having nothing extra open means at most one entry in m_WinDic. A special case also
            // treats exactly two entries as nothing extra open when one of them is
            // WinUserFightState. Example: {MainUIView, WinUserFightState} gives false,
            // {MainUIView, WinBag} gives true, and {MainUIView, WinUserFightState, WinBag} gives 3
            // > 1, which is true.
            int winCount = m_WinDic.Count;
            if (winCount == 2 && m_WinDic.ContainsKey(EM_WinType.WinUserFightState))
            {
                return false;
            }
            return winCount > 1;
        }

        /// <summary>
        /// Same test as F_IsHaveWinByOpen, except that open windows whose types appear in filter
        /// are not counted. Filter entries are ints cast to EM_WinType, so a caller passes the enum
        /// values as integers. Windows still loading are not in m_WinDic and never count on either
        /// side.
        /// </summary>
        public bool F_IsOtherWinOpen(List<int> filter)
        {
            int winCount = m_WinDic.Count;
            if (winCount == 2 && m_WinDic.ContainsKey(EM_WinType.WinUserFightState))
            {
                return false;
            }
            int removeNum = 0;
            // A null filter removes nothing, which makes the result identical to
            // F_IsHaveWinByOpen.
            if (filter != null)
            {
                for (int i = 0; i < filter.Count; i++)
                {
                    // Each filter entry that names an open window adds one, and entries for closed
                    // types add nothing. A type that is open and listed twice is counted twice,
                    // which raises the threshold by two.
                    if (m_WinDic.ContainsKey((EM_WinType)filter[i]))
                    {
                        removeNum = removeNum + 1;
                    }
                }
            }
            // Example: with {MainUIView, WinBag, WinChat} open, filter [WinBag] gives removeNum 1
            // and 3 > 2, which is true. Filter [WinBag, WinChat] gives 3 > 3, which is false. The
            // two-window WinUserFightState case returns false before the filter is read at all.
            return winCount > (1 + removeNum);
        }

        /// <summary>
        /// 是否正在加载新窗口
        /// </summary>
        /// <returns></returns>
        public bool F_IsLoadingWin()
        {
            // True while any F_ShowWin load is pending, meaning a type is in m_LoadingWinList.
            // F_ShowWin adds the type there before calling AssetManager, and the load callback
            // removes it as its first step. If a load never calls back, its type stays in the
            // list, this keeps returning true, and later requests for that type are refused. Each
            // call made while loads are pending writes a debug log with the pending count, so
            // polling every frame logs every frame.
            if (m_LoadingWinList.Count > 0)
            {
                Debug.Log(string.Format("LoadingCount " + m_LoadingWinList.Count));
            }
            return m_LoadingWinList.Count > 0;
        }

        #region 界面管理相关

        /// <summary>
        /// Fills m_WinPathDic with one entry per window type. Each entry asks PathHelper for a
        /// UI-style resource path built from a folder and a prefab name, and stores the result.
        /// F_ShowWin hands that exact string to AssetManager and records it as the window's
        /// V_PrefabPath, which is later used for pool check-in. The order of entries has no effect
        /// on lookups.
        /// </summary>
        private void InitWinResPath()
        {
            // 背包界面
            string bagWin = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "roleMainPanel/WinBag");
            // Each Add throws ArgumentException if its key is already present, so each EM_WinType
            // may appear only once in this method. A new window needs a new enum key and its own
            // line, not a second mapping of an existing key. Two different keys may still share
            // one prefab path, since only keys must be unique.
            m_WinPathDic.Add(EM_WinType.WinBag, bagWin);

            //角色界面
            string winRole = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "player/WinRoleInfo");
            m_WinPathDic.Add(EM_WinType.WinRole, winRole);

            //称号界面
            string winNewTitle = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "player/WinNewTitle");
            m_WinPathDic.Add(EM_WinType.WinNewTitle, winNewTitle);

            //角色改名界面
            string winPlayerRename = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "player/WinPlayerRename");
            m_WinPathDic.Add(EM_WinType.WinPlayerRename, winPlayerRename);

            //称号激活界面
            string winNewTitleSuccess = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "player/WinNewTitleSuccess");
            m_WinPathDic.Add(EM_WinType.WinNewTitleSuccess, winNewTitleSuccess);

            //密码锁界面
            string winPassword = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Lock/WinPassWord");
            m_WinPathDic.Add(EM_WinType.WinPassword, winPassword);

            //背包扩展界面
            string winExtendBag = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "backpack/WinExtendBag");
            m_WinPathDic.Add(EM_WinType.WinExtendBag, winExtendBag);

            // 礼包信息界面
            string winGiftPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "backpack/WinGift");
            m_WinPathDic.Add(EM_WinType.WinGift, winGiftPath);

            //装备分解界面
            string winEquipDismantle = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "backpack/WinEquipDismantle");
            m_WinPathDic.Add(EM_WinType.WinEquipDismantle, winEquipDismantle);

            //主UI界面
            string mainUI = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "mainui/WinMainUI");
            // MainUIView is the window ShowMainUI looks up when the first full-screen window opens
            // or the last one closes. If it is not open, the hide and show requests made by the
            // full-screen bookkeeping do nothing.
            m_WinPathDic.Add(EM_WinType.MainUIView, mainUI);

            //BUff列表界面
            string winBuffListInfo = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "BuffInfo/WinBuffList");
            m_WinPathDic.Add(EM_WinType.WinBuffListInfo, winBuffListInfo);

            //登陆界面
            string winLogin = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Login/WinLogin");
            m_WinPathDic.Add(EM_WinType.LoginView, winLogin);

            //资源下载界面
            string winResDownLoad = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "resDownload/WinResDownLoad");
            m_WinPathDic.Add(EM_WinType.ResDownLoadView, winResDownLoad);

            //加载界面
            string winLoad = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Loading/WinLoading");
            m_WinPathDic.Add(EM_WinType.LoadingView, winLoad);

            //选择角色界面
            string winSelRole = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "SelRole/WinSelRole");
            m_WinPathDic.Add(EM_WinType.SelRoleView, winSelRole);

            // Entries without a comment follow the same rule as the rest. A key missing from this
            // method cannot be opened: F_ShowWin logs an error and returns before it touches the
            // joystick, the loading list or the full-screen state.
            string winTask = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "mission/WinTask");
            m_WinPathDic.Add(EM_WinType.WinTask, winTask);

            string skillbook = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "skill/WinSkillbook");
            m_WinPathDic.Add(EM_WinType.WinSkillbook, skillbook);
            //洗点界面
            string winClearTalent = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "skill/WinClearTalent");
            m_WinPathDic.Add(EM_WinType.WinClearTalent, winClearTalent);

            string winMapUiPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Map/WinMapUI");
            m_WinPathDic.Add(EM_WinType.WinMapUI, winMapUiPath);

            string winBossHomeMapUiPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Map/WinBossHomeMapUI");
            m_WinPathDic.Add(EM_WinType.WinBossHomeMapUI, winBossHomeMapUiPath);

            string winMapAwardPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Map/WinMapAward");
            m_WinPathDic.Add(EM_WinType.WinMapAward, winMapAwardPath);
            // 使用批量物品界面
            string winUseBatches = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "backpack/WinUseBatches");
            m_WinPathDic.Add(EM_WinType.WinUseBatches, winUseBatches);

            // 限购礼包介绍
            string winBuyGiftPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "backpack/WinBuyGift");
            m_WinPathDic.Add(EM_WinType.WinBuyGift, winBuyGiftPath);

            string winSplitItem = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "backpack/WinSplitItem");
            m_WinPathDic.Add(EM_WinType.WinSplitItem, winSplitItem);

            string winChatPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "chat/WinChat");
            m_WinPathDic.Add(EM_WinType.WinChat, winChatPath);

            string winPlayerDiePath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "autofight/WinPlayerDie");
            m_WinPathDic.Add(EM_WinType.WinPlayerDie, winPlayerDiePath);

            string winPray = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "pray/WinPray");
            m_WinPathDic.Add(EM_WinType.WinPray, winPray);

            string winCompound = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "compound/WinCompound");
            m_WinPathDic.Add(EM_WinType.WinCompound, winCompound);

            string winAritifact = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Artifact/WinArtifactPanel");
            m_WinPathDic.Add(EM_WinType.WinArtifact, winAritifact);

            string winNpcPass = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Npc/WinNpcPass");
            m_WinPathDic.Add(EM_WinType.NpcPass, winNpcPass);

            string winTaskDeliver = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "mission/WinTaskDeliver");
            m_WinPathDic.Add(EM_WinType.TaskDeliver, winTaskDeliver);

            string winTaskDungeon = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "mission/WinTaskDungeon");
            // Keys and prefab names need not match: WinDungeonTaskView loads the prefab named
            // WinTaskDungeon. Lookups go only through the enum, so renaming a prefab means
            // changing just the string here.
            m_WinPathDic.Add(EM_WinType.WinDungeonTaskView, winTaskDungeon);

            //无惧荣耀界面
            string winRingDungeon = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "mission/WinRingDungeon");
            m_WinPathDic.Add(EM_WinType.WinRingDungeon, winRingDungeon);

            // 装备制作界面
            string winEquipMake = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "equip/WinEquipMake");
            m_WinPathDic.Add(EM_WinType.WinEquipMake, winEquipMake);

            // 装备套装提示界面
            string winEquipSuitTip = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "equip/WinEquipSuitTip");
            m_WinPathDic.Add(EM_WinType.WinEquipSuitTip, winEquipSuitTip);

            // 套装预览界面
            string winSuitPreview = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "equip/WinSuitPreview");
            m_WinPathDic.Add(EM_WinType.WinSuitPreview, winSuitPreview);

            // Npc商店界面
            string winNpcShop = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "shop/WinNpcShop");
            m_WinPathDic.Add(EM_WinType.WinNpcShop, winNpcShop);

            string winShop = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "shop/WinShop");
            m_WinPathDic.Add(EM_WinType.WinShop, winShop);

            //图鉴
            string winMonsterBook = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "monsterbook/WinMonsterBook");
            m_WinPathDic.Add(EM_WinType.WinMonsterBook, winMonsterBook);

            //宠物技能tips
            string winEudemonSkillTips = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "eudemon/WinEudemonSkillTips");
            m_WinPathDic.Add(EM_WinType.EudemonSkillTips, winEudemonSkillTips);

            //称号道具tips
            string winTitleItemTips = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Tip/WinTitleItemTips");
            m_WinPathDic.Add(EM_WinType.TitleItemTips, winTitleItemTips);

            //宠物
            string winEudemon = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "eudemon/WinEudemon");
            m_WinPathDic.Add(EM_WinType.WinEudemon, winEudemon);

            string winMall = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "shop/WinMall");
            m_WinPathDic.Add(EM_WinType.WinMall, winMall);

            string winMonstrBookCollect = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "monsterbook/WinCollectSecond");
            m_WinPathDic.Add(EM_WinType.WinMonsterBookCollect, winMonstrBookCollect);

            string winMonsterBookEquip = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "monsterbook/WinEquipSecond");
            m_WinPathDic.Add(EM_WinType.WinMonsterBookEquipSecond, winMonsterBookEquip);

            string findTreasure = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "findTreasure/WinFindTreasure");
            m_WinPathDic.Add(EM_WinType.WinFindTreasure, findTreasure);

            string findTreasureTip = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "findTreasure/WinFindTreasureTip");
            m_WinPathDic.Add(EM_WinType.WinFindTreasureTip, findTreasureTip);

            string scoreShop = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "findTreasure/WinScoreShop");
            m_WinPathDic.Add(EM_WinType.WinScoreShop, scoreShop);

            string guildFight = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "guildfight/WinGuidefight");
            m_WinPathDic.Add(EM_WinType.WinGuidefight, guildFight);

            string winTreasureWarehouse = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "findTreasure/WinTreasureWarehouse");
            m_WinPathDic.Add(EM_WinType.WinTreasureWarehouse, winTreasureWarehouse);

            //公会战会长宝箱领取界面
            string winGuildKing = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "guildfight/WinGuildKing");
            m_WinPathDic.Add(EM_WinType.WinGuildKing, winGuildKing);

            //公会战奖励分配界面
            string winGuildfightAward = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "guildfight/WinGuildfightAward");
            m_WinPathDic.Add(EM_WinType.WinGuildfightAward, winGuildfightAward);

            //修改奖励规则
            string winGuildfightAwardAllot = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "guildfight/WinGuildfightAwardAllot");
            m_WinPathDic.Add(EM_WinType.WinGuildfightAwardAllot, winGuildfightAwardAllot);

            //公会战奖励tips
            string winGuildfightAwardTips = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "guildfight/WinGuildfightAwardTips");
            m_WinPathDic.Add(EM_WinType.WinGuildfightAwardTips, winGuildfightAwardTips);

            // 离线信息界面
            string winOffLineInfoPath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "OffLine/WinOffLineCount");
            m_WinPathDic.Add(EM_WinType.OffLineInfo, winOffLineInfoPath);

            string winNpcChat = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Npc/WinNpcChat");
            m_WinPathDic.Add(EM_WinType.NpcChat, winNpcChat);  

            string winAuction = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "auction/WinAuctionView");
            m_WinPathDic.Add(EM_WinType.WinAuction, winAuction);

            string winAuctionPutaway = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "auction/WinAuctionPutaway");
            m_WinPathDic.Add(EM_WinType.WinAuctionPutaway, winAuctionPutaway);
      
            // 公会战信息界面
            string winguildFightInfo = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "guildfight/WinGuildfightInfo");
            m_WinPathDic.Add(EM_WinType.WinGuildfightInfo, winguildFightInfo);

            //公会主界面
            string winGuild = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "guild/WinGuild");
            m_WinPathDic.Add(EM_WinType.Guild, winGuild);

            //公会创建界面
            string winCreateGuild = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "guild/WinGuildCreate");
            m_WinPathDic.Add(EM_WinType.GuildCreate, winCreateGuild);

            //公会申请界面
            string winGuildApply = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "guild/WinGuildApply");
            m_WinPathDic.Add(EM_WinType.GuildApply, winGuildApply);

            //公会改名界面
            string winGuildRename = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "guild/WinGuildRename");
            m_WinPathDic.Add(EM_WinType.WinGuildRename, winGuildRename);

            //公会更换弹劾理事长界面
            string winGuildChange = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "guild/WinGuildChange");
            m_WinPathDic.Add(EM_WinType.GuildChange, winGuildChange);

            //公会布告界面
            string winGuildPost = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "guild/WinGuildPost");
            m_WinPathDic.Add(EM_WinType.GuildPost, winGuildPost);

            //公会会所界面
            string winGuildHall = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "guild/WinGuildHall");
            m_WinPathDic.Add(EM_WinType.GuildHall, winGuildHall);

            //公会任务界面
            string winGuildTask = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "mission/WinGuildTask");
            // The folder is chosen per entry: GuildTask resolves under mission rather than guild.
            // The folder in the string decides where the prefab is found, not the key's name.
            m_WinPathDic.Add(EM_WinType.GuildTask, winGuildTask);

            //公会Boss界面
            string winGuildBoss = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "guild/WinGuildBoss");
            m_WinPathDic.Add(EM_WinType.GuildBoss, winGuildBoss);

            string winGuildBossOver = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "guild/WinGuildBossOver");
            m_WinPathDic.Add(EM_WinType.GuildBossOver, winGuildBossOver);

            //组队界面
            string winTeam = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Team/WinTeam");
            m_WinPathDic.Add(EM_WinType.WinTeam, winTeam);

            //附近界面
            string winNearTeam = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Team/WinTeamNearPlayer");
            m_WinPathDic.Add(EM_WinType.WinTeamNearPlayer, winNearTeam);

            //编辑目标界面
            string winTeamEditTarget = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Team/WinTeamEditTarget");
            m_WinPathDic.Add(EM_WinType.WinTeamEditTarget, winTeamEditTarget);

            //邀请界面
            string winTeamInvitePath = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Team/WinTeamInvite");
            m_WinPathDic.Add(EM_WinType.WinTeamInvite, winTeamInvitePath);

            //申请界面
            string winTeamApply = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Team/WinTeamApply");
            m_WinPathDic.Add(EM_WinType.WinTeamApply, winTeamApply);
          
            //领取称号
            string winGetTitle = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "player/WinGetTitle");
            m_WinPathDic.Add(EM_WinType.WinGetTitle, winGetTitle);

            //存储整理
            string winOpenStoreGrid = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "backpack/store/WinOpenStoreGrid");
            m_WinPathDic.Add(EM_WinType.WinOpenStoreGrid, winOpenStoreGrid);

            //普通副本
            string winDungeonNormal = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Dungeon/WinDungeonNormal");
            m_WinPathDic.Add(EM_WinType.WinDungeonNormal, winDungeonNormal);

            //圣城默示录
            string winDungeonSacredCity = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Dungeon/WinDungeonSacredCity");
            m_WinPathDic.Add(EM_WinType.WinDungeonSacredCity, winDungeonSacredCity);

            //材料副本
            string winDungeonMaterial = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Dungeon/WinDungeonMaterial");
            m_WinPathDic.Add(EM_WinType.WinDungeonMaterial, winDungeonMaterial);
           
            //挑战副本通关
            string winDungeonDone = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Dungeon/WinDungeonDone");
            m_WinPathDic.Add(EM_WinType.WinDungeonDone, winDungeonDone);

            //副本鼓舞
            string winDungeonInspire = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Dungeon/WinDungeonInspire");
            m_WinPathDic.Add(EM_WinType.WinDungeonInspire, winDungeonInspire);

            //副本目标界面
            string winDungeonTargetTip = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Dungeon/WinDungeonTargetTip");
            m_WinPathDic.Add(EM_WinType.WinDungeonTargetTip, winDungeonTargetTip);
            //boss奖励
            string winMonsterBoss = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "boss/WinMonsterBoss");
            m_WinPathDic.Add(EM_WinType.WinMonsterBoss, winMonsterBoss);

            //伽蓝之殿UI提示
            string win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "boss/WinTempleTip");
            m_WinPathDic.Add(EM_WinType.WinTempleTip, win);

            //跨服战副本完成
            string winCrossServerDone = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "CrossServer/WinCrossServerDone");
            m_WinPathDic.Add(EM_WinType.WinCrossServerDone, winCrossServerDone);

            //伽蓝之殿死亡提示
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "boss/WinTempleDie");
            m_WinPathDic.Add(EM_WinType.WinTempleDie, win);

            //个人BOSS界面
            string winPersonBoss = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "boss/WinPersonBoss");
            m_WinPathDic.Add(EM_WinType.WinPersonBoss, winPersonBoss);

            //伽蓝之殿UI提示
            string winChallenge = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "boss/WinChallenge");
            m_WinPathDic.Add(EM_WinType.WinChallenge, winChallenge);
            //伽蓝之殿UI提示
            string winChallengeDrop = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "boss/WinChallengeDrop");
            m_WinPathDic.Add(EM_WinType.WinChallengeDrop, winChallengeDrop);

            //个人Boss界面
            string winPrivateBossItem = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "boss/WinPrivateBossItem");
            m_WinPathDic.Add(EM_WinType.WinPrivateBossItem, winPrivateBossItem);

            //伽蓝之殿通关界面
            string winPersonalChallengeDone = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Dungeon/WinChallengeDone");
            m_WinPathDic.Add(EM_WinType.WinChallengeDone, winPersonalChallengeDone);

            //跨服战主界面
            string winCrossServer = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "CrossServer/WinCrossServer");
            m_WinPathDic.Add(EM_WinType.WinCrossServer, winCrossServer);

            //跨服战自己个人界面
            string winCrossServerTask = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "CrossServer/WinCrossServerTask");
            m_WinPathDic.Add(EM_WinType.WinCrossServerTask, winCrossServerTask);

            //选择一次复活界面
            string WinSelectItem = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "CrossServer/WinSelectItem");
            m_WinPathDic.Add(EM_WinType.WinSelectItem, WinSelectItem);

            //跨服战副本tips界面
            string winCrossServerTips = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "CrossServer/WinCrossServerTips");
            m_WinPathDic.Add(EM_WinType.WinCrossServerTips, winCrossServerTips);
            //个人BOSS详细信息界面
            string winPersonBossInfo = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "boss/WinPersonBossInfo");
            m_WinPathDic.Add(EM_WinType.WinPersonBossInfo, winPersonBossInfo);
            //魂晶界面
            string winStarSoul = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "StarSoul/WinStarSoul");
            m_WinPathDic.Add(EM_WinType.WinStarSoul, winStarSoul);
            //其他玩家装备界面
            string winOtherBag = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "backpack/WinOtherBagEquip");
            m_WinPathDic.Add(EM_WinType.WinOtherBagEquip, winOtherBag);

            //副本挑战确认界面
            string winDungeonEnterConfirm = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Dungeon/WinDungeonEnterConfirm");
            m_WinPathDic.Add(EM_WinType.WinDungeonEnterConfirm, winDungeonEnterConfirm);

            //npc商店
            string npcitemlist = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Npc/WinNpcItemList");
            m_WinPathDic.Add(EM_WinType.NpcItemList, npcitemlist);

            //装备tips
            string winEquipTip = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Tip/WinItemTips");
            m_WinPathDic.Add(EM_WinType.WinEquipItemTip, winEquipTip);

            string winGM = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "GM/WinGM");
            m_WinPathDic.Add(EM_WinType.WinGM, winGM);

            //精英BOSS伤害排行界面
            string winEliteBossRank = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "eliteBoss/WinEliteDungeonDone");
            m_WinPathDic.Add(EM_WinType.WinEliteDungeonDone, winEliteBossRank);

            // 符文界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "rune/WinRune");
            m_WinPathDic.Add(EM_WinType.WinRune, win);

            // 符文界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "rune/WinRuneTips");
            m_WinPathDic.Add(EM_WinType.RuneTips, win);

            // 符文界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "rune/WinAllAvailableRunes");
            m_WinPathDic.Add(EM_WinType.WinAllAvailableRunes, win);

            // 图鉴装备脱下界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Tip/WinMonsterBookGetOutTips");
            m_WinPathDic.Add(EM_WinType.WinMonsterBookGetOutTips, win);
            // 成就界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "achievement/WinAchievement");
            m_WinPathDic.Add(EM_WinType.WinAchievements, win);

            // WinTaskCopyOver
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "mission/WinTaskCopyOver");
            // CopyDungeonOver loads mission/WinTaskCopyOver; the comment above gives the prefab
            // name, not the key.
            m_WinPathDic.Add(EM_WinType.CopyDungeonOver, win);

            //跨服战完任务弹出成就屏检查tip界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Tip/WinCheckAchieveTip");
            m_WinPathDic.Add(EM_WinType.WinCheckAchieveTip, win);

            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "newopen/WinFunctionOpen");
            m_WinPathDic.Add(EM_WinType.WinFunctionOpen, win);

            //系统设置
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "systemsetting/WinSystemSet");
            m_WinPathDic.Add(EM_WinType.WinSystemSet, win);

            //进度指引界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "systemsetting/WinSubScribeBoss");
            m_WinPathDic.Add(EM_WinType.WinSubScribeBoss, win);

            //单抽寻宝界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "findTreasure/WinGetPropsOne");
            m_WinPathDic.Add(EM_WinType.WinGetPropsOne, win);

            //十连抽寻宝界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "findTreasure/WinGetPropsTen");
            m_WinPathDic.Add(EM_WinType.WinGetPropsTen, win);

            //玩家加点界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "player/WinAddPoint");
            m_WinPathDic.Add(EM_WinType.WinRoleAddPoint, win);

            //玩家头衔界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "player/WinRoleTitle");
            m_WinPathDic.Add(EM_WinType.WinRoleTitle, win);

            //聊天分享界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "player/WinChatShare");
            m_WinPathDic.Add(EM_WinType.WinChatShare, win);

            //符文信息界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "rune/WinRuneList");
            m_WinPathDic.Add(EM_WinType.WinRuneList, win);

            // 坐骑界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "horse/WinHorse");
            m_WinPathDic.Add(EM_WinType.WinHorse, win);

            // 坐骑技能界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "horse/WinHorseSkill");
            m_WinPathDic.Add(EM_WinType.WinHorseSkill, win);

            // 坐骑tip界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "horse/WinHorseSkillTips");
            m_WinPathDic.Add(EM_WinType.HorseSkillTips, win);

            // 坐骑外形
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "horse/WinHorseGuise");
            m_WinPathDic.Add(EM_WinType.WinHorseGuise, win);

            // 坐骑升阶界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "horse/WinHorseItemInfo");
            m_WinPathDic.Add(EM_WinType.WinHorseItemInfo, win);

            // 活动界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/WinActivity");
            m_WinPathDic.Add(EM_WinType.WinActivity, win);

            // 活动界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/WinActivityDate");
            m_WinPathDic.Add(EM_WinType.WinActivityDate, win);

            // 公会商店界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "guild/WinGuildShop");
            m_WinPathDic.Add(EM_WinType.WinGuildShop, win);

            //公会学习界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "guild/WinGuildStudy");
            m_WinPathDic.Add(EM_WinType.WinGuildStudy, win);

            //无惧荣耀主界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Ring/WinRing");
            // WinRing gets special handling elsewhere in this class. F_ShowWin delays
            // finishCallBack until WinRingView.F_Init reports back. F_SetUnderFullScreenWin treats
            // WinRing like a full-screen window when it computes depths, whatever its mask flag.
            m_WinPathDic.Add(EM_WinType.WinRing, win);

            //无惧荣耀基础信息
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Ring/WinRingBase");
            m_WinPathDic.Add(EM_WinType.WinRingBase, win);

            // 击杀boss界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "mission/WinTaskSubmit");
            m_WinPathDic.Add(EM_WinType.TaskSubmit, win);

            // WinSoulEquip
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Soul/WinSoulEquip");
            m_WinPathDic.Add(EM_WinType.WinSoulEquip, win);

            // WinSoulEquipSelect
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Soul/WinSoulEquipSelect");
            m_WinPathDic.Add(EM_WinType.WinSoulEquipSelect, win);

            // 召唤兽预览
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "eudemon/WinEudemonPreview");
            m_WinPathDic.Add(EM_WinType.WinEudemonPreview, win);

            // 召唤兽进化道具信息
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "eudemon/WinEudemonItemInfo");
            m_WinPathDic.Add(EM_WinType.WinEudemonItemInfo, win);

            // 剧情界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Plot/WinPlotMainUI");
            m_WinPathDic.Add(EM_WinType.PlotMainUI, win);
            // 战斗状态界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "mainui/WinUserFightState");
            // WinUserFightState is the type that F_IsHaveWinByOpen and F_IsOtherWinOpen disregard
            // when it is one of exactly two open windows.
            m_WinPathDic.Add(EM_WinType.WinUserFightState, win);

            // 魔能仓库界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "MagnaBag/WinMagnaBag");
            m_WinPathDic.Add(EM_WinType.WinMagnaBag, win);

            // 符文抽奖结果界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "rune/WinRuneLotteryResult");
            m_WinPathDic.Add(EM_WinType.WinRuneLotteryResult, win);

            // 跨服修理界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "systemsetting/WinRepairPost");
            m_WinPathDic.Add(EM_WinType.WinRepairPost, win);

            // 竞技场界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Arena/WinArena");
            m_WinPathDic.Add(EM_WinType.WinArena, win);
            
            // 竞技场完成界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Arena/WinArenaDone");
            m_WinPathDic.Add(EM_WinType.WinArenaDone, win);

            // 吞噬界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "eudemon/WinEudemonSwallow");
            m_WinPathDic.Add(EM_WinType.WinEudemonSwallow, win);

            // 恶灵谷界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Dungeon/WinAngmar");
            m_WinPathDic.Add(EM_WinType.WinAngmar, win);

            // 进阶突破
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Promotion/WinPromotionJob");
            m_WinPathDic.Add(EM_WinType.WinPromotionJob, win);

            // 进阶突破动画
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Promotion/WinPromotionJobShow");
            m_WinPathDic.Add(EM_WinType.WinPromotionJobShow, win);

            // 恶灵谷提示界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "autofight/WinAngmarNotice");
            m_WinPathDic.Add(EM_WinType.WinAngmarNotice, win);

            // 恶灵谷通关界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Dungeon/WinAngmarDone");
            m_WinPathDic.Add(EM_WinType.WinAngmarDone, win);

            // 技能获取界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "skill/WinSkillSource");
            m_WinPathDic.Add(EM_WinType.WinSkillSource, win);

            // 技能升级界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "skill/WinEragonUpgrade");
            m_WinPathDic.Add(EM_WinType.WinEragonUpgrade, win);

            // 龙语精炼界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "skill/WinDragon");
            // WinDragon is handled like WinRing: F_ShowWin defers its callback to
            // WinDragonView.F_Init, and F_SetUnderFullScreenWin counts it among the windows to
            // place under.
            m_WinPathDic.Add(EM_WinType.WinDragon, win);

            // 龙语技能界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "skill/WinEragonSkill");
            m_WinPathDic.Add(EM_WinType.WinEragonSkill, win);

            // 龙语技能tips界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "skill/WinEragonSkillTips");
            m_WinPathDic.Add(EM_WinType.WinEragonSkillTips, win);

            // 龙语粉尘分解界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "skill/WinEragonDustDecompose");
            m_WinPathDic.Add(EM_WinType.WinEragonDustDecompose, win);

            // 龙语合成tip界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "skill/WinEragonTip");
            m_WinPathDic.Add(EM_WinType.WinEragonTip, win);

            // 魔多副本界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Dungeon/WinMordor");
            m_WinPathDic.Add(EM_WinType.WinMordor, win);

            // 魔多副本完成界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Dungeon/WinMordorDone");
            m_WinPathDic.Add(EM_WinType.WinMordorDone, win);

            // 多轮次副本界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Dungeon/WinDungeonRoundDone");
            m_WinPathDic.Add(EM_WinType.WinDungeonRoundDone, win);

            // 工会宴会界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Dungeon/WinGuildParty");
            m_WinPathDic.Add(EM_WinType.WinGuildParty, win);

            // 纳古尔副本信息面板
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Dungeon/WinNargulDone");
            m_WinPathDic.Add(EM_WinType.WinNargulDone, win);

            //材料副本完成界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Dungeon/WinMaterialDungeonDone");
            m_WinPathDic.Add(EM_WinType.WinMaterialDungeonDone, win);

            //Hawkeye界面反馈完成界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Hawkeye/WinHawkeye");
            m_WinPathDic.Add(EM_WinType.WinHawkeye, win);
            //Hawkeye活动界面反馈完成界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Hawkeye/WinHawkeyeActivity");
            m_WinPathDic.Add(EM_WinType.WinHawkeyeActivity, win);

            //会长宝箱领取总览
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "guild/WinGuildBossReward");
            m_WinPathDic.Add(EM_WinType.WinGuildBossReward, win);

            //WinRingProgress
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Ring/WinRingProgress");
            m_WinPathDic.Add(EM_WinType.WinRingProgress, win);

            //公会关卡回顾
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "guild/WinGuildBossRreview");
            m_WinPathDic.Add(EM_WinType.WinGuildBossRreview, win);

            //装备打孔升阶
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "equip/WinWingRefineChoose");
            m_WinPathDic.Add(EM_WinType.WinWingRefineChoose, win);

            //WinReward
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "reward/WinReward");
            m_WinPathDic.Add(EM_WinType.WinReward, win);

            //WinChangePKState
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "mainui/WinChangePKState");
            m_WinPathDic.Add(EM_WinType.WinChangePKState, win);
            // 出售提示
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "BagOption/WinSoldOut");
            m_WinPathDic.Add(EM_WinType.WinSoldOut, win);
     
            //召唤兽副本界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Dungeon/EudemonDungeon/WinEudemonDungeon");
            m_WinPathDic.Add(EM_WinType.WinEudemonDungeon, win);

            //召唤兽副本通关界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Dungeon/EudemonDungeon/WinEudemonDungeonDone");
            m_WinPathDic.Add(EM_WinType.WinEudemonDungeonDone, win);

            //圣城默示路通关界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Dungeon/SacredCityDungeon/WinSacredCityDungeonDone");
            m_WinPathDic.Add(EM_WinType.WinSacredCityDungeonDone, win);

            //圣城默示录提示界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Dungeon/WinDungeonSacredCityHint");
            m_WinPathDic.Add(EM_WinType.WinDungeonSacredCityHint, win);

            // 公会护送界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "guard/WinGuardOver");
            m_WinPathDic.Add(EM_WinType.WinGuardOver, win);

            // 寻宝信息界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "findTreasure/WinFindTreasureResult");
            m_WinPathDic.Add(EM_WinType.WinFindTreasureResult, win);

            // 试炼之塔完成界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "tower/WinTower");
            m_WinPathDic.Add(EM_WinType.WinTower, win);

            // 剧情完成界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Plot/WinPlotDone");
            m_WinPathDic.Add(EM_WinType.WinPlotDone, win);

            // 公会战地图界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "guildbattle/WinGuildBattleMap");
            m_WinPathDic.Add(EM_WinType.WinGuildBattleMap, win);

            // 公会战转移界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "guildbattle/WinGuildBattleTransfer");
            m_WinPathDic.Add(EM_WinType.WinGuildBattleTransfer, win);

            // 公会战竞选
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "guildbattle/WinGuildBattleIntroduce");
            m_WinPathDic.Add(EM_WinType.WinGuildBattleIntroduce, win);

            // 公会战完成界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "guildbattle/WinGuildBattleDone");
            m_WinPathDic.Add(EM_WinType.WinGuildBattleDone, win);

            // 公会要塞界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "guild/WinGuildFortress");
            m_WinPathDic.Add(EM_WinType.WinGuildFortress, win);

            //公会战结束胜利界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "guildfight/WinGuildfightEndWin");
            m_WinPathDic.Add(EM_WinType.WinGuildfightEndWin, win);

            // 公会规则说明
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "guild/WinGuildRule");
            m_WinPathDic.Add(EM_WinType.WinGuildRule, win);

            // 公会集合
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "guildbattle/WinGather");
            m_WinPathDic.Add(EM_WinType.WinGather, win);

            // 活动预告tip界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/WinActivityTips");
            m_WinPathDic.Add(EM_WinType.WinActivityTips, win);

            // 开启功能界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "newopen/WinRingSkillOpen");
            m_WinPathDic.Add(EM_WinType.WinRingSkillOpen, win);

            // 召唤兽分解界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "eudemon/WinEudemonDecompose");
            m_WinPathDic.Add(EM_WinType.WinEudemonDecompose, win);

            // 符文查看界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "rune/WinAllRunes");
            m_WinPathDic.Add(EM_WinType.WinAllRunes, win);

            // 无惧荣耀活动界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "RingActivity/WinRingActivity");
            m_WinPathDic.Add(EM_WinType.WinRingActivity, win);

            // 功能开启界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "newopen/WinFunctionOpenTips");
            m_WinPathDic.Add(EM_WinType.WinFunctionOpenTips, win);
            //WinSelectSever
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Login/WinSelectServer");
            m_WinPathDic.Add(EM_WinType.WinSelectSever, win);

            //无惧荣耀通用界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Dungeon/WinRingDungeonShow");
            m_WinPathDic.Add(EM_WinType.WinRingDungeonShow, win);

            // 强度显示界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "mainui/WinFightScoreShow");
            m_WinPathDic.Add(EM_WinType.WinFightScoreShow, win);

            // 坐骑升星
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "horse/WinHorseStepUp");
            m_WinPathDic.Add(EM_WinType.WinHorseStepUp, win);

            // 召唤兽升级成功界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "eudemon/WinEudemonUpLvSucceed");
            m_WinPathDic.Add(EM_WinType.WinEudemonUpLvSucceed, win);

            // ui引导界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "ForceGuide/WinUIGuideView");
            // WinUIGuideView is the one window that F_SetAllWindowShow never hides or shows.
            m_WinPathDic.Add(EM_WinType.WinUIGuideView, win);

            // 等级奖励界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "reward/WinLevelReward");
            m_WinPathDic.Add(EM_WinType.WinLevelReward, win);

            // 领取奖励界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "reward/WinColectReward");
            m_WinPathDic.Add(EM_WinType.WinColectReward, win);

            // 秘术奖券查看界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "tower/WinRuneLottery");
            m_WinPathDic.Add(EM_WinType.WinRuneLottery, win);

            // 碰撞箱炸开界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "common/WinEmptyCollide");
            m_WinPathDic.Add(EM_WinType.WinEmptyCollide, win);

            // 邮件界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "mail/WinMail");
            m_WinPathDic.Add(EM_WinType.WinMail, win);

            // WinSincereWords
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "SincereWords/WinSincereWords");
            m_WinPathDic.Add(EM_WinType.WinSincereWords, win);

            // 公会商店
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "guild/WinGuildStore");
            m_WinPathDic.Add(EM_WinType.WinGuildStore, win);

            // 公会捐献
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "guild/WinGuildDonate");
            m_WinPathDic.Add(EM_WinType.WinGuildDonate, win);

            // 疲劳复活界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "autofight/WinReviveTired");
            m_WinPathDic.Add(EM_WinType.WinReviveTired, win);

            // 自动吞噬提示界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "autofight/WinAutoSwallowInfo");
            m_WinPathDic.Add(EM_WinType.WinAutoSwallowInfo, win);

            // 购买药品界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Dungeon/WinDungeonBuyMedic");
            m_WinPathDic.Add(EM_WinType.WinDungeonBuyMedic, win);

            //  转移提示
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "boss/WinHomeBossTransfer");
            m_WinPathDic.Add(EM_WinType.WinHomeBossTransfer, win);
            //獠牙领主警告界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "boss/WinHomeBossAlert");
            m_WinPathDic.Add(EM_WinType.WinHomeBossAlert, win);

            //排行榜界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Rank/WinRank");
            m_WinPathDic.Add(EM_WinType.WinRank, win);
            //玩家排行榜界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Rank/WinSingleRank");
            m_WinPathDic.Add(EM_WinType.WinSingleRank, win);

            //BOSS击杀信息
            string winBossKillInfor= PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "boss/WinBossKillInfor");
            m_WinPathDic.Add(EM_WinType.WinBossKillInfor, winBossKillInfor);
            //BOSS击杀信息2
            string winBossKillInfor2= PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "boss/WinBossKillInfor2");
            m_WinPathDic.Add(EM_WinType.WinBossKillInfor2, winBossKillInfor2);
            //BOSS击杀信息3
            string winBossKillInfor3= PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "boss/WinBossKillInfor3");
            m_WinPathDic.Add(EM_WinType.WinBossKillInfor3, winBossKillInfor3);

            // 集中目标提示
            string winGatherTarget = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "boss/WinGatherTarget");
            m_WinPathDic.Add(EM_WinType.WinGatherTarget, winGatherTarget);

            // 掉落界面
            string winWayGetItem = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Tip/WinWayGetItem");
            m_WinPathDic.Add(EM_WinType.WinWayGetItem, winWayGetItem);

            // 开服活动
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "kaifu/WinKaiFuActivity");
            m_WinPathDic.Add(EM_WinType.WinKaiFuActivity, win);

            // 手机防沉迷
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Attestation/WinMobileAttestation");
            m_WinPathDic.Add(EM_WinType.WinMobileAttestation, win);

            // WinUIMask
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "ForceGuide/WinUIMask");
            m_WinPathDic.Add(EM_WinType.WinUIMask, win);

            // WinChargeActivity
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/WinChargeActivity");
            m_WinPathDic.Add(EM_WinType.WinChargeActivity, win);

            //WinSelCrossWorld
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "CrossWorld/WinSelCrossWorld");
            m_WinPathDic.Add(EM_WinType.WinSelCrossWorld, win);

            // 首充活动
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/WinFirstCharge");
            m_WinPathDic.Add(EM_WinType.WinFirstCharge, win);

            // 限时返利
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/WinLimitTimeActivity");
            m_WinPathDic.Add(EM_WinType.WinLimitTimeActivity, win);
            
            // QQ纯净版wing界面
            win = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/WinQQVip");
            m_WinPathDic.Add(EM_WinType.WinQQVip, win);

            // 屠魔英雄榜界面
            string winServermap = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "boss/WinServermap");
            m_WinPathDic.Add(EM_WinType.WinServermap, winServermap);

         
            //法师感恩回馈界面
            string winMage = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/MageActivity/WinMageActivity");
            m_WinPathDic.Add(EM_WinType.WinMageActivity, winMage);
     

            //合服活动界面
            string winMergeActivity = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/mergeActivity/WinMergeActivity");
            m_WinPathDic.Add(EM_WinType.WinMergeActivity, winMergeActivity);


            // 国庆兑换功能
            string other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/FestivalActivity/WinFestivalExchange");
            m_WinPathDic.Add(EM_WinType.WinFestivalExchange, other);

            // 国庆新手礼包
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/FestivalActivity/WinFestivalGiftBag");
            m_WinPathDic.Add(EM_WinType.WinFestivalGiftBag, other);

            // 戒指穿戴chip
            string winRingWearTips = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Tip/WinRingWearTips");
            m_WinPathDic.Add(EM_WinType.WinRingWearTips, winRingWearTips);

            // 荣耀回归界面
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/returnActivity/WinGloryReturn");
            m_WinPathDic.Add(EM_WinType.WinGloryReturn, other);

            // 回归界面
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/returnActivity/WinReturnActivity");
            m_WinPathDic.Add(EM_WinType.WinReturnActivity, other);
        
            // 荣耀界面
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/returnActivity/WinGloryExclusiveHint");
            m_WinPathDic.Add(EM_WinType.WinGloryExclusiveHint, other); 

            // 累计奖励弹框
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/WinChargeAward");
            m_WinPathDic.Add(EM_WinType.WinChargeAward, other);

            // 七日奖励弹框
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "reward/WinSevenDaysReward");
            m_WinPathDic.Add(EM_WinType.WinSevenDaysReward, other);

            // 成长基金弹框
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/WinInvestTip");
            m_WinPathDic.Add(EM_WinType.WinInvestTip, other);

            //宝藏计划弹框       
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/WinTreasuresInvestTip");
            m_WinPathDic.Add(EM_WinType.WinTreasuresInvestTip, other);
            
            //VIP专属计划
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/WinVIPInvestTip");
            m_WinPathDic.Add(EM_WinType.WinVIPInvestTip, other);
            
            //月卡档次计划
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/WinMonthCardInvestTip");
            m_WinPathDic.Add(EM_WinType.WinMonthCardInvestTip, other);

            // 处理申请
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Relation/WinRelationApply");
            m_WinPathDic.Add(EM_WinType.WinRelationApply, other);

            
            // 属性展示界面
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "player/WinPropertyShow");
            m_WinPathDic.Add(EM_WinType.WinPropertyShow, other);

            // 续费界面
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "vip/WinRenew");
            m_WinPathDic.Add(EM_WinType.WinRenew, other);

            // vip特权界面
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "vip/WinVipPrivilege");
            m_WinPathDic.Add(EM_WinType.WinVipPrivilege, other);

            // WinVipOverdue界面
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "vip/WinVipOverdue");
            m_WinPathDic.Add(EM_WinType.WinVipOverdue, other);

            // 体验卡vip界面
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "vip/WinVipTry");
            m_WinPathDic.Add(EM_WinType.WinVipTry, other);

            // 变强指引2
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "BeStrong/WinBeStrong2");
            m_WinPathDic.Add(EM_WinType.Winstrong2, other);

            // 奖励显示界面
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "reward/WinGiftExchange");
            m_WinPathDic.Add(EM_WinType.WinGiftExchange, other);

            // 老友召回
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "reward/WinComradesRecall");
            m_WinPathDic.Add(EM_WinType.WinComradesRecall, other);

            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "reward/WinRecallPlayerList");
            m_WinPathDic.Add(EM_WinType.WinRecallPlayerList, other);
            
            // 召回码
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/returnActivity/WinRecallCodeList");
            m_WinPathDic.Add(EM_WinType.WinRecallCodeList, other);

            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/returnActivity/WinThanksOldFriendTip");
            m_WinPathDic.Add(EM_WinType.WinThanksOldFriendTip, other);

            // 回归特权
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/returnActivity/WinReturnPrivilegeTip");
            m_WinPathDic.Add(EM_WinType.WinReturnPrivilegeTip, other);

            // 填写召回码界面
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "reward/WinRecallCodeMessage");
            m_WinPathDic.Add(EM_WinType.WinRecallCodeMessage, other);

            // 动画界面
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "reward/WinComradRecallTip");
            m_WinPathDic.Add(EM_WinType.WinComradRecallTip, other);

            // 购买vip界面
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "vip/WinVipBuy");
            m_WinPathDic.Add(EM_WinType.WinVipBuy, other);

            // 续费检查界面
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "vip/WinCheckVipBuy");
            m_WinPathDic.Add(EM_WinType.CheckWinVipBuy, other);

            // 玩家信息界面
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "boss/WinGuildFightInfor");
            m_WinPathDic.Add(EM_WinType.WinGuildFightInfor, other);

            // 体验vip提示界面
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "vip/WinVipTip");
            m_WinPathDic.Add(EM_WinType.WinVipTip, other);

            // 购买vip弹出界面
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "vip/WinVipPrivate");
            m_WinPathDic.Add(EM_WinType.WinVipPrivate, other);

                // 精炼tip界面
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "equip/WinEquipRefineTips");
            m_WinPathDic.Add(EM_WinType.WinEquipRefineTips, other);

            // tips升级界面
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "GemStone/WinGemStoneUpdate");
            m_WinPathDic.Add(EM_WinType.WinGemStoneUpdate, other);

            // 网络连接状态提示界面
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Tip/WinDownNetTip");
            m_WinPathDic.Add(EM_WinType.DownNetTip, other);

            // 变强指引界面
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "BeStrong/WinBeStrong");
            m_WinPathDic.Add(EM_WinType.WinStrong, other);

            // WinDownResTip界面
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Tip/WinDownResTip");
            m_WinPathDic.Add(EM_WinType.DownResTip, other);

            // 更新界面
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Tip/WinUpdateTip");
            m_WinPathDic.Add(EM_WinType.WinUpdateTip, other);

            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "kaifu/WinKaiFuTip");
            m_WinPathDic.Add(EM_WinType.WinKaiFuTip, other);

            // 纳古尔副本界面
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Dungeon/WinNargul");
            m_WinPathDic.Add(EM_WinType.WinNargul, other);

            //勋章兑换界面
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "boss/WinMedalExchange");
            m_WinPathDic.Add(EM_WinType.WinMedalExchange, other);
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "boss/WinMedalExchange2");
            m_WinPathDic.Add(EM_WinType.WinMedalExchange2, other);

            // 离线挂机界面
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "OffLine/WinDieSeek");
            m_WinPathDic.Add(EM_WinType.WinDieSeek, other);
           
            //公会邀请入会
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "guild/WinGuildInvite");
            m_WinPathDic.Add(EM_WinType.WinGuildInvite, other);
     
            // 士兵活动界面
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "genius/WinGenius");
            m_WinPathDic.Add(EM_WinType.WinGeniusActivity, other);
          

            // 测试活动界面
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "test/WinTest");
            m_WinPathDic.Add(EM_WinType.WinTest, other);

            // 玩家等级界面
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "player/WinWorldLevel");
            m_WinPathDic.Add(EM_WinType.WinWorldLevel, other);

            // 腾讯活动界面
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/WinTencentActivity");
            m_WinPathDic.Add(EM_WinType.WinTencentActivity, other);

            // 魂器升星界面
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "PayFunction/WinSoulUpgrade");
            m_WinPathDic.Add(EM_WinType.WinSoulUpgrade, other);

            // 魂器分解界面
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "PayFunction/WinSoulResolve");
            m_WinPathDic.Add(EM_WinType.WinSoulResolve, other);
            
            // 魂器TIP界面
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "PayFunction/WinSoulTips");
            m_WinPathDic.Add(EM_WinType.WinSoulTips, other);

            // 比较tips
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Tip/WinCompaTips");
            m_WinPathDic.Add(EM_WinType.WinCompaTips, other);

            // WinDungeonRound
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Dungeon/WinDungeonRound");
            m_WinPathDic.Add(EM_WinType.WinDungeonRound, other);

            // WinSoulGridTips
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Promotion/WinSoulGridTips");
            m_WinPathDic.Add(EM_WinType.WinSoulGridTips, other);

            // WinHeightLevel
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Promotion/WinHeightLevel");
            m_WinPathDic.Add(EM_WinType.WinHeightLevel, other);

            //收益找回界面
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/WinEarningReplevyTip");
            m_WinPathDic.Add(EM_WinType.WinEarningReplevyTip, other);

            // 收益找回选择次数界面
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/WinEarningReplevyChooseNum");
            m_WinPathDic.Add(EM_WinType.WinEarningReplevyChooseNum, other);
            //WinSVIP界面
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/WinSVIP");
            m_WinPathDic.Add(EM_WinType.WinSVIP, other);

            // 钻石技能预览TIPS界面
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Tip/WinDiamondSkill");
            m_WinPathDic.Add(EM_WinType.WinDiamondSkillTips, other);

            // WinIosMoveReward
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/WinIosMoveReward");
            m_WinPathDic.Add(EM_WinType.WinIosMoveReward, other);

            // WinARReward
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/WinARReward");
            m_WinPathDic.Add(EM_WinType.WinARReward, other);

            // WinChangeJobMain
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "JobChange/WinChangeJobMain");
            m_WinPathDic.Add(EM_WinType.WinJobChange, other);

            // WinFashionStorage
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "fashion/WinFashionStorage");
            m_WinPathDic.Add(EM_WinType.FashionStorage, other);

            // WinPreview
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "fashion/WinFashionPreview");
            m_WinPathDic.Add(EM_WinType.FashionPreview, other);

            // WinFashionResolve
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "fashion/WinFashionResolve");
            m_WinPathDic.Add(EM_WinType.FashionResolve, other);

            // WinActivate
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "fashion/WinFashionActivate");
            m_WinPathDic.Add(EM_WinType.FashionActivate, other);

            // WinRingTips
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "CrossServer/WinRingTips");
            m_WinPathDic.Add(EM_WinType.WinRingTips, other);
            
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "CrossServer/WinRingTips2");
            m_WinPathDic.Add(EM_WinType.WinRingTips2, other);

            // WinARApp
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "AR/WinARApp");
            // WinArApp is the only type whose GameObject F_RemoveWinType pools or destroys after a
            // timer instead of at once.
            m_WinPathDic.Add(EM_WinType.WinArApp, other);

            // WinIdentifyTreasure
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "identifytreasure/WinIdentifyTreasure");
            m_WinPathDic.Add(EM_WinType.WinIdentifyTreasure, other);

            // WinMopUp
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Dungeon/WinMopUp");
            m_WinPathDic.Add(EM_WinType.WinMopUp, other);

            // WinMopUpRound
             other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Dungeon/WinMopUpRound");
            m_WinPathDic.Add(EM_WinType.WinMopUpRound, other);

            // WinMopUpResult
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Dungeon/WinMopUpResult");
            m_WinPathDic.Add(EM_WinType.WinMopUpResult, other);

            // WinNargulTip
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Dungeon/WinNargulTip");
            m_WinPathDic.Add(EM_WinType.WinNargulTip, other);

            // WinEquipPurifyTip
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "equip/WinEquipPurifyTip");
            m_WinPathDic.Add(EM_WinType.WinEquipPurifyTip, other);

            // The folder is written artifact here, while the WinArtifact entry earlier uses
            // Artifact. Both strings are passed to PathHelper exactly as written.
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "artifact/WinArtifactStrength");
            m_WinPathDic.Add(EM_WinType.NewWinArtifactStrength, other);

            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "artifact/WinArtifactUpgrade");
            m_WinPathDic.Add(EM_WinType.NewWinArtifactUpgrade, other);

            // 公会信息
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "guild/WinGuildInfor");
            m_WinPathDic.Add(EM_WinType.WinGuildInfor, other);
            // 公会红包
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "guild/WinGuildPacket");
            m_WinPathDic.Add(EM_WinType.WinGuildPacket, other);
            // 公会红包记录
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "guild/WinGuildPacketInfo");
            m_WinPathDic.Add(EM_WinType.WinGuildPacketInfo, other);
            // 公会红包发送界面
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "guild/WinGuildPacketSend");
            m_WinPathDic.Add(EM_WinType.WinGuildPacketSend, other);

            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "guild/WinGuildPlayerPacketSend");
            m_WinPathDic.Add(EM_WinType.WinGuildPlayerPacketSend, other);

            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "guild/WinGuildPacketExplain");
            m_WinPathDic.Add(EM_WinType.WinGuildPacketExplain, other);

            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "guild/WinGuildHonorAward");
            m_WinPathDic.Add(EM_WinType.WinGuildHonorAward, other);

            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "artifact/WinArtifactStateTip");
            m_WinPathDic.Add(EM_WinType.WinArtifactStateTips, other);

            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "specialactivity/WinSpecialActivity");
            m_WinPathDic.Add(EM_WinType.WinSpecialActivity, other);

            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/WinCloudBuy");
            m_WinPathDic.Add(EM_WinType.WinCloudBuy, other);

            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/WinCarnivalTask");
            m_WinPathDic.Add(EM_WinType.WinCarvinalTask, other);

            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/WinChooseCarnivalReward");
            m_WinPathDic.Add(EM_WinType.WinChooseCarnivalReward, other);

            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/WinCarnivalTaskTips");
            m_WinPathDic.Add(EM_WinType.WinCarnivalTaskTips, other);

            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/WinLastCloudBuyInfo");
            m_WinPathDic.Add(EM_WinType.WinLastCloudBuyInfo, other);

            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/WinCloudBuyTip");
            m_WinPathDic.Add(EM_WinType.WinCloudBuyTip, other);

            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Share/WinWeekShare");
            m_WinPathDic.Add(EM_WinType.WinWeekShare, other);

            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "boss/WinGuildHonorInfor");
            m_WinPathDic.Add(EM_WinType.WinGuildHonorInfor, other);

            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/WinFlashSale");
            m_WinPathDic.Add(EM_WinType.WinFlashSale, other);

            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/WinNextFlashSalePreview");
            m_WinPathDic.Add(EM_WinType.WinNextFlashSalePreview, other);

            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/yuandanActivity/WinSnowBall");
            m_WinPathDic.Add(EM_WinType.WinSnowBall, other);

            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/yuandanActivity/WinSnowBallTip");
            m_WinPathDic.Add(EM_WinType.WinSnowBallTip, other);

            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Totem/WinTotem");
            m_WinPathDic.Add(EM_WinType.WinTotem, other);
            
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Totem/WinTotemEquipView");
            m_WinPathDic.Add(EM_WinType.WinTotemEquipView, other);

            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Totem/WinTotemStrengthTip");
            m_WinPathDic.Add(EM_WinType.WinTotemStrengthTip, other);

            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/WinLuckTurn");
            m_WinPathDic.Add(EM_WinType.WinLuckTurn, other);

            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/CrossServerAnswerActivity/WinCrossServerAnswerActivity");
            m_WinPathDic.Add(EM_WinType.WinCrossServerAnswerActivity, other);

            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/CrossServerAnswerActivity/WinCrossServerAnswerReward");
            m_WinPathDic.Add(EM_WinType.WinCrossServerAnswerReward, other);

            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/WinCaptainShop");
            m_WinPathDic.Add(EM_WinType.WinCaptainShop, other);

            //3v3
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Ring/WinInvadeSkillTips");
            m_WinPathDic.Add(EM_WinType.InvadeSkillTips, other);

            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/SpringFestivalActivity/WinSpringFesActivity");
            m_WinPathDic.Add(EM_WinType.WinSpringFesActivity, other);

            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/SpringFestivalActivity/WinSpringGiftUpgrade");
            m_WinPathDic.Add(EM_WinType.WinSpringUpGrade, other);

            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/SpringFestivalActivity/WinSpringRedPack");
            m_WinPathDic.Add(EM_WinType.WinSpringRedPack, other);
            //军团联盟申请
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "guild/WinGuildAllianceApply");
            m_WinPathDic.Add(EM_WinType.WinGuildAllianceApply, other);
            //军团联盟信息
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "guild/WinGuildAllianceInfo");
            m_WinPathDic.Add(EM_WinType.WinGuildAllianceInfo, other);
            //军团联盟规则
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "guild/WinGuildAllianceRule");
            m_WinPathDic.Add(EM_WinType.WinGuildAllianceRule, other);
            //WinShield
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "player/WinShieldUpgrade");
            m_WinPathDic.Add(EM_WinType.WinShieldUpgrade, other);
            //WinShieldDustDecompose
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "player/WinShieldDustDecompose");
            m_WinPathDic.Add(EM_WinType.WinShieldDustDecompose, other);
            //WinShieldSkill
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "player/WinShieldSkill");
            m_WinPathDic.Add(EM_WinType.WinShieldSkill, other);
            //WinShieldSkillTips
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "player/WinShieldSkillTips");
            m_WinPathDic.Add(EM_WinType.WinShieldSkillTips, other);
            //WinShieldTip
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "player/WinShieldTip");
            m_WinPathDic.Add(EM_WinType.WinShieldTip, other);

            // 符文抽奖
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/WinCollectFu");
            m_WinPathDic.Add(EM_WinType.WinCollectFu, other);

            //符文抽奖信息
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/WinCollectFuInfo");
            m_WinPathDic.Add(EM_WinType.WinCollectFuInfo, other);

            //联盟提示
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "CrossServerAliance/WinCrossServerAllianceTip");
            m_WinPathDic.Add(EM_WinType.WinCrossServerAllianceTip, other);

            //联盟排名
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "CrossServerAliance/WinIntegrationRewardAndRank");
            m_WinPathDic.Add(EM_WinType.WinIntegrationRewardAndRank, other);

            //联盟比分
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "CrossServerAliance/WinDataFightScore");
            m_WinPathDic.Add(EM_WinType.WinDataFightScore, other);

            //联盟公会比分详细信息
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "CrossServerAliance/WinAllianceDateGuildInfo");
            m_WinPathDic.Add(EM_WinType.WinAllianceDateGuildInfo, other);

            //联盟公会分配
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "CrossServerAliance/WinGuildAlliancefightAwardAllot");
            m_WinPathDic.Add(EM_WinType.WinGuildAlliancefightAwardAllot, other);

            //联盟战结束
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "CrossServerAliance/WinGuildAllianceBattleEnd");
            m_WinPathDic.Add(EM_WinType.WinGuildAllianceBattleEnd, other);

            //失落之塔进入确认界面
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "boss/WinLostTowerEnterTips");
            m_WinPathDic.Add(EM_WinType.WinLostTowerEnterTips, other);

            //失落之塔界面
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "boss/WinLostTowerTips");
            m_WinPathDic.Add(EM_WinType.WinLostTowerTips, other);

            //失落之塔死亡界面
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "boss/WinLostTowerDie");
            m_WinPathDic.Add(EM_WinType.WinLostTowerDie, other);

            //魔偶获取提示
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Puppet/WinPuppetGain");
            m_WinPathDic.Add(EM_WinType.WinPuppetGain, other);

            //魔偶积分奖励
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Puppet/WinPuppetScoreReward");
            m_WinPathDic.Add(EM_WinType.WinPuppetScoreReward, other);

            //魔偶委托申请
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Puppet/WinPuppetEntrustApply");
            m_WinPathDic.Add(EM_WinType.WinPuppetEntrustApply, other);
            //WinQuestionTip
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Puppet/WinQuestionTip");
            m_WinPathDic.Add(EM_WinType.WinQuestionTip, other);

            //WinHorcruxResolveView
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "horcrux/WinHorcruxResolveView");
            m_WinPathDic.Add(EM_WinType.WinHorcruxResolveView, other);
            
            //魂器升级界面
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "horcrux/WinHorcruxUpgradeView");
            m_WinPathDic.Add(EM_WinType.WinHorcruxUpgradeView, other);
            //WinHorcruxEnchantView
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "horcrux/WinHorcruxEnchantView");
            m_WinPathDic.Add(EM_WinType.WinHorcruxEnchantView, other);
            //WinHorcruxEnchantTipView
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "horcrux/WinHorcruxEnchantTipView");
            m_WinPathDic.Add(EM_WinType.WinHorcruxEnchantTipView, other);
            //WinAddActivatableTotemCnt
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Totem/WinAddActivatableTotemCnt");
            m_WinPathDic.Add(EM_WinType.WinTotemAddTotemCnt, other);

            //WinTwillightTemple
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Dungeon/TwillightTemple/WinTwillightTemple");
            m_WinPathDic.Add(EM_WinType.WinTwillightTemple, other);

            //WinTwillightTempleDone
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Dungeon/TwillightTemple/WinTwillightTempleDone");
            m_WinPathDic.Add(EM_WinType.WinTwillightTempleDone, other);

            //WinTwillightTempleTips
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Dungeon/TwillightTemple/WinTwillightTempleTips");
            m_WinPathDic.Add(EM_WinType.WinTwillightTempleTips, other);

            //WinDungeonTwInspire
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Dungeon/TwillightTemple/WinDungeonTwInspire");
            m_WinPathDic.Add(EM_WinType.WinTwillightInspire, other);

            //WinLaborDayVault
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/LaborDayActivity/WinLaborDayVault");
            m_WinPathDic.Add(EM_WinType.WinLaborDayVault, other);

            //WinMagicHollow
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Dungeon/MagicHollow/WinMagicHollow");
            m_WinPathDic.Add(EM_WinType.WinMagicHollow, other);

            //WinMagicHollowDone
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Dungeon/MagicHollow/WinMagicHollowDone");
            m_WinPathDic.Add(EM_WinType.WinMagicHollowDone, other);

            //WinMagicHollowTip
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Dungeon/MagicHollow/WinMagicHollowTips");
            m_WinPathDic.Add(EM_WinType.WinMagicHollowTip, other);

            //WinMagicHollowSkipLayerTip
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Dungeon/MagicHollow/WinMagicHollowSkipLayerTip");
            m_WinPathDic.Add(EM_WinType.WinMagicHollowSkipLayerTip, other);

            //WinMineTaskInfo
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/MineTask/WinMineTaskInfo");
            m_WinPathDic.Add(EM_WinType.WinMineTaskInfo, other);

            //WinMineTaskTips
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/MineTask/WinMineTaskTips");
            m_WinPathDic.Add(EM_WinType.WinMineTaskTips, other);


            //护灵预览界面
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "equip/WinHuLingPreview");
            m_WinPathDic.Add(EM_WinType.WinHuLing, other);

            //装备锻造Tip
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "equip/WinEquipForgeTip");
            m_WinPathDic.Add(EM_WinType.WinEquipForgeTip, other);

            // 荣耀联动活动面板
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/EragonActivity/WinEragonActivity");
            m_WinPathDic.Add(EM_WinType.WinEragonActivity, other);

            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/EragonActivity/WinEragonActivityGift");
            m_WinPathDic.Add(EM_WinType.WinEragonActivityGift, other);

            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/KingWorship/WinKingWorship");
            m_WinPathDic.Add(EM_WinType.WinKingWorship, other);
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "TitansWar/WinTitans");
            m_WinPathDic.Add(EM_WinType.WinTitans, other);
            //WinTitansWarMatch
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "TitansWar/WinTitansWarMatch");
            m_WinPathDic.Add(EM_WinType.WinTitansWarMatch, other);
            //WinTitansWarDone
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "TitansWar/WinTitansWarDone");
            m_WinPathDic.Add(EM_WinType.WinTitansWarDone, other);

            //WinWorshipOp
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/KingWorship/WinWorshipOp");
            m_WinPathDic.Add(EM_WinType.WinWorshipOperate, other);

            //WinStatueInfo
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/KingWorship/WinStatueInfo");
            m_WinPathDic.Add(EM_WinType.WinWorshipStatueInfo, other);

            //WinChangeDeclaration
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/KingWorship/WinChangeDeclaration");
            m_WinPathDic.Add(EM_WinType.WinChangeDeclaration, other);

            //WinWinWorshipTips
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/KingWorship/WinWorshipTips");
            m_WinPathDic.Add(EM_WinType.WinWorshipTips, other);
            //WinGuildWorshipTips
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/KingWorship/WinGuildWorshipTips");
            m_WinPathDic.Add(EM_WinType.WinGuildWorshipTips, other);

            //WinWelfareHall
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "WelfareHall/WinWelfareHall");
            m_WinPathDic.Add(EM_WinType.WinWelfareHall, other);

            //WinWelfareHallTip
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "WelfareHall/WinWelfareHallTip");
            m_WinPathDic.Add(EM_WinType.WinWelfareHallTip, other);

            //WinTalismanTip
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Talisman/WinTalismanTip");
            m_WinPathDic.Add(EM_WinType.WinTalismanTip, other);

            //WinTalismanCoordinate
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Talisman/WinTalismanCoordinates");
            m_WinPathDic.Add(EM_WinType.WinTalismanCoordinate, other);

            //WinTalismanResolve
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Talisman/WinTalismanResolve");
            m_WinPathDic.Add(EM_WinType.WinTalismanResolve, other);

            //WinTalismanStrength
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "Talisman/WinTalismanStrength");
            m_WinPathDic.Add(EM_WinType.WinTalismanStrength, other);

            //WinLostWorldTips
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "boss/WinLostWorldTips");
            m_WinPathDic.Add(EM_WinType.WinLostWorldTips, other);

            //七夕活动
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "qixi/WinQixi");
            m_WinPathDic.Add(EM_WinType.WinQixiActivity, other);

            //副本规则说明
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "common/WinRuleDescAlert");
            m_WinPathDic.Add(EM_WinType.WinAlertRuleDesc, other);

            //WinLostWorldEnterTips
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "boss/WinLostWorldEnterTips");
            m_WinPathDic.Add(EM_WinType.WinLostWorldEnterTips, other);

            //WinLostWorldDie
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "boss/WinLostWorldDie");
            m_WinPathDic.Add(EM_WinType.WinLostWorldDie, other);

            //WinExpBless
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "player/WinExpBless");
            m_WinPathDic.Add(EM_WinType.WinExpBless, other);

            //WinExpBless tip
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "player/WinExpBlessTip");
            m_WinPathDic.Add(EM_WinType.WinExpBlessTip, other);

            //WinLostWorldAddTimeTips
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "boss/WinLostWorldAddTimeTips");
            m_WinPathDic.Add(EM_WinType.WinLostWorldAddTimeTips, other);


            //国庆活动
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/NationalDayActivity/WinNationalDay");
            m_WinPathDic.Add(EM_WinType.WinNationalDay, other);
            
            //划一划提示
            other = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.UI, "activity/NationalDayActivity/WinNationalDayHaiTip");
            // Last entry. The map is public and static, so code outside this class can also read
            // or add entries. Any such addition must avoid keys registered here, or Dictionary.Add
            // throws.
            m_WinPathDic.Add(EM_WinType.WinNationalHaiTip, other);
        }

        /// <summary>
        /// 获取窗口预制路径
        /// </summary>
        /// <param name="pWinType"></param>
        /// <returns></returns>
        public string F_GetWinPath(EM_WinType pWinType)
        {
            // Read-only lookup. It returns the stored path, or string.Empty with a logged error
            // when the type was never registered. Callers must test for an empty result before
            // loading anything.
            string winPath = string.Empty;
            if (!m_WinPathDic.TryGetValue(pWinType, out winPath))
            {
                Debuger.LogError(pWinType + "界面路径没配置");
                return string.Empty;
            }
            return winPath;
        }

        /// <summary>
        /// 打开窗口
        /// </summary>
        /// <param name="pWinType"></param>
        /// <param name="isFullScreen"></param>
        public void F_ShowWin(EM_WinType pWinType, bool isFullScreen, Action<BaseWindow> finishCallBack, bool isAsync,
            bool usePool = false, bool useSelfDepth = false)
        {
            // Checks run in a fixed order before any state changes: path lookup, joystick reset,
            // the open guard, then the loading guard. An unregistered type returns at the first
            // step, so nothing is added to m_LoadingWinList and the full-screen counter is
            // untouched.
            string winPath = string.Empty;
            if (!m_WinPathDic.TryGetValue(pWinType, out winPath))
            {
                Debuger.LogError(pWinType + "界面路径没配置");
                return;
            }
            // The joystick reset runs for every registered type, including requests that the two
            // guards below then refuse. Asking to open a window that is already open still resets
            // the joystick.
            if (BattleMgr.GetInstance().V_AllViewMgr.V_Joystick != null)
            {
                BattleMgr.GetInstance().V_AllViewMgr.V_Joystick.Reset();
            }
            // Guard against a second instance of an open window. The full-screen steps below have
            // not run yet, so a refused request leaves m_FullScreenUICount and the camera
            // unchanged.
            if (m_WinDic.ContainsKey(pWinType))
            {
                Debuger.LogWarning("已经存在窗口了，类型为：" + pWinType);
                return;
            }
            // Guard against a repeat request while the first load is still in flight. Without it,
            // a second prefab instance would be loaded and parented for the same type.
            if (m_LoadingWinList.Contains(pWinType))
            {
                Debuger.LogWarning("正在加载同样窗口，类型为：" + pWinType);
                return;
            }
            // The type is marked as loading before the load starts. Any repeat request made before
            // the callback runs, including one made from inside the load call itself, is refused
            // by the guard above.
            m_LoadingWinList.Add(pWinType);

            // Set by the screenshot callback below and read later by the load callback. The
            // background is applied only if the capture has delivered by the time the prefab
            // arrives; otherwise the window opens without one.
            GameObject goScreenShot = null;
            // Full-screen setup runs before the load: scene camera culling and activity are turned
            // off, the counter is raised and the main UI is hidden. F_RemoveWinType undoes
            // this, keyed on V_IsNeedToCloseMainCamera, which is set below from the same
            // isFullScreen flag; the load callback undoes it for a rejected window.
            if (isFullScreen)
            {
                if (null != BattleMgr.GetInstance().V_AllViewMgr.V_SceneCameraMgr)
                {
                    BattleMgr.GetInstance().V_AllViewMgr.V_SceneCameraMgr.F_SetScenceCameraUICullingMask(false);
                    BattleMgr.GetInstance().V_AllViewMgr.V_SceneCameraMgr.F_SetScenceCameraActive(false);
                }
                m_FullScreenUICount++;
                ShowMainUI(false);
                UIManager.GetInstance().F_CatureScreenShot(gameObject, delegate (GameObject go)
                {
                    goScreenShot = go;
                });
            }
            // Loads the prefab from its registered path. isAsync is passed through unchanged to
            // AssetManager. All window setup, acceptance and rejection happen inside this
            // callback, whenever it runs.
            AssetManager.GetInstance().F_GetAssetAndCheckPool(winPath,
                              delegate (UnityEngine.Object winObj)
                              {
                                  // Cleared first so that both the accepted and the rejected paths
                                  // below leave the type free to be requested again.
                                  m_LoadingWinList.Remove(pWinType);
                                  GameObject goObj = winObj as GameObject;
                                  // The object is activated before any check. A window rejected
                                  // further down stays active until Destroy removes it at the end
                                  // of the frame.
                                  goObj.SetActive(true);
                                  // Assigning Transform.parent keeps the object's world position,
                                  // rotation and scale. The local position, scale and rotation are
                                  // therefore reset right after. Without the resets, the window
                                  // would keep whatever world-space offset it had.
                                  goObj.transform.parent = gameObject.transform;
                                  goObj.transform.localPosition = Vector3.zero;
                                  goObj.transform.localScale = Vector3.one;
                                  goObj.transform.localRotation = Quaternion.identity;
                                  // Only the root is moved to the UI layer; child objects keep the
                                  // layers set in the prefab.
                                  goObj.layer = LayerMask.NameToLayer("UI");
                                  UIPanel goPanel = goObj.GetComponent<UIPanel>();
                                  BaseWindow goWin = goObj.GetComponent<BaseWindow>();
                                  // Both components must sit on the prefab root: UIPanel for depth
                                  // and BaseWindow for the window interface. GetComponent does not
                                  // search children, so a panel on a child object does not satisfy
                                  // this test.
                                  if (goPanel != null && goWin != null)
                                  {
                                      // The path is stored on the window so F_RemoveWinType can
                                      // check the object into EntityPool under the same string it
                                      // was loaded with. UsePool decides at close time whether the
                                      // window is pooled or destroyed.
                                      goWin.V_PrefabPath = winPath;
                                      goWin.UsePool = usePool;
                                      // There are two depth schemes. useSelfDepth keeps the depths
                                      // authored in the prefab. The default restacks the window
                                      // above every open one and renumbers its panels.
                                      if (useSelfDepth)
                                      {
                                          if (isFullScreen)
                                          {
                                              // The root panel is lowered by one while
                                              // SetScreenShotBG runs and raised again afterwards.
                                              // Its depth therefore ends where the prefab set it;
                                              // only what SetScreenShotBG observes during the call
                                              // differs.
                                              goPanel.depth = goPanel.depth - 1;
                                              if (goScreenShot != null)
                                              {
                                                  goWin.SetScreenShotBG(goScreenShot);
                                              }
                                              goPanel.depth = goPanel.depth + 1;
                                          }
                                          // V_PanelDepth becomes the highest depth among UIPanels
                                          // on the window root and its new parents under this
                                          // manager. Child panels of the window are not consulted
                                          // here. Example: a root at depth 40 with no panel above
                                          // it gives 40.
                                          goWin.V_PanelDepth = GetObjectMaxPanelDepth(goObj);
                                      }
                                      else
                                      {
                                          // Stacks the window above the highest V_NowPanelDepth
                                          // among registered windows, or at 1 when none is open.
                                          // The loading window is not yet in m_WinDic, so it does
                                          // not count itself.
                                          goPanel.depth = FindOpenWinMaxDepth() + 1;
                                          if (isFullScreen)
                                          {
                                              // Full-screen windows sit one level higher still.
                                              // Example: if the highest V_NowPanelDepth among open
                                              // windows is 20, the root gets 21, then 22 for a
                                              // full-screen window.
                                              goPanel.depth = goPanel.depth + 1;

                                              if (goScreenShot != null)
                                              {
                                                  goWin.SetScreenShotBG(goScreenShot);
                                              }
                                          }
                                          // OrderPanelDepth renumbers every UIPanel in the window,
                                          // root included, starting one above the depth just set.
                                          // The root's value from the lines above is therefore
                                          // replaced. Continuing the example, start 22 with three
                                          // panels gives 23, 24 and 25, and V_PanelDepth becomes
                                          // 25.
                                          goWin.V_PanelDepth = OrderPanelDepth(goObj, goPanel.depth);
                                      }
                                      // Both flags come straight from isFullScreen. V_IsShowMask
                                      // is what F_SetUnderFullScreenWin scans for.
                                      // V_IsNeedToCloseMainCamera decides whether closing this
                                      // window calls UndoFullScreenOpen. V_NowPanelDepth starts
                                      // equal to V_PanelDepth and is the value the later depth
                                      // searches compare.
                                      goWin.V_IsShowMask = isFullScreen;
                                      goWin.V_IsNeedToCloseMainCamera = isFullScreen;
                                      goWin.V_NowPanelDepth = goWin.V_PanelDepth;
                                      // F_CheckCanOpen is the window's own veto. It runs after
                                      // depths are assigned but before the window is registered or
                                      // any callback is made.
                                      if (goWin.F_CheckCanOpen())
                                      {
                                          // Called on the accepted window before it is added to
                                          // m_WinDic, so whatever it does runs while the new
                                          // window is not yet registered here.
                                          goWin.F_CloseMutexWin();
                                          // Only a full-screen window whose V_WindowEffectType is
                                          // TopWindow takes this path. The loading wait is shown
                                          // now, and the effect itself is deferred to a timer.
                                          if (goWin.V_WindowEffectType == EM_WindowEffectType.TopWindow && isFullScreen)
                                          {
                                              // Overrides the zero local position set above. The
                                              // window keeps this offset until its top-window
                                              // effect runs.
                                              goObj.transform.localPosition = new Vector3(-1300f, 15f, 0f);
                                              goWin.F_ShowLoadWait();
                                              // The timer closure carries only pWinType, and
                                              // F_ShowTopWinEffect looks the window up again when
                                              // the timer fires. A window closed in the meantime
                                              // is therefore skipped instead of being touched
                                              // after removal.
                                              TimerHeap.AddTimer(500, 0, () =>
                                              {
                                                  F_ShowTopWinEffect(pWinType);
                                              });
                                          }
                                          
                                          // Add runs only when the type is absent, so this line
                                          // never throws on a duplicate key; an existing entry
                                          // would be kept as it is.
                                          if (!m_WinDic.ContainsKey(pWinType))
                                          {
                                              m_WinDic.Add(pWinType, goWin);
                                          }
                                          // WinRing and WinDragon are cast to their view classes
                                          // and initialised first. For those two, finishCallBack
                                          // reaches the caller only when F_Init reports back, and
                                          // it receives the window F_Init passes. Every other type
                                          // calls finishCallBack at once with the new window. A
                                          // null finishCallBack is allowed on all paths.
                                          if (goWin.F_GetWinType() == EM_WinType.WinRing)
                                          {
                                              WinRingView ringView = (WinRingView)goWin;
                                              ringView.F_Init(delegate (BaseWindow v)
                                              {
                                                  if (finishCallBack != null)
                                                      finishCallBack(v);
                                              });
                                          }
                                          else if (goWin.F_GetWinType() == EM_WinType.WinDragon)
                                          {
                                              WinDragonView dragonView = (WinDragonView)goWin;
                                              dragonView.F_Init(delegate (BaseWindow v)
                                              {
                                                  if (finishCallBack != null)
                                                      finishCallBack(v);
                                              });
                                          }
                                          else if (finishCallBack != null)
                                              finishCallBack(goWin);
                                      }
                                      else
                                      {
                                          // A rejected window is destroyed, not pooled, and never
                                          // enters m_WinDic; finishCallBack is not called. Any
                                          // full-screen setup done before the load is rolled
                                          // back here.
                                          Debuger.LogError(pWinType + "界面检查发现不满足开启条件");
                                          if (isFullScreen)
                                              UndoFullScreenOpen();
                                          Destroy(goObj);
                                          return;
                                      }
                                  }
                                  else
                                  {
                                      // Reached when the prefab root lacks UIPanel or BaseWindow.
                                      // It is handled like a rejected window: logged, full-screen
                                      // setup rolled back, object destroyed, and no callback.
                                      Debuger.LogError(pWinType + "界面没有继承自baseWin或没有UIPanel");
                                      if (isFullScreen)
                                          UndoFullScreenOpen();
                                      Destroy(goObj);
                                      return;
                                  }
                              }, isAsync);
        }
        
        /// <summary>
        /// Runs the top-window effect that F_ShowWin deferred to a timer. It does nothing if the
        /// type is no longer registered, for example when the window was closed before the timer
        /// fired.
        /// </summary>
        public void F_ShowTopWinEffect(EM_WinType winType)
        {
            BaseWindow win = null;
            if (m_WinDic.TryGetValue(winType, out win))
            {
                win.F_ShowTopWindowEffect();
            }
        }

        /// <summary>
        /// Reverses one full-screen open. The scene camera and main UI come back only when the last
        /// full-screen window is gone. Example: with two full-screen windows open the count is 2.
        /// Closing one leaves 1 and restores nothing. Closing the second reaches 0, re-enables the
        /// camera's UI culling mask and the camera, and shows the main UI.
        /// </summary>
        private void UndoFullScreenOpen()
        {
            m_FullScreenUICount--;
            if (m_FullScreenUICount <= 0)
            {
                if (null != BattleMgr.GetInstance().V_AllViewMgr.V_SceneCameraMgr)
                {
                    BattleMgr.GetInstance().V_AllViewMgr.V_SceneCameraMgr.F_SetScenceCameraUICullingMask(true);
                    BattleMgr.GetInstance().V_AllViewMgr.V_SceneCameraMgr.F_SetScenceCameraActive(true);
                }
                ShowMainUI(true);
                // Clamps the counter so that an extra call made at zero still restores the scene
                // but cannot leave a negative count for the next open. Example: count 0 becomes
                // -1, the restore runs, and the count is set back to 0.
                m_FullScreenUICount = 0;
            }
        }


        /// <summary>
        /// 关闭窗口
        /// </summary>
        public void F_RemoveWinType(EM_WinType winType)
        {
            // Closes a registered window. An unknown or already closed type is ignored without any
            // log.
            BaseWindow needToCloseWin = null;
            if (m_WinDic.TryGetValue(winType, out needToCloseWin))
            {
                // Full-screen bookkeeping is reversed first, while the window is still in
                // m_WinDic, so ShowMainUI and the camera restore run before the entry is removed.
                if (needToCloseWin.V_IsNeedToCloseMainCamera)
                { 
                    UndoFullScreenOpen();
                }
                // The entry is removed before F_OnCloseToDo runs. Any search of m_WinDic made from
                // inside that call, such as FindTopOpenWin or FindOpenWinMaxDepth, already sees
                // the window as closed. A repeated F_RemoveWinType for this type does nothing.
                m_WinDic.Remove(winType);
                needToCloseWin.F_OnCloseToDo();
                // The WinArApp GameObject is released after a short timer instead of at once. Its
                // map entry and close hook have already been handled above, so only the pooling or
                // destruction waits.
                if (winType == EM_WinType.WinArApp)
                {
                    Core.Timer.TimerHeap.AddTimer(50, 0, () =>
                    {
                        // Unity's overloaded null test also reports a destroyed component as null.
                        // If the window's object was destroyed during the delay, the release is
                        // skipped.
                        if (needToCloseWin != null)
                        {
                            if (needToCloseWin.UsePool)
                            {
                                // A pooled window goes back to EntityPool under the same path
                                // string that F_ShowWin passed to F_GetAssetAndCheckPool when
                                // loading it.
                                MU.Manager.EntityPool.GetInstance().CheckIn(needToCloseWin.gameObject, needToCloseWin.V_PrefabPath, false);
                            }
                            else
                            {
                                Destroy(needToCloseWin.gameObject);
                            }
                        }
                    });
                }
                else
                {
                    // The same pooled-or-destroyed choice is made here, at once, for every type
                    // other than WinArApp.
                    if (needToCloseWin.UsePool)
                    {
                        MU.Manager.EntityPool.GetInstance().CheckIn(needToCloseWin.gameObject, needToCloseWin.V_PrefabPath, false);
                    }
                    else
                    {
                        Destroy(needToCloseWin.gameObject);
                    }
                }
            }
        }

        /// <summary>
        /// 强制设置窗口深度为全屏窗口下，主要为已知关闭窗口使用，如战斗打开战报窗口。
        /// </summary>
        public void F_SetUnderFullScreenWin(EM_WinType pWinType)
        {
            // Returns early, leaving the window's depth untouched, when no full-screen window is
            // counted and neither WinRing nor WinDragon is open.
            if (m_FullScreenUICount <= 0 && !m_WinDic.ContainsKey(EM_WinType.WinRing) && !m_WinDic.ContainsKey(EM_WinType.WinDragon))
                return;
            if (m_WinDic.ContainsKey(pWinType))
            {
                BaseWindow goWin = m_WinDic[pWinType];
                if (goWin != null)
                {
                    UIPanel goPanel = goWin.gameObject.GetComponent<UIPanel>();
                    // A window without a UIPanel on its root is left where it is.
                    if (goPanel != null)
                    {
                        // Starts at 999. That value is kept as the result if no qualifying window
                        // has a UIPanel.
                        int minFullScreenPanelDepth = 999;
                        foreach (var win in m_WinDic)
                        {
                            // Qualifying windows are the masked ones, opened full-screen, plus
                            // WinRing and WinDragon whatever their mask flag. The target window
                            // itself is included if it qualifies.
                            if (win.Value.V_IsShowMask || win.Key == EM_WinType.WinRing || 
                                win.Key == EM_WinType.WinDragon)
                            {
                                UIPanel fullScreenWinPanel = win.Value.GetComponent<UIPanel>();
                                if (fullScreenWinPanel != null && fullScreenWinPanel.depth < minFullScreenPanelDepth)
                                {
                                    // The running minimum stores a value four below the qualifying
                                    // panel's depth, and later panels are compared against that
                                    // reduced value. Example: qualifying depths 50 then 30 give
                                    // 46, then 26.
                                    minFullScreenPanelDepth = fullScreenWinPanel.depth - 4;
                                }
                            }
                        }
                        // The window's panels are then renumbered from this base as in F_ShowWin.
                        // With base 26 and two panels they get 27 and 28, both below the panel at
                        // 30. V_NowPanelDepth is reset as well, so FindOpenWinMaxDepth and
                        // FindTopOpenWin use the lowered value afterwards.
                        goPanel.depth = minFullScreenPanelDepth;
                        goWin.V_PanelDepth = OrderPanelDepth(goPanel.gameObject, goPanel.depth);
                        goWin.V_NowPanelDepth = goWin.V_PanelDepth;
                    }

                }
            }
        }

        /// <summary>
        /// 主UI界面显示及顶层窗口数减少
        /// </summary>
        /// <param name="pShow"></param>
        private void ShowMainUI(bool pShow)
        {
            
            // Acts only when MainUIView is open and its component is a MainUIView. Otherwise the
            // request is dropped, and nothing is remembered for when the main UI opens later.
            if (m_WinDic.ContainsKey(EM_WinType.MainUIView))
            {
                MainUIView mainUI = m_WinDic[EM_WinType.MainUIView] as MainUIView;
                if (mainUI != null)
                {
                    mainUI.F_ShowSelf(pShow);
                }
            }
        }

        /// <summary>
        /// 关闭全部打开的窗口
        /// </summary>
        public void F_CloseAllWin()
        {
            // Works on a copy of the keys, because F_RemoveWinType removes entries from m_WinDic
            // and enumerating the dictionary while removing would throw. Each full-screen window
            // closed this way lowers the counter through the normal close path.
            List<EM_WinType> winList = new List<EM_WinType>(m_WinDic.Keys);
            for (int i = 0; i < winList.Count; i++)
            {
                F_RemoveWinType(winList[i]);
            }
        }

        /// <summary>
        /// 关闭传入的所有窗口以外的窗口
        /// </summary>
        public void F_CloseOpenWin(EM_WinType[] NotCloseWinList)
        {
            // Selection and closing are done in two separate passes over a key snapshot, for the
            // same reason as in F_CloseAllWin.
            List<EM_WinType> winList = new List<EM_WinType>(m_WinDic.Keys);
            List<EM_WinType> needRemoveWin = new List<EM_WinType>();
            for (int i = 0; i < winList.Count; i++)
            {
                bool canRemove = true;
                // A null NotCloseWinList keeps nothing, so every open window is closed. Windows
                // still loading are not in m_WinDic and survive either way.
                if (NotCloseWinList != null)
                {
                    for (int s = 0; s < NotCloseWinList.Length; s++)
                    {
                        if (winList[i] == NotCloseWinList[s])
                        {
                            canRemove = false;
                            break;
                        }
                    }
                }
                if (canRemove)
                {
                    needRemoveWin.Add(winList[i]);
                }
            }
            for (int i = 0; i < needRemoveWin.Count; i++)
            {
                F_RemoveWinType(needRemoveWin[i]);
            }
        }

        /// <summary>
        /// Returns the open window of a type, or null when it is not open. A window still loading
        /// also yields null.
        /// </summary>
        public BaseWindow F_GetWinByType(EM_WinType winType)
        {
            if (m_WinDic.ContainsKey(winType))
            {
                return m_WinDic[winType];
            }
            return null;
        }

        /// <summary>
        /// 用于剧情，在剧情中隐藏了外面所有的其它窗口
        /// </summary>
        /// <param name="pIsShow"></param>
        public void F_SetAllWindowShow(bool pIsShow)
        {
            // Only toggles GameObject activity. m_WinDic, the full-screen counter, the camera and
            // the depths stay as they are, so a hidden window still counts as open for every other
            // method here.
            List<EM_WinType> winList = new List<EM_WinType>(m_WinDic.Keys);
            for (int i = 0; i < winList.Count; i++)
            {
                // WinUIGuideView is left in its current state whichever way the other windows are
                // switched.
                if (winList[i] == EM_WinType.WinUIGuideView)
                    continue;
                BaseWindow win = m_WinDic[winList[i]];
                if (null != win)
                {
                    win.gameObject.SetActive(pIsShow);
                }
            }
        }

        private void InitPanelResPath()
        {
        }

        /// <summary>
        /// 显示附属在窗口上的窗口内页签窗口，参数为附属的Panel物体或者路径。
        /// </summary>
        /// <param name="pInWin"></param>
        /// <param name="pPanelObj"></param>
        /// <param name="PanelPath"></param>
        /// <param name="callback"></param>
        public void F_ShowTabPanel(EM_WinType pInWin, GameObject pPanelObj, string PanelPath,
            Action<UnityEngine.Object> callback, bool bShow = true)
        {
            // Attaches a tab panel to an open host window, either from an existing object, which
            // is cloned, or from a prefab path, which is loaded. The callback receives the tab
            // object only when InitTabPanel accepts it.
            if (m_WinDic.ContainsKey(pInWin))
            {
                if (pPanelObj != null)
                {
                    // Instantiate makes an unparented copy and leaves pPanelObj untouched; the
                    // copy's active state follows bShow.
                    GameObject tabPanelGo = GameObject.Instantiate(pPanelObj);
                    tabPanelGo.SetActive(bShow);
                    if (InitTabPanel(pInWin, tabPanelGo) && callback != null)
                        callback(tabPanelGo);
                }
                else if (PanelPath != string.Empty)
                {

                    // The host window may close before this load completes, which is why
                    // InitTabPanel checks m_WinDic again instead of relying on the check above.
                    AssetManager.GetInstance().F_GetAsset(PanelPath, delegate (UnityEngine.Object TabObj)
                    {
                        GameObject tabPanelGo = TabObj as GameObject;
                        // The loaded object is always set inactive, whatever bShow says, so a
                        // caller using a path must activate the tab itself in the callback.
                        tabPanelGo.SetActive(false);
                        if (InitTabPanel(pInWin, tabPanelGo) && callback != null)
                            callback(tabPanelGo);
                    }, true);
                }
                else
                {
                    // Neither an object nor a non-empty path was given, so nothing is loaded and
                    // the callback is not called.
                    Debuger.LogError("窗口:" + pInWin + "Panel预制为空");
                }
            }
            else
            {
                Debuger.LogError("窗口已经不存在:" + pInWin);
            }
        }

        /// <summary>
        /// Prepares a tab object so that its widgets draw just above the host window's panel depth.
        /// It returns false, and destroys the tab, when the host is gone or the tab has no
        /// BaseTabPanel.
        /// </summary>
        private bool InitTabPanel(EM_WinType pInWin, GameObject tabPanelGo)
        {
            if (m_WinDic.ContainsKey(pInWin))
            {
                UIPanel unuseGopanel = tabPanelGo.GetComponent<UIPanel>();
                if (null != unuseGopanel)
                {
                    // The tab's own root UIPanel is removed with DestroyImmediate rather than
                    // Destroy. That way it is gone before OrderPanelDepth calls
                    // GetComponentsInChildren below. A deferred Destroy would leave the panel in
                    // place for this frame, and it would be renumbered too.
                    DestroyImmediate(unuseGopanel);
                }
                UIWidget goWidget = tabPanelGo.GetComponent<UIWidget>();
                if (null == goWidget)
                {
                    // A UIWidget is added when missing so the tab root has a depth that can be
                    // set.
                    goWidget = tabPanelGo.AddComponent<UIWidget>();
                }
                // Example: a host V_PanelDepth of 25 gives the tab widget depth 26.
                goWidget.depth = m_WinDic[pInWin].V_PanelDepth + 1;
                BaseTabPanel tabPanel = tabPanelGo.GetComponent<BaseTabPanel>();
                if (tabPanel != null)
                {
                    // Nested panels left in the tab are numbered from the widget depth. Two of
                    // them get 27 and 28, making V_PanelDepth 28; with none, V_PanelDepth stays
                    // 26.
                    tabPanel.V_PanelDepth = OrderPanelDepth(tabPanelGo, goWidget.depth);
                    // The host is told only when the tab reaches above the host's current
                    // V_NowPanelDepth. With a host V_NowPanelDepth of 25, both 28 and 26 from the
                    // example call F_ShowTabCountDepth.
                    if (tabPanel.V_PanelDepth > m_WinDic[pInWin].V_NowPanelDepth)
                    {
                        m_WinDic[pInWin].F_ShowTabCountDepth(tabPanel.V_PanelDepth);
                    }
                    return true;
                }
                else
                {
                    Debuger.LogError("资源里面没有BaseTabPanel");
                    // A tab object that fails is destroyed here, so callers never receive it.
                    Destroy(tabPanelGo);
                }
            }
            else
            {
                Debuger.LogError("依赖窗口已被删掉:" + pInWin);
                Destroy(tabPanelGo);
            }
            return false;
        }

        /// <summary>
        /// Returns the registered window with the highest V_NowPanelDepth, or null when none is
        /// open. The comparison is strict, so of two windows at the same depth the one enumerated
        /// first is kept. Dictionary enumeration order is not a guaranteed ordering.
        /// </summary>
        public BaseWindow FindTopOpenWin()
        {
            var enumerator = m_WinDic.GetEnumerator();
            // Starting from int.MinValue means a window with a negative depth can still be
            // returned, unlike FindOpenWinMaxDepth, which floors at 0.
            int topOpenWinShowDepth = int.MinValue;
            BaseWindow openWindow = null;
            while (enumerator.MoveNext())
            {
                BaseWindow baseWin = enumerator.Current.Value;
                if (baseWin != null)
                {
                    if (topOpenWinShowDepth < baseWin.V_NowPanelDepth)
                    {
                        topOpenWinShowDepth = baseWin.V_NowPanelDepth;
                        openWindow = baseWin;
                    }
                }
            }
            enumerator.Dispose();
            return openWindow;
        }

        /// <summary>
        /// 遍历顶层gameObject下面的子类panel，对其进行深度设定。
        /// </summary>
        /// <param name="pOrderObj">需要遍历的顶层对象。</param>
        /// <param name="pStartDepth">在该起始深度+enum对象的相对深度等于窗口深度，默认设为窗口起始深度</param>
        /// <returns></returns>
        private int OrderPanelDepth(GameObject pOrderObj, int pStartDepth)
        {
            // Returns the last depth it assigned. Every UIPanel under pOrderObj, including
            // inactive ones and one on pOrderObj itself, gets a consecutive depth from pStartDepth
            // + 1, in the order GetComponentsInChildren returns them. Example: start 10 with three
            // panels gives 11, 12 and 13 and returns 13. With no panels, 10 is returned unchanged.
            int lastOrderDepth = pStartDepth;
            Component[] AllpanelInObj = pOrderObj.GetComponentsInChildren(typeof(UIPanel), true);
            for (int i = 0; i < AllpanelInObj.Length; i++)
            {
                lastOrderDepth++;
                (AllpanelInObj[i] as UIPanel).depth = lastOrderDepth;
            }
            return lastOrderDepth;
        }

        /// <summary>
        /// Highest depth among UIPanels on obj and its ancestors, inactive ones included; child
        /// objects are not searched. The result never falls below 0, and a null obj gives 0.
        /// </summary>
        private int GetObjectMaxPanelDepth(GameObject obj)
        {
            int maxOpenWinDepth = 0;
            if (obj != null)
            {
                UIPanel[] allOpenWinPanel = obj.GetComponentsInParent<UIPanel>(true);
                for (int i = 0; i < allOpenWinPanel.Length; i++)
                {
                    if (allOpenWinPanel[i].depth > maxOpenWinDepth)
                    {
                        maxOpenWinDepth = allOpenWinPanel[i].depth;
                    }
                }
            }
            return maxOpenWinDepth;
        }

        /// <summary>
        /// Highest V_NowPanelDepth among registered windows, with 0 as the floor. The first window
        /// F_ShowWin opens therefore gets root depth 1, or 2 if it is full-screen. Unity's null
        /// test skips any entry whose window object was destroyed outside this class.
        /// </summary>
        private int FindOpenWinMaxDepth()
        {
            List<EM_WinType> winList = new List<EM_WinType>(m_WinDic.Keys);
            int maxOpenWinDepth = 0;
            int nowOpenWinDepth = 0;
            for (int i = 0; i < winList.Count; i++)
            {
                if (m_WinDic[winList[i]] != null)
                {
                    nowOpenWinDepth = m_WinDic[winList[i]].V_NowPanelDepth;
                    if (nowOpenWinDepth > maxOpenWinDepth)
                    {
                        maxOpenWinDepth = nowOpenWinDepth;
                    }
                }
            }
            return maxOpenWinDepth;
        }

        #endregion

    }
}
