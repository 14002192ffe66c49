/*
 * Compound pages: None is 0, then Wing is 11 and the rest count up to Cup at 17.
 */
namespace MU.Define
{
    public enum EM_CompoundPage
    {
        None,
        Wing =11,
        Item,
        Gem,
        Equip,
        Yongheng,
        Soul,
        Cup,
    }
}
