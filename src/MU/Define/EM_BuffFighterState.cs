/*
 * Fighter state codes in gapped runs: 1 to 5, 9 and 10, 13, and 15 to 20.
 */
namespace MU.Define
{
    public enum EM_BuffFighterState
    {

        /// <summary>
        /// No member is 0, so a default-initialised value matches none of these names.
        /// </summary>
        CanMove = 1,
        CanTrun,
        CanHorse,
        CanSkill,
        CanItem,

        
        HideSelf = 9,
        NoHitSelf,

        ChangeAvater = 13,
        Boom = 15,
        ForceBelmeza,
        BelmezaSpeed,
        MaxBelmezaSpeed,
        SheepSurgery,
        ChangeEragonBuff,
    }
}
