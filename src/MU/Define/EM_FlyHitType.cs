/*
 * Two hit kinds: Piercing is 0 and Through is 1.
 */
namespace MU.Define
{
    public enum EM_FlyHitType
    {
        Piercing,    //贯穿型
        Through,     //穿透型，CD缩减
    }
}
