/*
 * Point-adding modes numbered 0 to 2, so Default is the zero value.
 */
namespace MU.Define
{
    public enum EM_AddPointType
    {
        Default,
        QuickAdd,
        NormalAdd
    }
}
