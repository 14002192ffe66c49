/*
 * Holds two guild UI helpers: a row showing one guild study type's state, and a static table of
 * guild text strings. GuildStudyItem.F_RefreshInfo reads the guild technology info for the row's
 * configured type and the player's level. It then shows one of three labels: the studied level, a
 * required-level notice, or m_None. GuildText holds NGUI color tags and localized strings. Most of
 * those strings stay empty until F_Localization runs, while a final group is resolved once by
 * static field initializers.
 */
using UnityEngine;

namespace MU.UI.Guild
{
    public class GuildStudyItem : BaseMonoBehaviour
    {
        [SerializeField] private Define.GuildStudyType m_GuildStudyType;//技能类别
        /// <summary>
        /// Read-only view of the serialized type, so the type is set in the inspector and can't be
        /// changed through this property.
        /// </summary>
        public Define.GuildStudyType V_GuildStudyType { get { return m_GuildStudyType; } }
        [SerializeField] private UILabel m_SkillName;
        [SerializeField] private UILabel m_NumText;
        [SerializeField] private UILabel m_None;
        [SerializeField] private UILabel m_StudyLv;
        [SerializeField] private UISprite m_Icon;
        
        /// <summary>
        /// Empty; the labels are filled only when F_RefreshInfo is called.
        /// </summary>
        void Start()
        {}

