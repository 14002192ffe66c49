/*
 * Wear slot codes 1 to 14, explicit and unbroken. No slot is 0, so a default-initialised value
 * matches none of them.
 */
namespace MU.Define
{
    public enum EM_EquWearType
    {
        MainHand = 1,
        SecondHand = 2,
        Armor = 3,
        Helmet = 4,
        Neckiace = 5,
        Gloves = 6,
        Leg = 7,
        Shoes = 8,
        MainRing = 9,

        SecondRing = 10,
        Pet = 11,
        Wing = 12,
        ShowEquip = 13,
        ThreeHand=14,
    }
}
