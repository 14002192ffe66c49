/*
 * Keeps one shared instance of each game configuration table, plus a store of global values set by
 * the server. GetInstance builds the manager on first use. F_CreatDBConnect then runs
 * CreatConfigDB, which calls F_InitConfigInfo on most tables one after another in a fixed order
 * and finally empties the global store. The settings table is loaded apart from the rest through
 * F_CreateSettingConfigDB, and F_CloseDBConnect runs CleanConfigDB so the tables unload unused
 * data. Global values are kept as strings and parsed on every read by typed getters, which return
 * false or 0 when a key is missing or does not parse.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
using MU.Define;
using System.Security.Cryptography;
using ICSharpCode.SharpZipLib.Zip;
using MU.Data.Config;

namespace MU.Manager
{
    public class DBMgr
    {
        /// <summary>
        /// Holds the one manager handed out by GetInstance; it stays null until the first call.
        /// </summary>
        private static DBMgr _instance;

        /// <summary>
        /// The first call constructs the manager, and with it every table field below through their
        /// initializers. Later calls return that same object, so all callers share the same tables
        /// and global values. Constructing it calls F_InitConfigInfo on no table; that happens only
        /// through F_CreatDBConnect and F_CreateSettingConfigDB.
        /// </summary>
        public static DBMgr GetInstance()
        {
            if (_instance == null)
            {
                _instance = new DBMgr();
            }

            return _instance;
        }
        /// <summary>
        /// Each table object is public, so other code reads it straight from the manager. Most of
        /// them are loaded by CreatConfigDB and unloaded by CleanConfigDB, so a new table needs a
        /// field here plus a call in both methods to be loaded and released with the others.
        /// </summary>
        public CGemStoneConfigDB		V_GemStoneDB				= new CGemStoneConfigDB();
        public CShopConfigDB			V_ShopConfigDB				= new CShopConfigDB();
        public MapConfigDB				V_MapConfigDB				= new MapConfigDB();
        public CItemConfigDB			V_ItemConfigDB				= new CItemConfigDB();
        public CEffectConfigDB			V_EffectConfigDB			= new CEffectConfigDB();
        public CSkillConfigDB			V_SkillConfigDB				= new CSkillConfigDB();
        /// <summary>
        /// V_SoulAttrDB (CSoulAttrDB) and V_SoulAttributeDB (CSoulAttributeConfigDB) further down
        /// are separate types with their own load and unload calls, so pick the one whose data is
        /// meant.
        /// </summary>
        public CSoulAttrDB				V_SoulAttrDB				= new CSoulAttrDB();
        public CStrongConfigDB			V_CStrongConfigDB			= new CStrongConfigDB();
        public CTeamConfigDB			V_TeamConfigDB				= new CTeamConfigDB();
        public CNpcConfigDB				V_NpcConfigDB				= new CNpcConfigDB();
        public CTaskConfigDB			V_TaskConfigDB				= new CTaskConfigDB();		
        public CRandNameConfigDB		V_RandNameConfigDB			= new CRandNameConfigDB();
        public CRecommendBuildConfigDB	V_RecommendBuildConfigDB	= new CRecommendBuildConfigDB();
        /// <summary>
        /// Loaded by F_CreateSettingConfigDB, not by CreatConfigDB, so F_CreatDBConnect never calls
        /// its F_InitConfigInfo.
        /// </summary>
        public CSettingConfigDB			V_SettingConfigDB			= new CSettingConfigDB();
        public CSystemSettingConfigDB   V_SystemSettingConfigDb     = new CSystemSettingConfigDB();
        public CCrossServerConfigDB		V_CrossServerConfigDB		= new CCrossServerConfigDB();
        public CSystemmessageConfigDB	V_SystemmessageConfigDB		= new CSystemmessageConfigDB();
        public CHouseConfigDB			V_HouseConfigDB				= new CHouseConfigDB();
        public CVIPConfigDB				V_CVIPConfigDB				= new CVIPConfigDB();
        public CCompoundConfigDB		V_CompoundDB				= new CCompoundConfigDB();
        /// <summary>
        /// V_ArtifactConfigDB and V_NewArtifactDB further down are separate tables of different
        /// types, each loaded and unloaded on its own.
        /// </summary>
        public CArtifactConfigDB		V_ArtifactConfigDB			= new CArtifactConfigDB();
        public CGlobalConfigDB			V_CGlobalConfigDB			= new CGlobalConfigDB();
        public CEudemonCofigDB			V_EudemonCofigDB			= new CEudemonCofigDB();
        public CBooksConfigDB			V_BookConfigDB				= new CBooksConfigDB();
        public CCharacterConfigDB		V_CCharacterConfigDB		= new CCharacterConfigDB();
        public CAuctionConfigDB			V_AuctionConfigDB			= new CAuctionConfigDB();
        public CLotteryShowConfigDb		V_CLotteryShowConfigDb		= new CLotteryShowConfigDb();
        public CMonsterBossConfigDB		V_MonsterBossConfigDB		= new CMonsterBossConfigDB();
        public CGuildConfigDB			V_GuildConfigDB				= new CGuildConfigDB();		
        /// <summary>
        /// V_TitleConfigDB (CTitleConfigDB) and V_NewTitleDB (CNewTitleConfigDB) are separate
        /// tables, each with its own load and unload call.
        /// </summary>
        public CTitleConfigDB			V_TitleConfigDB				= new CTitleConfigDB();
        public CDungeonConfigDB			V_DungeonConfigDB			= new CDungeonConfigDB();
        public CDungeonPrisonConfigDB	V_DungeonPrisonConfigDB		= new CDungeonPrisonConfigDB();
        public CSoulConfigDB			V_SoulConfigDB				= new CSoulConfigDB();
        public CAutoSellConfigDB		V_AutoSellDB				= new CAutoSellConfigDB();
        public GMConfigDB				V_GMConfigDB				= new GMConfigDB();
        public RuneConfigDB				V_RuneConfigDB				= new RuneConfigDB();
        public CAchievementConfigDB		V_AchieveConfigDB           = new CAchievementConfigDB();
        public FunctionOpenConfigDB		V_FunctionOpenConfigDB		= new FunctionOpenConfigDB();
        public GuideConfigDB			V_GuideConfigDB				= new GuideConfigDB();
        public CSoundConfigDB			V_SoundConfigDB				= new CSoundConfigDB();
        public CWarningConfigDB			V_WarningConfigDB			= new CWarningConfigDB();
        /// <summary>
        /// ActivityConfigDB here is a different type from CActivityConfigDB, which backs
        /// V_ActivityOpenConfigDB; both are loaded.
        /// </summary>
        public ActivityConfigDB V_ActivityConfigDB = new ActivityConfigDB();
        public CRingConfigDB V_RingConfigDB = new CRingConfigDB();
        public SoulEquipConfigDB V_SoulEquipConfigDB = new SoulEquipConfigDB();
        public CPlotConfigDB V_PlotConfigDB = new CPlotConfigDB();
        /// <summary>
        /// CDiamondConfigDB here and DiamondConfigDB behind V_DiamondDB are different types, each
        /// with its own load and unload call.
        /// </summary>
        public CDiamondConfigDB V_DiamondConfigDB = new CDiamondConfigDB();
        public CAngmarExpDB V_AngmarConfigDB = new CAngmarExpDB();
        public CChangeJobShowDB V_JobShowConfigDB = new CChangeJobShowDB();
        public CSoulAwakeningDB V_SoulAwakeningDB = new CSoulAwakeningDB();
        public CSignConfigDB V_SignConfigDB = new CSignConfigDB();

        public CDynamicMapBlockConfigDB V_DynamicMapBlockConfigDB = new CDynamicMapBlockConfigDB();
        public CActivityButtonConfigDB V_MainUIButtonConfigDB = new CActivityButtonConfigDB();
        public CHawkeyeConfigDB V_HawkeyeConfigDB = new CHawkeyeConfigDB();

        public CHoldEventConfig V_HoldEvent = new CHoldEventConfig();
        public CollectWordDB V_CollectWordDB = new CollectWordDB();
        public CActivityConfigDB V_ActivityOpenConfigDB = new CActivityConfigDB();
        public CSincereWordsConfigDB V_SincereWordsConfigDB = new CSincereWordsConfigDB();
        public CMonsterTalkConfigDB V_MonsterTalkConfigDB = new CMonsterTalkConfigDB();
        public CRingChapterConfigDB V_RingChapterConfigDB = new CRingChapterConfigDB();
        public EventSoundConfigDB V_EventSoundConfigDB = new EventSoundConfigDB();
        public FunctionForeShowConfigDB V_FunctionForeShowConfigDb = new FunctionForeShowConfigDB();

        public RingActivityConfigDB V_RingActivityConfigDB = new RingActivityConfigDB();
        public CBattleExpConfigDB V_BattleExpConfigDB = new CBattleExpConfigDB();

        public CTreasureDB V_TreasureDB = new CTreasureDB();

        public CFirstChargeDB V_FirstChargeDB = new CFirstChargeDB();
        public CEquipExchangeDB V_EquipExchangeDB = new CEquipExchangeDB();
        public CBuyGiftConfigDB V_BuyGiftDB = new CBuyGiftConfigDB();

        public CNewTitleConfigDB V_NewTitleDB = new CNewTitleConfigDB();
        public CSoulAttributeConfigDB V_SoulAttributeDB = new CSoulAttributeConfigDB();

        public CCRetrieveConfigDB V_RetriveDB = new CCRetrieveConfigDB();

        public CHaiConfigDB V_HaiDB = new CHaiConfigDB();
        public CCollectActivityDB V_CollectActivityDB = new CCollectActivityDB();
        public CJobConvertDB V_JobConvertDB = new CJobConvertDB();

        public CMagicianAtivityDB V_MageActivityDB = new CMagicianAtivityDB();
        public CCFashionAttributeConfigDb V_FashionAttributeDB = new CCFashionAttributeConfigDb();
        public CCFashionWardrobeConfigDb V_FashionWardrobeDB = new CCFashionWardrobeConfigDb();

        public CARFuctionConfigDB V_ArFunctionDB = new CARFuctionConfigDB();
        public DiamondConfigDB V_DiamondDB = new DiamondConfigDB();
        public CNewArtifactConfigDB V_NewArtifactDB = new CNewArtifactConfigDB();
        public CTotemConfigDB V_TotemConfigDB = new CTotemConfigDB();
        public CAppstoreEvaluateConfigDB v_AppstoreEvaluateDB = new CAppstoreEvaluateConfigDB();

        public CAnswerRewardConfigDB V_AnswerRewardDB = new CAnswerRewardConfigDB();
        public CInterserverAnswerConfigDB v_InterserverAnswerDB = new CInterserverAnswerConfigDB();
        public CHorseSkillConfigDB V_HorseSkillConfigDB = new CHorseSkillConfigDB();
        public CSpringFesActivityConfigDB V_SpringFestivalCfgDB = new CSpringFesActivityConfigDB();

        public ShieldConfigDB V_ShieldConfigDB = new ShieldConfigDB();
        public CHorcruxConfigDB V_HorcruxConfigDB = new CHorcruxConfigDB();
        public CPuppetConfigDB V_PuppetConfigDB = new CPuppetConfigDB();
        public CEquipRuleDB v_EquipRuleDB = new CEquipRuleDB();
        public CEragonGradeDB V_EragonGradeDB = new CEragonGradeDB();
        public CEragonSkillDB V_EragonSkillDB = new CEragonSkillDB();
        public CMineTaskConfigDB V_MineTaskConfigDB = new CMineTaskConfigDB();
        public CCreateRoleDB V_CreateRoleDB = new CCreateRoleDB();
        public CTitansWarConfigDB V_TitansWarDB = new CTitansWarConfigDB();
        public CTalismanConfigDB V_TalismanDB = new CTalismanConfigDB();
        public CWelfareHallConfigDB V_WelfareHallDB = new CWelfareHallConfigDB();
        public CBlessExpConfigDB V_BlessExpConfigDB = new CBlessExpConfigDB();
        public CBlessLevelConfigDB V_BlessLevelConfigDB = new CBlessLevelConfigDB();

        /// <summary>
        /// Server-set global values keyed by EM_GlobalDataType and stored as raw strings; the typed
        /// getters parse on every call instead of caching a result. A key holds at most one value,
        /// the last one set. The store is emptied by CreatConfigDB and by F_ClearGlobalVal.
        /// </summary>
        private Dictionary<EM_GlobalDataType, string> m_GlobalData = new Dictionary<EM_GlobalDataType, string>();

        private string m_DBPath; 

        /// <summary>
        /// The body opens nothing itself: it only runs CreatConfigDB, so calling it a second time
        /// calls F_InitConfigInfo again on each table listed there and also wipes all stored global
        /// values.
        /// </summary>
        public void F_CreatDBConnect()
        {
            CreatConfigDB();
        }
        /// <summary>
        /// Loads only V_SettingConfigDB and leaves the other tables and the global values alone, so
        /// it can be called independently of F_CreatDBConnect.
        /// </summary>
        public void F_CreateSettingConfigDB()
        {
            V_SettingConfigDB.F_InitConfigInfo();
        }
        // Close the Database
        public void F_CloseDBConnect()
        {
            // Only asks the tables to unload unused data; the manager instance and m_GlobalData
            // are kept, so server values survive a close and are dropped only by the next
            // F_CreatDBConnect or F_ClearGlobalVal.
            CleanConfigDB();
        }

        // 初始化静态表
        void CreatConfigDB()
        {         	
			// These calls run in exactly this order, one at a time. If any F_InitConfigInfo
			// throws, nothing here catches it, so the tables after it are not initialized by this
			// call and the global store is not cleared.
			V_MapConfigDB.F_InitConfigInfo();
            V_GuideConfigDB.F_InitConfigInfo();
			V_ItemConfigDB.F_InitConfigInfo();
			V_SkillConfigDB.F_InitConfigInfo();
			V_EffectConfigDB.F_InitConfigInfo();
			V_TeamConfigDB.F_InitConfigInfo();
			V_NpcConfigDB.F_InitConfigInfo();
            V_CrossServerConfigDB.F_InitConfigInfo();
            V_SoulAttrDB.F_InitConfigInfo();
            V_TaskConfigDB.F_InitConfigInfo();
            V_CStrongConfigDB.F_InitConfigInfo();
            V_RecommendBuildConfigDB.F_InitConfigInfo();
            V_SystemmessageConfigDB.F_InitConfigInfo();
            V_HouseConfigDB.F_InitConfigInfo();
            V_CVIPConfigDB.F_InitConfigInfo();
            V_CompoundDB.F_InitConfigInfo();
            V_FirstChargeDB.F_InitConfigInfo();
            V_HoldEvent.F_InitConfigInfo();
            V_ArtifactConfigDB.F_InitConfigInfo();
            V_CGlobalConfigDB.F_InitConfigInfo();
            V_EudemonCofigDB.F_InitConfigInfo();
            V_ShopConfigDB.F_InitConfigInfo();
            V_BookConfigDB.F_InitConfigInfo();
            V_CCharacterConfigDB.F_InitConfigInfo();
            V_AuctionConfigDB.F_InitConfigInfo();
            V_GemStoneDB.F_InitConfigInfo(); 
            V_CLotteryShowConfigDb.F_InitConfigInfo();

            V_GuildConfigDB.F_InitConfigInfo();
            V_TitleConfigDB.F_InitConfigInfo();
            V_DungeonPrisonConfigDB.F_InitConfigInfo();
            V_DungeonConfigDB.F_InitConfigInfo();
            
            V_SoulConfigDB.F_InitConfigInfo();
            V_AutoSellDB.F_InitConfigInfo();
            V_AchieveConfigDB.F_InitConfigInfo();
            V_FunctionOpenConfigDB.F_InitConfigInfo();
            V_SoundConfigDB.F_InitConfigInfo();
            V_WarningConfigDB.F_InitConfigInfo();
        V_ActivityConfigDB.F_InitConfigInfo();
        V_RingConfigDB.F_InitConfigInfo();
        V_SoulEquipConfigDB.F_InitConfigInfo();
        V_PlotConfigDB.F_InitConfigInfo();
        V_DiamondConfigDB.F_InitConfigInfo();
        V_JobShowConfigDB.F_InitConfigInfo();

        V_SoulAwakeningDB.F_InitConfigInfo();
        V_SignConfigDB.F_InitConfigInfo();

        V_DynamicMapBlockConfigDB.F_InitConfigInfo();
        V_MainUIButtonConfigDB.F_InitConfigInfo();
        V_HawkeyeConfigDB.F_InitConfigInfo();
            
        V_SincereWordsConfigDB.F_InitConfigInfo();
        V_ActivityOpenConfigDB.F_InitConfigInfo();
        V_BattleExpConfigDB.F_InitConfigInfo();
        V_CollectWordDB.F_InitConfigInfo();
        V_MonsterTalkConfigDB.F_InitConfigInfo();
        V_RingChapterConfigDB.F_InitConfigInfo();
        V_EventSoundConfigDB.F_InitConfigInfo();
        V_SystemSettingConfigDb.F_InitConfigInfo();
        V_MonsterBossConfigDB.F_InitConfigInfo();
        V_FunctionForeShowConfigDb.F_InitConfigInfo();
        
        V_RingActivityConfigDB.F_InitConfigInfo();
        V_AngmarConfigDB.F_InitConfigInfo();

        V_TreasureDB.F_InitConfigInfo();
        V_EquipExchangeDB.F_InitConfigInfo();
        V_BuyGiftDB.F_InitConfigInfo();
        V_NewTitleDB.F_InitConfigInfo();

        V_SoulAttributeDB.F_InitConfigInfo();

        V_RetriveDB.F_InitConfigInfo();
        V_HaiDB.F_InitConfigInfo();
        V_JobConvertDB.F_InitConfigInfo();

        V_FashionAttributeDB.F_InitConfigInfo();
        V_FashionWardrobeDB.F_InitConfigInfo();
        V_CollectActivityDB.F_InitConfigInfo();
        V_MageActivityDB.F_InitConfigInfo();
        V_ArFunctionDB.F_InitConfigInfo();
        V_DiamondDB.F_InitConfigInfo();
            V_NewArtifactDB.F_InitConfigInfo();
            v_AppstoreEvaluateDB.F_InitConfigInfo();
            V_TotemConfigDB.F_InitConfigInfo();

            V_AnswerRewardDB.F_InitConfigInfo();
            v_InterserverAnswerDB.F_InitConfigInfo();
            V_HorseSkillConfigDB.F_InitConfigInfo();
            V_SpringFestivalCfgDB.F_InitConfigInfo();

            V_ShieldConfigDB.F_InitConfigInfo();
            V_HorcruxConfigDB.F_InitConfigInfo();
            V_PuppetConfigDB.F_InitConfigInfo();
            v_EquipRuleDB.F_InitConfigInfo();
            V_EragonGradeDB.F_InitConfigInfo();
            V_EragonSkillDB.F_InitConfigInfo();
            V_MineTaskConfigDB.F_InitConfigInfo();
            V_CreateRoleDB.F_InitConfigInfo();
            V_TitansWarDB.F_InitConfigInfo();
            V_TalismanDB.F_InitConfigInfo();
            V_WelfareHallDB.F_InitConfigInfo();
            V_BlessExpConfigDB.F_InitConfigInfo();
            // Last table load. The clear that follows runs only after every load has returned and
            // drops every value stored earlier, so server values must be set with F_SetGlobalVal
            // after F_CreatDBConnect, not before it.
            V_BlessLevelConfigDB.F_InitConfigInfo();
            // 服务端发送数据，清空
            m_GlobalData.Clear();
            
        }
        /// <summary>
        /// 释放未使用静态表
        /// </summary>
        void CleanConfigDB()
        {
            // The unload order does not follow the load order. V_GuideConfigDB, V_AchieveConfigDB,
            // V_FunctionOpenConfigDB, V_WarningConfigDB, V_SincereWordsConfigDB and
            // V_BattleExpConfigDB are loaded in CreatConfigDB but get no call here, so this method
            // leaves them as they are.
            V_HouseConfigDB.F_UnLoadNoUseConfigInfo();
            V_MapConfigDB.F_UnLoadNoUseConfigInfo();
            V_ItemConfigDB.F_UnLoadNoUseConfigInfo();
            V_SkillConfigDB.F_UnLoadNoUseConfigInfo();
            V_EffectConfigDB.F_UnLoadNoUseConfigInfo();
            V_TeamConfigDB.F_UnLoadNoUseConfigInfo();
            V_NpcConfigDB.F_UnLoadNoUseConfigInfo();
            V_TaskConfigDB.F_UnLoadNoUseConfigInfo();
            V_CrossServerConfigDB.F_UnLoadNoUseConfigInfo();
            V_RecommendBuildConfigDB.F_UnLoadNoUseConfigInfo();
            V_SystemmessageConfigDB.F_UnLoadNoUseConfigInfo();
            V_HouseConfigDB.F_UnLoadNoUseConfigInfo();
            V_CVIPConfigDB.F_UnLoadNoUseConfigInfo();
            V_CompoundDB.F_UnLoadNoUseConfigInfo();
            V_ArtifactConfigDB.F_UnLoadNoUseConfigInfo();
            V_CGlobalConfigDB .F_UnLoadNoUseConfigInfo();
            V_EudemonCofigDB.F_UnLoadNoUseConfigInfo();
            V_ShopConfigDB.F_UnLoadNoUseConfigInfo();
            V_BookConfigDB.F_UnLoadNoUseConfigInfo();
            V_CCharacterConfigDB.F_UnLoadNoUseConfigInfo();
            V_CStrongConfigDB.F_UnLoadNoUseConfigInfo();
            V_AuctionConfigDB.F_UnLoadNoUseConfigInfo();
            V_GemStoneDB.F_UnLoadNoUseConfigInfo();
            V_CLotteryShowConfigDb.F_UnLoadNoUseConfigInfo();
            V_MonsterBossConfigDB.F_UnLoadNoUseConfigInfo();
            V_GuildConfigDB.F_UnLoadNoUseConfigInfo();          
            V_TitleConfigDB.F_UnLoadNoUseConfigInfo();
            V_DungeonPrisonConfigDB.F_UnLoadNoUseConfigInfo();
            V_DungeonConfigDB.F_UnLoadNoUseConfigInfo();

            V_SoulConfigDB.F_UnLoadNoUseConfigInfo();
            V_AutoSellDB.F_UnLoadNoUseConfigInfo();
            V_GuildConfigDB.F_UnLoadNoUseConfigInfo();
            V_SoundConfigDB.F_UnLoadNoUseConfigInfo();
            V_ActivityConfigDB.F_UnLoadNoUseConfigInfo();
            V_RingConfigDB.F_UnLoadNoUseConfigInfo();
            V_SoulEquipConfigDB.F_UnLoadNoUseConfigInfo();
            V_PlotConfigDB.F_UnLoadNoUseConfigInfo();
            V_DiamondConfigDB.F_UnLoadNoUseConfigInfo();
            V_JobShowConfigDB.F_UnLoadNoUseConfigInfo();
            V_SoulAwakeningDB.F_UnLoadNoUseConfigInfo();
            V_SignConfigDB.F_UnLoadNoUseConfigInfo();

            V_DynamicMapBlockConfigDB.F_UnLoadNoUseConfigInfo();
            V_MainUIButtonConfigDB.F_UnLoadNoUseConfigInfo();
            V_HawkeyeConfigDB.F_UnLoadNoUseConfigInfo();
            V_ActivityOpenConfigDB.F_UnLoadNoUseConfigInfo();
            V_MonsterTalkConfigDB.F_UnLoadNoUseConfigInfo();
            V_CollectWordDB.F_UnLoadNoUseConfigInfo();
            V_RingChapterConfigDB.F_UnLoadNoUseConfigInfo();
            V_EventSoundConfigDB.F_UnLoadNoUseConfigInfo();
            V_SystemSettingConfigDb.F_UnLoadNoUseConfigInfo();
            V_FunctionForeShowConfigDb.F_UnLoadNoUseConfigInfo();

            V_RingActivityConfigDB.F_UnLoadNoUseConfigInfo();
            V_AngmarConfigDB.F_UnLoadNoUseConfigInfo();
            V_TreasureDB.F_UnLoadNoUseConfigInfo();
            V_FirstChargeDB.F_UnLoadNoUseConfigInfo();
            V_SoulAttrDB.F_UnLoadNoUseConfigInfo();
            V_EquipExchangeDB.F_UnLoadNoUseConfigInfo();
            V_BuyGiftDB.F_UnLoadNoUseConfigInfo();

            // Unloaded with the others on close although it is loaded separately; to use it after
            // F_CloseDBConnect, call F_CreateSettingConfigDB again, since F_CreatDBConnect does
            // not load it.
            V_SettingConfigDB.F_UnLoadNoUseConfigInfo();

            V_NewTitleDB.F_UnLoadNoUseConfigInfo();
            V_SoulAttributeDB.F_UnLoadNoUseConfigInfo();

            V_RetriveDB.F_UnLoadNoUseConfigInfo();

            V_HaiDB.F_UnLoadNoUseConfigInfo();
            V_CollectActivityDB.F_UnLoadNoUseConfigInfo();
            V_JobConvertDB.F_UnLoadNoUseConfigInfo();

            V_FashionAttributeDB.F_UnLoadNoUseConfigInfo();
            V_FashionWardrobeDB.F_UnLoadNoUseConfigInfo();
            V_MageActivityDB.F_UnLoadNoUseConfigInfo();
            V_ArFunctionDB.F_UnLoadNoUseConfigInfo();
            V_DiamondDB.F_UnLoadNoUseConfigInfo();
            V_NewArtifactDB.F_UnLoadNoUseConfigInfo();

            V_TotemConfigDB.F_UnLoadNoUseConfigInfo();
            v_AppstoreEvaluateDB.F_UnLoadNoUseConfigInfo();
            V_AnswerRewardDB.F_UnLoadNoUseConfigInfo();
            v_InterserverAnswerDB.F_UnLoadNoUseConfigInfo();
            V_HorseSkillConfigDB.F_UnLoadNoUseConfigInfo();
            V_SpringFestivalCfgDB.F_UnLoadNoUseConfigInfo();
            V_ShieldConfigDB.F_UnLoadNoUseConfigInfo();
            V_HorcruxConfigDB.F_UnLoadNoUseConfigInfo();
            V_PuppetConfigDB.F_UnLoadNoUseConfigInfo();
            v_EquipRuleDB.F_UnLoadNoUseConfigInfo();
            V_EragonGradeDB.F_UnLoadNoUseConfigInfo();
            V_EragonSkillDB.F_UnLoadNoUseConfigInfo();
            V_MineTaskConfigDB.F_UnLoadNoUseConfigInfo();
            V_CreateRoleDB.F_UnLoadNoUseConfigInfo();
            V_TitansWarDB.F_UnLoadNoUseConfigInfo();
            V_TalismanDB.F_UnLoadNoUseConfigInfo();
            V_WelfareHallDB.F_UnLoadNoUseConfigInfo();
            V_BlessExpConfigDB.F_UnLoadNoUseConfigInfo();
            V_BlessLevelConfigDB.F_UnLoadNoUseConfigInfo();
        }
        /// <summary>
        /// 设置服务器端设置的全局变量
        /// </summary>
        public void F_SetGlobalVal(EM_GlobalDataType pType, string pVal)
        {
            // The indexer adds a missing key or overwrites an existing one, so setting the same
            // type twice keeps only the second value. A null pVal is stored as is and reads back
            // as null, which the typed getters treat like a missing key because TryParse fails on
            // null.
            m_GlobalData[pType] = pVal;
        }
        /// <summary>
        /// 获取全局的变量
        /// </summary>
        public string F_GetGlobalVal(EM_GlobalDataType pType)
        {
            // Missing keys give string.Empty here instead of the KeyNotFoundException the plain
            // indexer would throw, which lets the typed getters fall back to their defaults
            // without a try block.
            if(m_GlobalData.ContainsKey(pType))
            {
                return m_GlobalData[pType];
            }
            return string.Empty;
        }
        /// <summary>
        /// 获取布尔类型
        /// </summary>
        public bool F_GetBoolGloablVal(EM_GlobalDataType pType)
        {
            bool val = false;
            // bool.TryParse accepts only "True" or "False" in any letter case, with surrounding
            // spaces allowed: "true" reads as true, while "1", "yes" or a missing key give false.
            bool.TryParse(F_GetGlobalVal(pType), out val);
            return val;
        }
        /// <summary>
        /// 获取浮点类型
        /// </summary>
        public float F_GetFloatGlobalVal(EM_GlobalDataType pType)
        {
            // A missing key or text that cannot be parsed gives 0. Parsing uses the invariant
            // culture, so "1.5" reads the same on every device.
            float val = 0;
            // Float allows a sign, a decimal point and an exponent, and AllowThousands allows
            // comma grouping: "1,234.5" gives 1234.5 and "2e3" gives 2000. On failure TryParse
            // sets val back to 0.
            float.TryParse(F_GetGlobalVal(pType), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out val);
            return val;
        }
        public int F_GetIntGlobalVal(EM_GlobalDataType pType)
        {
            int val = 0;
            // Uses the default integer style and the current culture: "42" gives 42, but "4.2", an
            // empty value or anything beyond int range such as "3000000000" fails and returns 0,
            // so a stored 0 cannot be told apart from a missing key.
            int.TryParse(F_GetGlobalVal(pType), out val);
            return val;
        }
        /// <summary>
        /// 清除缓存
        /// </summary>
        public void F_ClearGlobalVal()
        {
            // Empties all server values without touching any table; afterwards every getter
            // returns its default until F_SetGlobalVal runs again.
            m_GlobalData.Clear();
        }
    }

}
