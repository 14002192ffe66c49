using UnityEngine;

namespace MU.Define
{
  /// <summary>
  /// 排列消息类型
  /// </summary>
  public enum EM_QueueTip
  {
    /// <summary>
    /// 组队申请消息
    /// </summary>
    TeamApplyMsg = 0,
    /// <summary>
    /// 组队邀请消息
    /// </summary>
    TeamInviteMsg = 1,
    /// <summary>
    /// 快速搜索组队消息
    /// </summary>
    FastSearchTeam = 2,
    /// <summary>
    /// 好友申请消息
    /// </summary>
    RelationApplyMsg = 3,
    /// <summary>
    /// 公会邀请消息
    /// </summary>
    GuildInviteMsg = 4,
    /// <summary>
    /// 公会红包消息
    /// </summary>
    GuildPacketMsg = 5,
    /// <summary>
    /// 委托申请消息
    /// </summary>
    EntrustApplyMsg = 6,
    /// <summary>
    /// 龙之礼物提醒
    /// </summary>
    EragonGiftMsg = 7
  }
}
