/*
 * Cooldown group keys numbered by position from SortBtn 0 to ChatHost 17. The chat keys start at
 * ChatWorld 5 and are mixed in with SearchFriendCD 12 and ShareCD 13.
 */
namespace MU.Define
{
    public enum EM_BtnCDGroup
    {
        SortBtn,
        BagSortBtn,
        StoreClearUpBtn,
        FindTreasureSortBtn,
        GatherMemberBtn,
        ChatWorld,
        ChatPrivate,
        ChatTeam,
        ChatGroup,
        ChatHorn,
        ChatScene,
        ChatAll,
        SearchFriendCD,
        ShareCD,
        ChatMap,        // 地图聊天
        ChatAlliance,          // 联盟聊天
        ChatGlobalWorld, // 功勋聊天
        ChatHost,              // 幻境聊天
    }
}
