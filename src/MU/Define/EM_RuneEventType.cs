namespace MU.Define
{
  /// <summary>
  /// Values are explicit and contiguous from 0 to 12.
  /// </summary>
  public enum EM_RuneEventType
  {
    /// <summary>
    /// 镶嵌任何秘卷变化
    /// </summary>
    EmbedRuneChange = 0,
    /// <summary>
    /// 秘卷背包，秘卷切换移除
    /// </summary>
    PackRuneRemove = 1,
    /// <summary>
    /// 秘卷背包，秘卷切换添加
    /// </summary>
    PackRuneAdd = 2,
    /// <summary>
    /// 秘卷背包，秘卷切换信息改变
    /// </summary>
    PackRuneChange = 3,
    /// <summary>
    /// 当前等级秘卷经验发生改变
    /// </summary>
    RuneCurExpChange = 4,

    RuneLotteryCountChange = 5,
    RuneFragmentNumChange = 6,
    RuneEmbedGrooveNumChange = 7,
    RuneLotteryResult = 8,
    RuneLotteryCDChange = 9,
    RuneCrystalNumChange = 10,
    PersonalLogChange = 11,
    CountChange = 12,
  }
}
