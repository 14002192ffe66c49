namespace MU.Define
{
    /// <summary>
    /// 宠物的特效挂点类型
    /// </summary>
    public enum EM_EudemonEffectPointType
    {
        /// <summary>
        /// 嘴巴
        /// </summary>
        equ_heamal_strand =1, 
        /// <summary>
        /// 脚下
        /// </summary>
        equ_shadow = 3 
    }
}
