/*
 * Quality codes 1 to 7; no member is 0.
 */
namespace MU.Define
{
    public enum EM_EquQuality
    {
        White = 1,
        Green = 2,
        Blue = 3,
        Purple = 4,
        Orange = 5,
        Red = 6, //刷新红装品质
        Pink = 7,
    }
}
