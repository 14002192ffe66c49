/*
 * Dungeon notifications numbered by position from EliteDungeonInfo 0 to AddTimeSuccess 12. No
 * member sets an explicit value, so inserting one shifts every later number.
 */
namespace MU.Define
{
    public enum EM_DungeonEventType
    {
        EliteDungeonInfo,
        EliteDungeonComplete,
        DungeonFail,
        UpdateAngmarPanel,
        UpdateChangeLine,
        UpdateLostTowerBossFatigue,
        UpdateLostTowerInfo,
        UpdateTwEncourageNum,
        UpdateMagicHollowPanel,
        RefreshLostWorldPanelInfo,
        RefreshLostWorldBuff,
        RemoveAllLostWorldBuff,
        AddTimeSuccess,
    }
}
