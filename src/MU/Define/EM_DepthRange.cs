/*
 * Depth bands separated by 20-unit gaps: windows 0 to 90, floating 110 to 190, tips 210 to 290 and
 * alerts 310 to 390.
 */
namespace MU.Define
{
    public enum EM_DepthRange
    {
        MinWinDepth = 0,
        MaxWinDepth = 90,

        MinFloatingDepth = 110,
        MaxFloatingDepth = 190,

        MinTipsDepth = 210,
        MaxTipsDepth = 290,

        MinAlertDepth = 310,
        MaxAlertDepth = 390
    }
}
