/*
 * Float group kinds numbered 0 to 6 by position.
 */
namespace MU.Define
{
    public enum EM_FloatGroupType
    {
        NewSkill,
        NewEquip,
        NewTitle,
        QuickUseTip,
        RuneOpen,
        BossRefreshTip,
        GetTitleTip,
    }
}
