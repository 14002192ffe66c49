/*
 * Entity kinds with explicit, unbroken codes 0 to 14. Entity is 0, so it is also the default value
 * of the type, and codes 15 and above have no name.
 */
namespace MU.Define
{
    /// <summary>
    /// 实体类型枚举
    /// </summary>
    public enum EM_EntityType
    {
        Entity = 0,
        Player  = 1,
        User = 2,
        Monster = 3,
        Npc = 4,
        DropItem = 5,
        Eudemon = 6,
        Guard = 7,      //守护信物
        Tomb = 8,       //墓碑
        GroundEff =9,
        PlotPlayer = 10,
        MapRune = 11,//地圣符文
        Trap = 12,
        Element = 13,
        Statue = 14,
    }
}
