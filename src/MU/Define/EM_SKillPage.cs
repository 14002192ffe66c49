namespace MU.Define
{
    /// <summary>
    /// 技能界面页签
    /// </summary>
    public enum EM_SKillPage
    {
        /// <summary>
        /// 没有选中
        /// </summary>
        None,
        /// <summary>
        /// 主动技能
        /// </summary>
        ActiveSkill,
        /// <summary>
        /// 被动技能
        /// </summary>
        PassiveSkill,
        /// <summary>
        /// 切换技能
        /// </summary>
        ChangeSkill,
    }
}
