/*
 * Purify kinds numbered 0 to 2, so None is the default.
 */
namespace MU.Define
{
    public enum EM_EquipPurifyType
    {
        None,
        ShenBing,
        Gem,
    }
}
