namespace MU.Define
{
    /// <summary>
    /// 祈祷类型
    /// </summary>
    public enum EM_PrayType
    {
        /// <summary>
        /// 黄金
        /// </summary>
        PrayMoney = 1,
        /// <summary>
        /// 经验
        /// </summary>
        PrayExp = 2,
    }

      /// <summary>
      /// Implicit values 0 to 3 follow declaration order, so new events belong at the end.
      /// </summary>
      public enum EM_PromotionEventType
      {
          OpenSoulGrids,//定魂开启
          LightUpSoulGrids,//定魂点亮
          OpenDragonChips,//定龙开启
          LightUpDragonChip,//定龙点亮 
      }
}
