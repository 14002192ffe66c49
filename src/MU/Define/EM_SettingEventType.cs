namespace MU.Define
{
    /// <summary>
    /// 设置事件类型
    /// </summary>
    public enum EM_SettingEventType
    {
        /// <summary>
        /// 开启
        /// </summary>
        RemindOpen = 0,
        /// <summary>
        /// RemindOpen is 0 and ShunDisturb is 1.
        /// </summary>
        ShunDisturb = 1,
    }
}
