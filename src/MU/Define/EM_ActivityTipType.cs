/*
 * Holds a single tip kind, RewardCanGet, whose value is 0.
 */
namespace MU.Define
{
    public enum EM_ActivityTipType
    {
        RewardCanGet,
    }
}
