/*
 * Cross-server alliance notifications numbered 0 to 7 by position, from UpdateReadyInfo to
 * UpdateCrossGuildRedPointInfo. A member inserted mid-list renumbers every member after it.
 */
namespace MU.Define
{
    public enum EM_CrossServerAllianceEventType
    {
        UpdateReadyInfo,            //更新准备信息
        UpdateLvShowInfo,           //更新等级信息
        UpdateOpenFightInfo,        //更新开战描述信息
        UpdateFightInfo,            //更新战斗信息
        UpdateScoreRankInfo,        //更新联盟积分排行榜信息
        UpdateGuildWarRankInfo,     //更新行会战排行榜
        UpdateGuildWarPanelInfo,    //更新行会战工会界面数据
        UpdateCrossGuildRedPointInfo,    //更新跨服行会联盟战红点      
    }
}
