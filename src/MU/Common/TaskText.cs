/*
 * Holds the task UI's shared text pieces: one fixed color-end marker and many read-only
 * properties, each returning Localization.Get for its own key. Each getter looks up its key on
 * every access instead of storing the result, so callers get the text for whatever language
 * Localization currently holds, at the cost of one lookup per read. Color heads are paired with
 * v_ColorTextEnd, as in TaskStrParser.F_GetMonsterLastNum, which wraps a label and a number that
 * way.
 */
using UnityEngine;
using System;
using MU.Define;
using MU.Data.Config;
using MU.Data.Net;
using MU.Manager;

namespace MU.Common
{
    /// <summary>
    /// Has no instance state; every member is static and is reached through the class name.
    /// </summary>
    public class TaskText
    {
        /// <summary>
        /// This is a plain public static field, not a localized lookup, so it is the same in every
        /// language. Any assignment to it changes the closing marker for every string built
        /// afterwards, including each colored run that F_GetMonsterLastNum produces.
        /// </summary>
        public static String v_ColorTextEnd = "[-]";
        /// <summary>
        /// The three heads below only open a colored run; the actual color comes from the
        /// localization entry, so restyling is done in that table, not here.
        /// </summary>
        public static String v_NameYellowHead { get { return Localization.Get("design_mission_NameYellowHead"); } }
        public static String v_TargetYellowHead { get { return Localization.Get("design_mission_TargetYellowHead"); } }
        public static String v_ShallowGreenHead { get { return Localization.Get("design_mission_ShallowGreenHead"); } }
        public static String v_ZhuXian { get { return Localization.Get("design_mission_mainline"); } }
        public static String v_ZhiXian { get { return Localization.Get("design_mission_feeder"); } }
        public static String v_ZhuanZhi { get { return Localization.Get("design_mission_rotation"); } }
        public static String v_YinCang { get { return Localization.Get("design_mission_hide"); } }
        public static String v_YinDao { get { return Localization.Get("design_mission_guide"); } }
        public static String v_RiChang { get { return Localization.Get("design_mission_usual"); } }
        public static String v_ZhanMeng { get { return Localization.Get("design_mission_union"); } }
        public static String v_DuiHuaMuBiao { get { return Localization.Get("design_mission_DialogueTarget"); } }
        public static String v_JiShaGuaiWu { get { return Localization.Get("design_mission_KillMonster"); } }
        public static String v_CaiJiMuBiao { get { return Localization.Get("design_mission_CollectionTarget"); } }
        public static String v_ChuanDiMuBiao { get { return Localization.Get("design_mission_PassTarget"); } }
        public static String v_JuQing { get { return Localization.Get("design_mission_Plot"); } }
        public static String v_ShouJiWuPin { get { return Localization.Get("design_mission_CollectItems"); } }
        /// <summary>
        /// The key comes from the design_dailytask_tips series. tips1, tips2, tips3 and tips5 sit
        /// further down, while tips4 is here, so renumbering that series means editing both places.
        /// </summary>
        public static String v_WanChengJuQing { get { return Localization.Get("design_dailytask_tips4"); } }
        public static String v_WanChengFuBen { get { return Localization.Get("design_mission_CompleteCopy"); } }
        public static String v_ChuanDaiZhuangBei { get { return Localization.Get("design_mission_WearEquipment"); } }
        public static String v_QiangHuaZhuangBei { get { return Localization.Get("design_mission_StrengthenEquipment"); } }
        public static String v_ShiYongWuPin { get { return Localization.Get("design_mission_UseThing"); } }
        /// <summary>
        /// These two properties read design_ring keys rather than design_mission keys, so they are
        /// edited with that series.
        /// </summary>
        public static String v_HuoDeJieZhi { get { return Localization.Get("design_ring_tips1"); } }
        public static String v_ShouJiJieZhi { get { return Localization.Get("design_ring_tips2"); } }
        /// <summary>
        /// The script_UtilTask_desc keys run from desc0 to desc39, and each number is used by
        /// exactly one property in this class. They follow declaration order in blocks: desc0–3
        /// here, desc4–6 after the reward texts, then desc7 onward to the end of the class.
        /// </summary>
        public static String v_TongGuan { get { return Localization.Get("script_UtilTask_desc0"); } }
        public static String v_ShengJi { get { return Localization.Get("script_UtilTask_desc1"); } }
        public static String v_Ji { get { return Localization.Get("script_UtilTask_desc2"); } }
        public static String v_ShouJi { get { return Localization.Get("script_UtilTask_desc3"); } }
        public static String v_WanCheng { get { return Localization.Get("design_mission_Complete"); } }
        public static String v_WeiWanCheng { get { return Localization.Get("design_mission_NotFinish"); } }
        public static String v_KeJiaoFu { get { return Localization.Get("design_mission_referable"); } }
        public static String v_JingXingZhong { get { return Localization.Get("design_mission_ongoing"); } }
        public static String v_DengJiWeiDaDao { get { return Localization.Get("design_mission_levelget"); } }
        public static String v_KeJieQu { get { return Localization.Get("design_mission_accept"); } }
        public static String v_KeJieQuZhiXian { get { return Localization.Get("design_mission_acceptBranchTask"); } }
        public static String v_DianJiQianWangChaKan { get { return Localization.Get("design_mission_gotosee"); } }
        public static String v_RiChangRenWu { get { return Localization.Get("design_mission_DailyTask"); } }
        /// <summary>
        /// The design_zhanmeng_tips1–3 keys are spread over this and the next property and
        /// v_ShiFouQingChuCD. The same stem also supplies design_zhanmeng_color in
        /// F_GetTaskNameColor.
        /// </summary>
        public static String v_ZhanMengRenWu { get { return Localization.Get("design_zhanmeng_tips1"); } }
        public static String v_ShuangBeiLingQuRiChangRiWu { get { return Localization.Get("design_zhanmeng_tips3"); } }
        public static String v_ZhuanShiBuZhu { get { return Localization.Get("design_mission_Tips_2"); } }
        /// <summary>
        /// This reads a design_publichints key, so changing that shared entry also changes this
        /// task text.
        /// </summary>
        public static String v_Di { get { return Localization.Get("design_publichints_count"); } }
        public static String v_Huan { get { return Localization.Get("design_mission_Ring"); } }
        public static String v_ShangDian { get { return Localization.Get("design_shop_mall"); } }
        public static String v_CangKu { get { return Localization.Get("design_shop_warehouse"); } }
        public static String v_HouZiDongTuiChu { get { return Localization.Get("design_Guild_AutomaticallyExitLater"); } }
        public static String v_MonsterLastNum { get { return Localization.Get("design_dailytask_tips1"); } }
        public static String v_EWaiJiangLi { get { return Localization.Get("design_dailytask_tips2"); } }
        public static String v_WanChengRenWu { get { return Localization.Get("design_dailytask_tips3"); } }
        public static String v_QueDingFangQiRenWu { get { return Localization.Get("design_dailytask_tips5"); } }
        public static String v_ShiFouQingChuCD { get { return Localization.Get("design_zhanmeng_tips2"); } }
        public static String v_ShiFouYaoShuangBeiLingQu { get { return Localization.Get("design_mission_double_exp"); } }
        /// <summary>
        /// Both keys share the design_task_receiveReward stem, and the second adds a _0 suffix.
        /// They are separate entries and can be translated differently.
        /// </summary>
        public static String v_QianWangJiaoFu { get { return Localization.Get("design_task_receiveReward"); } }
        public static String v_QianWangShangJiao { get { return Localization.Get("design_task_receiveReward_0"); } }
        public static String v_Ci { get { return Localization.Get("script_UtilTask_desc4"); } }
        public static String v_DianJiQianWangJieQuZhiXianRenWu { get { return Localization.Get("script_UtilTask_desc5"); } }
        public static String v_QianWang { get { return Localization.Get("script_UtilTask_desc6"); } }
        /// <summary>
        /// v_QiangHuaWuQi through v_QiangHuaChiBang take desc7 through desc17 in order, one key per
        /// line with no gaps.
        /// </summary>
        public static String v_QiangHuaWuQi { get { return Localization.Get("script_UtilTask_desc7"); } }
        public static String v_QiangHuaFuShouWuQi { get { return Localization.Get("script_UtilTask_desc8"); } }
        public static String v_QiangHuaKaiJia { get { return Localization.Get("script_UtilTask_desc9"); } }
        public static String v_QiangHuaTouKui { get { return Localization.Get("script_UtilTask_desc10"); } }
        public static String v_QiangHuaXiangLian { get { return Localization.Get("script_UtilTask_desc11"); } }
        public static String v_QiangHuaHuShou { get { return Localization.Get("script_UtilTask_desc12"); } }
        public static String v_QiangHuaHuTui { get { return Localization.Get("script_UtilTask_desc13"); } }
        public static String v_QiangHuaXueZi { get { return Localization.Get("script_UtilTask_desc14"); } }
        public static String v_QiangHuaShengQi { get { return Localization.Get("script_UtilTask_desc15"); } }
        public static String v_QiangHuaDiErShengQi { get { return Localization.Get("script_UtilTask_desc16"); } }
        public static String v_QiangHuaChiBang { get { return Localization.Get("script_UtilTask_desc17"); } }
        public static String v_Jian { get { return Localization.Get("script_UtilTask_desc18"); } }
        public static String v_Jie { get { return Localization.Get("script_UtilTask_desc19"); } }
        /// <summary>
        /// These four properties take desc20 through desc23 in declaration order.
        /// </summary>
        public static String v_LanSeZhuangBei { get { return Localization.Get("script_UtilTask_desc20"); } }
        public static String v_ZiSeZhuangBei { get { return Localization.Get("script_UtilTask_desc21"); } }
        public static String v_ChengSeZhuangBei { get { return Localization.Get("script_UtilTask_desc22"); } }
        public static String v_HongSeZhuangBei { get { return Localization.Get("script_UtilTask_desc23"); } }
        /// <summary>
        /// v_Num_n reads script_UtilTask_desc(n + 23) for all fifteen properties: v_Num_1 reads
        /// desc24 and v_Num_15 reads desc38. The next number, desc39, belongs to v_Ge.
        /// </summary>
        public static String v_Num_1 { get { return Localization.Get("script_UtilTask_desc24"); } }
        public static String v_Num_2 { get { return Localization.Get("script_UtilTask_desc25"); } }
        public static String v_Num_3 { get { return Localization.Get("script_UtilTask_desc26"); } }
        public static String v_Num_4 { get { return Localization.Get("script_UtilTask_desc27"); } }
        public static String v_Num_5 { get { return Localization.Get("script_UtilTask_desc28"); } }
        public static String v_Num_6 { get { return Localization.Get("script_UtilTask_desc29"); } }
        public static String v_Num_7 { get { return Localization.Get("script_UtilTask_desc30"); } }
        public static String v_Num_8 { get { return Localization.Get("script_UtilTask_desc31"); } }
        public static String v_Num_9 { get { return Localization.Get("script_UtilTask_desc32"); } }
        public static String v_Num_10 { get { return Localization.Get("script_UtilTask_desc33"); } }
        public static String v_Num_11 { get { return Localization.Get("script_UtilTask_desc34"); } }
        public static String v_Num_12 { get { return Localization.Get("script_UtilTask_desc35"); } }
        public static String v_Num_13 { get { return Localization.Get("script_UtilTask_desc36"); } }
        public static String v_Num_14 { get { return Localization.Get("script_UtilTask_desc37"); } }
        public static String v_Num_15 { get { return Localization.Get("script_UtilTask_desc38"); } }
        /// <summary>
        /// This is the highest desc key in the class, desc39.
        /// </summary>
        public static String v_Ge { get { return Localization.Get("script_UtilTask_desc39"); } }
    }
}
