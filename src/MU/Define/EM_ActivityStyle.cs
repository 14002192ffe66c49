/*
 * Activity styles numbered 0 to 2, so Day is the zero default.
 */
namespace MU.Define
{
    public enum EM_ActivityStyle
    {
        Day,
        Time,
        Holiday
    }
}
