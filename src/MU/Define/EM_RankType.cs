namespace MU.Define
{
  /// <summary>
  /// 排行榜类型
  /// </summary>
  public enum EM_RankType
  {
    /// <summary>
    /// 战力排行
    /// </summary>
    EM_FightScore = 1,
    /// <summary>
    /// 角色等级排行
    /// </summary>
    EM_Level = 2,
    /// <summary>
    /// 坐骑等阶排行
    /// </summary>
    EM_Horse = 3,
    /// <summary>
    /// 神兽等阶排行
    /// </summary>
    EM_Pet = 4,
    /// <summary>
    /// 塔防排行
    /// </summary>
    EM_Tower = 5,
    /// <summary>
    /// 助手排行
    /// </summary>
    EM_AutoFight = 6,
    /// <summary>
    /// 入侵排行
    /// </summary>
    EM_CrossServer = 7,
    /// <summary>
    /// 成就等阶
    /// </summary>
    EM_Achive = 8,
	/// <summary>
    /// 巨人主城战杀人排行榜
    /// </summary>
    EM_TitansWar = 9
  }
}
