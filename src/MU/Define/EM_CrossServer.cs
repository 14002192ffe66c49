namespace MU.Define
{
    /// <summary>
    /// 跨服战场相关
    /// </summary>
    public enum EM_CrossServer
    {
        // CrossServer
        CrossServerSession, //跨服战场相关状态
        /// <summary>
        /// Implicit values from 0; CrossServerSession is 0.
        /// </summary>
        CrossServerRank,    //跨服战场排行相关
        CrossServerPointRewardChange,
        CrossServerScoreChange,     //跨服战场积分数据变更
        CrossServerMyRankChange,    //自身角色跨服战场排名信息改变
        CrossServerLoadPanelInfoChange, // 跨服副本界面
        InvadeStateChange,      // 入侵变化

        
    }
}
