/*
 * Attribute item kinds with explicit values 1 to 3; no member is 0.
 */
namespace MU.Define
{
    public enum EM_AttrItemType
    {
        HorseAttrItem = 1,
        EudemonAttrItem = 2,
        TalismanAttrItem = 3,
    }
}
