/*
 * Fashion slot kinds numbered 0 to 3, so None is the default.
 */
namespace MU.Define
{
    public enum EM_FashionType
    {
        None,
        Armor,
        MainHand,
        SecondHand,
    }
}
