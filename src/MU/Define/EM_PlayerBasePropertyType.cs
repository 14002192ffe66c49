namespace MU.Define
{
    /// <summary>
    /// 角色基础属性类型
    /// </summary>
    public enum EM_PlayerBasePropertyType
    {
        /// <summary>
        /// 力量
        /// </summary>
        LiLiang = 0,
        /// <summary>
        /// 敏捷
        /// </summary>
        MinJie = 2,
        /// <summary>
        /// 体力
        /// </summary>
        TiLi = 1,
        /// <summary>
        /// 智力
        /// </summary>
        ZhiLi = 3,
        /// <summary>
        /// 剩余点数
        /// </summary>
        ShengYuDianShu = 4,
        /// <summary>
        /// 类型总数
        /// </summary>
        Count = 5,
    }
}
