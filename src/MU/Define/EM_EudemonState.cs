namespace MU.Define
{
    /// <summary>
    /// 宠物状态枚举
    /// </summary>
    public enum EM_EudemonState
    {
        /// <summary>
        /// Stand is 0 and therefore the default state.
        /// </summary>
        Stand = 0,
        WalkSelf = 1, //自由行走
        WalkFollow = 2,//跨点行走
        Attack = 3,//攻击中
        Born = 4, //出现中
    }
}
