/*
 * Talk trigger codes 1 to 7, each set explicitly; no member is 0.
 */
namespace MU.Define
{
    public enum EM_EudemonTalkTriggerType
    {
        MapTrigger = 1,
        TaskTrigger = 2,
        UserLvTrigger = 3,
        ClickTrigger = 4,
        GuajiTimeTrigger = 5,
        SkillTrigger = 6,
        TaskNpcTrigger = 7,
    }
}
