namespace MU.Define
{
    /// <summary>
    /// 广播站消息分类
    /// </summary>
    public enum EM_RadioType
    {
        /// <summary>
        /// 信息变更
        /// </summary>
        StateChange,
    }
}
