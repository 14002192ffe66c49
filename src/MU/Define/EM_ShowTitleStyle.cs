namespace MU.Define
{
	/// <summary>
	/// 称号状态
	/// </summary>
	public enum EM_ShowTitleStyle
	{
        /// <summary>
        /// 未拥有此称号
        /// </summary>
        NotOwn,
        /// <summary>
        /// 已拥有此称号
        /// </summary>
        Own,

        /// <summary>
        /// 已显示
        /// </summary>
        HasShow,
		/// <summary>
		/// 未显示
		/// </summary>
		NotShow,
		/// <summary>
		/// 已过期
		/// </summary>
		HasOverTime,
	}
}
