/*
 * Battle-scene notifications, mostly add and remove pairs per entity kind. They are numbered by
 * position from NearMonsterChange 0 to StatueChange 23, and the blank lines between groups do not
 * affect the numbering.
 */
namespace MU.Define
{
    public enum EM_BattleEventType
    {
        NearMonsterChange,
        AddMonster,
        DelMonster,
        DeadMonster,

        AddPlayer,
        DelPlayer,

        AddNpc,
        DelNpc,

        AddDropItem,
        DelDropItem,
        TakeUpItem,

        AddGuard,
        RemoveGuard,
        UpdateGuard,

        AddTomb,
        DelTomb,

        AddGround,
        DelGround,

        AddTrap,
        DelTrap,

        AngmarBuff,

        AddStatue,
        RemoveStatue,
        StatueChange,
    }
}
