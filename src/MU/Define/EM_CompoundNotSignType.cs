/*
 * Compound tag codes 1 to 3, plus AddSuccessPercent set apart at 99.
 */
namespace MU.Define
{
    public enum EM_CompoundNotSignType
    {
        Equip = 1,
        Wing = 2,
        Cup = 3,
        AddSuccessPercent = 99, // 神圣道具提升成功几率
    }
}
