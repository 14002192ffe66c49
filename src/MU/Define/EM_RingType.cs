namespace MU.Define
{
  /// <summary>
  /// 圣战环类型
  /// </summary>
  public enum EM_RingType
  {
    /// <summary>
    /// Values from None through Rt_Defense are implicit, 0 to 33; inserting a member there shifts
    /// all later values up to Rt_Defense.
    /// </summary>
    None,
    Rt_ZhaoHuan,  //招唤
    Rt_LingHun,   //灵魂
    Rt_YinShen,   //隐身
    Rt_XunJie,    //迅捷
    Rt_TianShenSu,//天神速
    Rt_LiLian,    //力量
    Rt_YongZhe,   //勇者
    Rt_BaoZhuan,  //爆砖
    Rt_WuMing,    //无名
    Rt_ShiXue,    //噬血
    Rt_LeiTing,   //雷霆
    Rt_TiZhi,     //体质
    Rt_JianYi,    //简易
    Rt_ShouHu,    //守护
    Rt_ZhiYu,     //治愈
    Rt_HunDun,    //混沌
    Rt_KuangBao,  //狂暴
    Rt_TianZun,   //天尊
    Rt_ZhuFu,     //诅咒
    Rt_ShenNu,    //神怒
    Rt_BuQu,      //不屈
    Rt_ZhanShen,  //战神
    Rt_Huo,       //火
    Rt_Shui,      //水
    Rt_Mu,        //木
    Rt_Vip,       //vip环
    Rt_DarkBelmeza,   //暗
	Rt_Element,	  //试炼之地的新宠幻环
    Rt_Season1,   //赛季1
    Rt_Season2,   //赛季2
    Rt_Season3,   //赛季3
	Rt_Season4,	  //赛季4
    Rt_Invade,    //入侵环
    Rt_Defense,   //防守环

    //五环
    Rt_Five1 = 40,  // 猎刃
    /// <summary>
    /// Counting on from Rt_Five1 = 40, Rt_Five10 is 49.
    /// </summary>
    Rt_Five2,       // 御魂
    Rt_Five3,       // 元素
    Rt_Five4,       // 契约
    Rt_Five5,       // 神佑
    Rt_Five6,       // 狩猎
    Rt_Five7,       // 幻域
    Rt_Five8,       // 奥术
    Rt_Five9,       // 沉沦
    Rt_Five10,      // 怒灵

    //麻布活动环
    Rt_MobaSeason1, // 赛季1
    /// <summary>
    /// The Moba members follow Rt_Five10 implicitly, so Rt_MobaSeason1 is 50 and Rt_MobaSeason2 is
    /// 51.
    /// </summary>
    Rt_MobaSeason2, // 赛季2
  }
}
