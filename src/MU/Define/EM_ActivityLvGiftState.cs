/*
 * Gift claim states numbered 0 to 2, so NotGet is the default value.
 */
namespace MU.Define
{
    public enum EM_ActivityLvGiftState
    {
        NotGet,
        CanGet,
        HasGet,
    }
}
