namespace MU.Define
{
  /// <summary>
  /// Implicit values 0 to 9 follow declaration order, so new events go at the end.
  /// </summary>
  public enum EM_PuppetEvent
  {
    PuppetStatusChange,//魔偶状态改变
    EntrustEndTimeChange,//委托剩余时间改变
    PuppetGainChange,//魔偶收益改变
    TaskFinishProgressUpdate,//任务完成度发生变化
    ReceiveTaskFinishScore,//收到的后台推送累计分数
    ReceiveScoreRewardUpdate,//收到的后台推送（完成度发生变化）
    ReceiveEntrustApply,//收到的后台推送（委托申请信息）
    ScoreRewardDotUpdate,//累计分数奖励红点状态改变
    ReceiveAutoContinue,//收到的后台推送（魔偶自动续命）
    SummonPuppetStatusChange//召唤魔偶状态改变
  }
}
