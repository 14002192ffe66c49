namespace MU.Define
{
  /// <summary>
  /// 好友消息
  /// </summary>
  public enum EM_RelationModelMsg
  {
    /// <summary>
    /// None is 0 and the message kinds follow implicitly from 1, so order matters.
    /// </summary>
    None,
    ResFriendProposalMessage,//好友推荐表
    ResRelationAddedMessage,//添加好友
    ResRelationDataMessage,//查询角色的人际关系
    ResRelationInfoUpdateMessage,//更新人际关系
    ResRelationRemovedMessage,//移除角色关系（敌对，黑名单）
    ResRelationRecommendMessage,//推荐好友
    ResRelationAddSuccessMessage,//成为好友
    ResRelationFindFriendMessage,//搜索好友
    ResRelationAlreadyAddRelationMessage,//对方已成为你的好友
    ResRelationRemoveFriendMessage,//删除好友
  }
}
