/*
 * Two cooldown kinds: SkillCoolDown is 0 and BtnCoolDown is 1.
 */
namespace MU.Define
{
    public enum EM_CoolDownType
    {
        SkillCoolDown,
        BtnCoolDown,
    }
}
