/*
 * Bag and store notifications numbered by position, from BagItemInfos at 0 to
 * EquipForgeStateRedDot at 24. Each plain name and its 2-suffixed twin are separate values, for
 * example AddBagItem 1 and AddBagItem2 2.
 */
namespace MU.Define
{
    public enum EM_BagEventType
    {
        BagItemInfos,
        AddBagItem,
        AddBagItem2,
        ChangeBagItem,
        ChangeBagItem2,
        RemoveBagItem,
        RemoveBagItem2,
        OpenCellResult,
        InHeritItem,
        InEquipHeritItem,
        EquipScoreRefresh,
        StoreItemsInfo,
        AddStoreItem,
        RemoveStoreItem,
        OpenStoreGrid,
        BagLimitInfo,
        EquInfoChange,
        EquipRefineLock,
        EquipRefineState,
        AttrItemUseInfos,
        NewRefineCrit,
        LockState,
        EquipForgeState,
        EquipHuLingState,
        /// <summary>
        /// This last member has no trailing comma, so a member appended after it needs a comma
        /// added here first.
        /// </summary>
        EquipForgeStateRedDot
    }
}
