namespace MU.Define
{
    /// <summary>
    /// 宠物类的属性
    /// </summary>
    public enum EM_EudemonProp
    {
        /// <summary>
        /// Property codes run from 3001 to 3006.
        /// </summary>
        EUDEMON_ATTACK_MIN = 3001,          //攻击力下
        EUDEMON_ATTACK_MAX = 3002,          //攻击力上
        EUDEMON_ATTACK_SPEED = 3003,        //攻击速度
        EUDEMON_ATTACK_SUCCESS = 3004,      //命中率
        EUDEMON_HURT_DP = 3005,             //增加伤害
        EUDEMON_IGNORE_DF = 3006,           //忽略防御
    }
}
