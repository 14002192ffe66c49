namespace MU.Define
{
    /// <summary>
    /// 技能事件
    /// </summary>
    public enum EM_SkillEvent
    {
        //技能拥有变更
        HasSkillChange,
        //技能切换变更
        CutSkillChange,
        /// <summary>
        /// GeniusPoint has no explicit value and becomes 2 by following CutSkillChange.
        /// </summary>
        GeniusPoint,
        UpdateGenius,
        UpdateHorseSkill//更新坐骑技能
    }
}
