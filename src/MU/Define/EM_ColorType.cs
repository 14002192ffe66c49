/*
 * Colour codes 1 to 6, which match EM_EquQuality White to Red number for number.
 */
namespace MU.Define
{
    public enum EM_ColorType
    {
        WHITE = 1,
        GREEN = 2,
        BLUE = 3,
        PURPLE = 4,
        ORANGE = 5,
        RED = 6
    }
}