        /// <summary>
        /// Rebuilds the labels from current model data. It must be called again whenever the
        /// technology info or the player's level changes, because this class subscribes to no
        /// updates.
        /// </summary>
        public void F_RefreshInfo()
        {
            // The lookup uses the serialized m_GuildStudyType, so each row must be given its own
            // type in the inspector.
            Scence.Battle.Model.GuildTecClientInfo GuildInfo = MU.Guild.GuildMgr.GetInstance().v_model.F_GetGuildTecInfo(m_GuildStudyType);
            // With no info for this type, the method returns before touching any label, so
            // whatever the previous refresh displayed stays on screen.
            if (GuildInfo == null)
                return;

            // The level comes back as a long and is compared directly with the int requirement
            // below.
            long PlayerLv = Scence.Battle.BattleMgr.GetInstance().V_UserModel.F_GetProperty(Define.EM_Property.LEVEL);

            // All three state labels are hidden first, so only the one chosen below ends up
            // visible, even if a previous refresh showed a different one.
            m_NumText.gameObject.SetActive(false);
            m_StudyLv.gameObject.SetActive(false);
            m_None.gameObject.SetActive(false);
            // Name, required player level and skill level all come from curBannerTec.
            m_SkillName.text = GuildInfo.curBannerTec.q_name;
            int PlayerMinLv = GuildInfo.curBannerTec.q_playerlevel;
            int SkillLv = GuildInfo.curBannerTec.q_level;

            // Not yet studied: if the player is below the requirement, the required level is
            // shown; otherwise m_None is shown. For example, a requirement of 30 at player level
            // 25 shows m_StudyLv with 30. At level 30 or higher m_None shows instead, because the
            // test is strictly greater.
            if (!GuildInfo.isStudy)
            {
                if (PlayerMinLv > PlayerLv)
                {
                    m_StudyLv.gameObject.SetActive(true);
                    // The format text is fetched and filled with PlayerMinLv as argument 0 on
                    // every refresh.
                    m_StudyLv.text = string.Format(Localization.Get("design_Guild_LearnLevel"), PlayerMinLv);
                }
                else
                {
                    // The player meets the level but nothing is studied yet, so only m_None is
                    // shown.
                    m_None.gameObject.SetActive(true);                    
                }
            }
            else
            {
                // Studied: the current skill level is shown as "Lv." followed by the number, for
                // example Lv.3.
                m_NumText.text = "Lv." + SkillLv;
                m_NumText.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Shows the icon only when the given type equals this row's type. Calling this on every
        /// row with the same type leaves only the matching row's icon visible.
        /// </summary>
        public void F_SetIcon(Define.GuildStudyType type)
        {
            NGUITools.SetActive(m_Icon.gameObject, type == m_GuildStudyType);
        }
    }

    /// <summary>
    /// Static holder of guild text. Every member is a public static field, so any code can read or
    /// overwrite these values.
    /// </summary>
    public class GuildText
    {
        /// <summary>
        /// NGUI markup: a bracketed hex color starts that color and "[-]" returns to the previous
        /// one, so colored text is built as head + text + v_ColorTextEnd.
        /// </summary>
        public static string v_ColorRedHeand = "[ff0000]";
        public static string v_ColorGreenHeand = "[00ff00]";
        public static string v_ColorBlueHeand = "[0000ff]";
        public static string v_ColorWhiteHeand = "[ffffff]";
        public static string v_ColorYellowHeand = "[ffff00]";
        public static string v_ColoRedYellowHeand = "[ff6600]";
        public static string v_ColorGrayHeand = "[444444]";
        public static string v_ColorGrayYellowHeand = "[444400]";
        public static string v_ColorGrayRedHeand = "[aa0000]";
        public static string v_ShallowYellowHead = "[b5ad80]";
        public static string v_ShallowGreenHead = "[2ec946]";

        public static string v_ColorTextEnd = "[-]";

        /// <summary>
        /// Each field set to string.Empty here stays empty until F_Localization runs, so text read
        /// before that call is an empty string.
        /// </summary>
        public static string v_MengZhu = string.Empty;
        public static string v_FuMengZhu = string.Empty;
        public static string v_ZhanMengJingYing = string.Empty;
        public static string v_ZhanMengChengYuan = string.Empty;
        public static string v_ZaiXian = string.Empty;
        public static string v_GangGang = string.Empty;
        public static string v_FenZhongQian = string.Empty;
        public static string v_BanXiaoShiQian = string.Empty;
        public static string v_XiaoShiQian = string.Empty;
        public static string v_TianQian = string.Empty;
        public static string v_ZhouQian = string.Empty;
        public static string v_YueQian = string.Empty;
        public static string v_NianQian = string.Empty;
        public static string v_NinXiWangJiangWanJiaZhiWeiBianGeng = string.Empty;
        public static string v_ZhanMengDengJiLv = string.Empty;
        public static string v_ZhanMengRenShuShangXian = string.Empty;
        public static string v_ZhanMengShangDianDengJi = string.Empty;
        public static string v_ZhanMengShangDianNotKaiQi = string.Empty;
        public static string v_ZhanMengBossKaiQi = string.Empty;
        public static string v_ZhanMengBossNotKaiQi = string.Empty;

        public static string v_ZhanMengYanJiuSuoKaiQi = string.Empty;
        public static string v_ZhanMengYanJiuSuoNotKaiQi = string.Empty;
        public static string v_ZhanMengYaoSaiKaiQi = string.Empty;
        public static string v_ZhanMengYaoSaiNotKaiQi = string.Empty;
        
        public static string v_Ji = string.Empty;
        public static string v_XiaYiji = string.Empty;
        public static string v_JiChuShengMingYongJiuJiaCheng = string.Empty;
        public static string v_DangQianJiChuShengMingZhi = string.Empty;
        public static string v_JiChuFangYuYongJiuJiaCheng = string.Empty;
        public static string v_DangQianJiChuFangYuZhi = string.Empty;
        public static string v_JiChuGongJiYongJiuJiaCheng = string.Empty;
        public static string v_DangQianJiChuGongJiZhi = string.Empty;
        public static string v_JiChuShanBiYongJiuJiaCheng = string.Empty;
        public static string v_DangQianJiChuShanBi = string.Empty;
        public static string v_JiChuMingZhongYongJiuJiaCheng = string.Empty;
        public static string v_DangQianJiChuMingZhong = string.Empty;
        public static string v_JiChuYuanSuFangYuYongJiuJiaCheng = string.Empty;
        public static string v_DangQianJiChuYuanSuFangYuZhi = string.Empty;
        public static string v_JiChuYuansuGongJiYongJiuJiaCheng = string.Empty;
        public static string v_DangQianJiChuYuanSuGongJiZhi = string.Empty;

        public static string v_XueXiJiNeng = string.Empty;
        public static string v_ShengJiJiNeng = string.Empty;
        public static string v_ZhanMengMingZiBuWeiKong = string.Empty;
        public static string v_ZhanMengYanJiuSuoWeiKaiQi_Tips = string.Empty;
        public static string v_ZhanMengBossWeiKaiQi_Tips = string.Empty;
        public static string v_QuanXianBuZuMengzhuFuMengZhuCaiNengShengJi = string.Empty;
        public static string v_QuanXianBuZuMengzhuFuMengZhuCaiNengWeiShi = string.Empty;
        public static string v_QuanXianBuZuMengzhuFuMengZhuCaiNengTiaoZhan = string.Empty;
        public static string v_QueRenZhuanRangZhiWei = string.Empty;

        public static string v_Wan = string.Empty;
        public static string v_ShuchuShangHai = string.Empty;
        public static string v_Di = string.Empty;
        public static string v_Ming = string.Empty;
        public static string v_JieDuan = string.Empty;
        public static string v_JiKeKaiQiTiaoZhan = string.Empty;

        public static string v_TiaoZhanJinXingZhong = string.Empty;

        public static string v_BoosShengJiYuLan = string.Empty;
        public static string v_BoosXiaJiYuLan = string.Empty;
        public static string v_HouZiDongTuiChu = string.Empty;
        public static string v_BenZhouTiaoZhanCiShuYongWan = string.Empty;
        public static string v_ZhuCaoBuZuWeiShiShiBai = string.Empty;
        public static string v_ZhanMengBossDaDaoZuiDaChengZhang = string.Empty;
        public static string v_ZhanMengShangDianWeiKaiQi = string.Empty;
        public static string v_DaTingKaiqQiDengJi = string.Empty;
        public static string v_RenWuKaiqQiDengJi = string.Empty;
        public static string v_RenWuKaiqQiTiaoJian = string.Empty;


        public static string v_YiManJi = string.Empty;
        public static string v_ZhanMengShouLiangBuZu = string.Empty;
        public static string v_JingPaiYiJieShu = string.Empty;
        public static string v_BenCiYaoSaiJieShu = string.Empty;
        public static string v_ZhanMengYaoSaiWeiKaiQi = string.Empty;


        public static string v_ZhouYi = string.Empty;
        public static string v_ZhouEr = string.Empty;
        public static string v_ZhouSan = string.Empty;
        public static string v_ZhouSi = string.Empty;
        public static string v_ZhouWu = string.Empty;
        public static string v_ZhouLiu = string.Empty;
        public static string v_ZhouRi = string.Empty;

        /// <summary>
        /// These are resolved by static field initializers, which run before GuildText's fields are
        /// first read. They reflect the language active at that moment. F_Localization does not
        /// reassign them, so a later language change leaves them unchanged.
        /// </summary>
        public static string v_JuanXianLe = Localization.Get("script_GuildText_desc0");
        public static string v_DuiHuanLe = Localization.Get("script_GuildText_desc1");
        public static string v_XiaoHuiLe = Localization.Get("script_GuildText_desc2");
        public static string v_CangKuRongLiang = Localization.Get("script_GuildText_desc3");
        public static string v_SaiXuanPinZi = Localization.Get("script_GuildText_desc4");
        public static string v_RenYiJieShu = Localization.Get("script_GuildText_desc5");
        public static string v_HouJiangWei = Localization.Get("script_GuildText_desc6");
        public static string v_JiPingJia = Localization.Get("script_GuildText_desc7");
        public static string v_HouFuBenJieSu = Localization.Get("script_GuildText_desc8");

        public static string v_JiSha = Localization.Get("script_GuildText_desc9"); 
        public static string v_ZhanMengZiJin = Localization.Get("script_GuildText_desc10");
        public static string v_ZhanMeng = Localization.Get("script_GuildText_desc11");
        public static string v_ZhanMengplayerhead = Localization.Get("script_GuildText_desc12");

        /// <summary>
        /// Assigns every field that was initialised to string.Empty, using the current language.
        /// Call it after the localization data is loaded, and again after a language switch to
        /// refresh those fields.
        /// </summary>
        public static void F_Localization()
        {
            v_MengZhu = Localization.Get("design_Guild_BaseLeader");
            v_FuMengZhu = Localization.Get("design_Guild_DeputyLeader");
            v_ZhanMengJingYing = Localization.Get("design_Guild_ZhanmengElite");
            v_ZhanMengChengYuan = Localization.Get("design_Guild_ZhanmengMember");
            v_ZaiXian = Localization.Get("design_Guild_Online");
            v_GangGang = Localization.Get("design_Guild_Justnow");
            v_FenZhongQian = Localization.Get("design_Guild_MinutesAgo");
            v_BanXiaoShiQian = Localization.Get("design_Guild_HalfhoursAgo");
            v_XiaoShiQian = Localization.Get("design_Guild_HoursAgo");
            v_TianQian = Localization.Get("design_Guild_DayAgo");
            v_ZhouQian = Localization.Get("design_Guild_WeekendAgo");
            v_YueQian = Localization.Get("design_Guild_MonthsAgo");
            v_NianQian = Localization.Get("design_Guild_YearsAgo");
            v_ZhanMengDengJiLv = Localization.Get("design_Guild_Level");
            
            v_Ji = Localization.Get("design_Guild_Class");
            v_JiChuShengMingYongJiuJiaCheng = Localization.Get("design_Guild_BasicLifeForever");
            v_DangQianJiChuShengMingZhi = Localization.Get("design_Guild_BasicLifeCurrent");
            v_JiChuFangYuYongJiuJiaCheng = Localization.Get("design_Guild_BasicDefenseforever");
            v_DangQianJiChuFangYuZhi = Localization.Get("design_Guild_BasicDefenseCurrent");
            v_JiChuGongJiYongJiuJiaCheng = Localization.Get("design_Guild_BasicAttackForever");
            v_DangQianJiChuGongJiZhi = Localization.Get("design_Guild_BasicAttackCurrent");
            v_XueXiJiNeng = Localization.Get("design_Guild_LearnSkill");
            v_ShengJiJiNeng = Localization.Get("design_Guild_UpdateLevel");
            v_ZhanMengMingZiBuWeiKong = Localization.Get("design_Guild_NotEmptyName");
            v_ZhanMengYanJiuSuoWeiKaiQi_Tips = Localization.Get("design_Guild_InstituteTips");
            v_ZhanMengBossWeiKaiQi_Tips = Localization.Get("design_Guild_ZhanmengBossTips");
            v_QuanXianBuZuMengzhuFuMengZhuCaiNengShengJi = Localization.Get("design_Guild_InsufficientAuthority_1");
            v_QuanXianBuZuMengzhuFuMengZhuCaiNengWeiShi = Localization.Get("design_Guild_InsufficientAuthority_2");
            v_QuanXianBuZuMengzhuFuMengZhuCaiNengTiaoZhan = Localization.Get("design_Guild_InsufficientAuthority_3");
            // A colon is appended here, so callers receive the label with its colon already
            // attached.
            v_XiaYiji = Localization.Get("design_Guild_nextLevel")+":";

            v_Wan = Localization.Get("design_Guild_tenThousand");
            v_ShuchuShangHai = Localization.Get("design_Guild_outputDamage");
            v_Di = Localization.Get("design_Guild_di");
            v_Ming = Localization.Get("design_Guild_ming");
            v_JieDuan = Localization.Get("design_Guild_stage");
            v_TiaoZhanJinXingZhong = Localization.Get("design_Guild_ChallengeGoingOn");

            // From here through v_DaTingKaiqQiDengJi, the key passed is the field's own name,
            // unlike the design_Guild_ keys above.
            v_NinXiWangJiangWanJiaZhiWeiBianGeng = Localization.Get("v_NinXiWangJiangWanJiaZhiWeiBianGeng");
            v_ZhanMengRenShuShangXian = Localization.Get("v_ZhanMengRenShuShangXian");
            v_ZhanMengShangDianDengJi = Localization.Get("v_ZhanMengShangDianDengJi");
            v_ZhanMengShangDianNotKaiQi = Localization.Get("v_ZhanMengShangDianNotKaiQi");
            v_ZhanMengBossKaiQi = Localization.Get("v_ZhanMengBossKaiQi");
            v_ZhanMengBossNotKaiQi = Localization.Get("v_ZhanMengBossNotKaiQi");

            v_ZhanMengYanJiuSuoKaiQi = Localization.Get("v_ZhanMengYanJiuSuoKaiQi");
            v_ZhanMengYanJiuSuoNotKaiQi = Localization.Get("v_ZhanMengYanJiuSuoNotKaiQi");
            v_ZhanMengYaoSaiKaiQi = Localization.Get("v_ZhanMengYaoSaiKaiQi");
            v_ZhanMengYaoSaiNotKaiQi = Localization.Get("v_ZhanMengYaoSaiNotKaiQi");
            

            v_QueRenZhuanRangZhiWei = Localization.Get("v_QueRenZhuanRangZhiWei");
            v_JiKeKaiQiTiaoZhan = Localization.Get("v_JiKeKaiQiTiaoZhan");
            v_BoosShengJiYuLan = Localization.Get("v_BoosShengJiYuLan");
            v_BoosXiaJiYuLan = Localization.Get("v_BoosXiaJiYuLan");
            v_HouZiDongTuiChu = Localization.Get("v_HouZiDongTuiChu");
            v_BenZhouTiaoZhanCiShuYongWan = Localization.Get("v_BenZhouTiaoZhanCiShuYongWan");
            v_ZhuCaoBuZuWeiShiShiBai = Localization.Get("v_ZhuCaoBuZuWeiShiShiBai");
            v_ZhanMengBossDaDaoZuiDaChengZhang = Localization.Get("v_ZhanMengBossDaDaoZuiDaChengZhang");
            v_ZhanMengShangDianWeiKaiQi = Localization.Get("v_ZhanMengShangDianWeiKaiQi");
            v_DaTingKaiqQiDengJi = Localization.Get("v_DaTingKaiqQiDengJi");
            // These, like the other calls, use the unqualified Localization name (NGUI's
            // Localization class).
            v_RenWuKaiqQiDengJi = Localization.Get("design_GuildTaskItem_zhanmengMissionLevel");
            v_RenWuKaiqQiTiaoJian = Localization.Get("design_GuildTaskItem_zhanmengMissionLevel2");

            // Each key in this group and the next is the field name prefixed with design_guild_.
            v_YiManJi = Localization.Get("design_guild_v_YiManJi");
            v_ZhanMengShouLiangBuZu = Localization.Get("design_guild_v_ZhanMengShouLiangBuZu");
            v_JingPaiYiJieShu = Localization.Get("design_guild_v_JingPaiYiJieShu");
            v_BenCiYaoSaiJieShu = Localization.Get("design_guild_v_BenCiYaoSaiJieShu");
            v_ZhanMengYaoSaiWeiKaiQi = Localization.Get("design_guild_v_ZhanMengYaoSaiWeiKaiQi");

            v_ZhouYi = Localization.Get("design_guild_v_ZhouYi");
            v_ZhouEr = Localization.Get("design_guild_v_ZhouEr");
            v_ZhouSan = Localization.Get("design_guild_v_ZhouSan");
            v_ZhouSi = Localization.Get("design_guild_v_ZhouSi");
            v_ZhouWu = Localization.Get("design_guild_v_ZhouWu");
            v_ZhouLiu = Localization.Get("design_guild_v_ZhouLiu");
            v_ZhouRi = Localization.Get("design_guild_v_ZhouRi");

            // The order of assignments in this method is free: every line reads only its own key,
            // so none depends on another.
            v_DangQianJiChuShanBi = Localization.Get("design_Guild_BasicDodgeCurrent");
            v_JiChuShanBiYongJiuJiaCheng = Localization.Get("design_Guild_BasicDodgeForever");
            v_DangQianJiChuMingZhong = Localization.Get("design_Guild_BasicRatingCurrent");
            v_JiChuMingZhongYongJiuJiaCheng = Localization.Get("design_Guild_BasicRatingForever");
            v_DangQianJiChuYuanSuGongJiZhi = Localization.Get("design_Guild_BasicElemBelmezaCurrent");
            v_JiChuYuansuGongJiYongJiuJiaCheng = Localization.Get("design_Guild_BasicElemBelmezaForever");
            v_DangQianJiChuYuanSuFangYuZhi = Localization.Get("design_Guild_BasicElemDefCurrent");
            v_JiChuYuanSuFangYuYongJiuJiaCheng = Localization.Get("design_Guild_BasicElemDefForever");
        }
    }
}
