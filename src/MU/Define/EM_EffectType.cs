/*
 * Five effect kinds numbered 0 to 4, from q_use_effect to q_trajectory_effect.
 */
namespace MU.Define
{
    /// <summary>
    /// 特效类型
    /// </summary>
    public enum EM_EffectType
    {
        q_use_effect,
        q_ground_effect,
        q_hit_ground_effect,
        q_hit_effect,
        q_trajectory_effect,
    }
}
