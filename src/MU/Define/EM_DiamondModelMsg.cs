/*
 * Diamond messages: Diamond is explicitly 0, then Baptize is 1 and UnlockSkill is 2.
 */
namespace MU.Define
{
    public enum EM_DiamondModelMsg
    {
        Diamond = 0,
        Baptize,
        UnlockSkill,
    }
}
