/*
 * FPS control codes: the entity counts are 1 to 3 and the effects are 11 and 12.
 */
namespace MU.Define
{
    public enum EM_FPSControlType
    {
        AllEntityNum = 1,
        OtherEntityPlayer = 2,
        EntityMonster = 3,
        OtherEffect = 11,
        HitEffect = 12,
    }
}
