/*
 * Effect attachment points. The equ_ members count from equ_hit 0 to equ_head 18, while Self and
 * word sit apart at 98 and 99, leaving 19 to 97 unnamed.
 */
namespace MU.Define
{
    public enum EM_EffectPointType
    {
        equ_hit,
        equ_heamal_strand,
        equ_hip,
        equ_shadow,
        equ_buff,
        equ_hit_wing,
        equ_r_upperam_buff,
        equ_r_clavicle_buff,
        equ_neck_buff,
        equ_l_clavicle_buff,
        equ_l_upperarm_buff,
        equ_weapon_1,
        equ_weapon_2,
        equ_weapon_up,
        equ_weapon_down,
        equ_sh,
        equ_l_weapon_up,
        equ_weapon_3,
        equ_head,
        Self = 98,//在自身点创建特效
        word = 99,//在头顶创建文字特效
    }
}
