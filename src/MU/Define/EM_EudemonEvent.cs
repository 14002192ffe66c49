/*
 * Eudemon notifications numbered by position from EudemonAttrsChange 0 to AlreadyUnLockEudemon 15.
 * The blank lines and doc comments between members do not change the numbering.
 */
namespace MU.Define
{
    public enum EM_EudemonEvent
    {
        EudemonAttrsChange,

        /// <summary>
        /// 出战的宠物使用一次性物品后发送协议(带出升阶)
        /// </summary>
        EuedemonUseOnceItems,

        EudemonSkills,

        EudemoExpChange,

        EudemonStepChange,

        EudemonSkillLvChange,

        StarExpChange,

        StarChange,

        LvChange,
        CanDeblock,
        StepInfos,
        UpStepLv,

        /// <summary>
        /// lockEudemon is 12 and unLockEudemon is 13.
        /// </summary>
        lockEudemon,
        unLockEudemon,
        fullLvEudemon,
        AlreadyUnLockEudemon,
    }
}
