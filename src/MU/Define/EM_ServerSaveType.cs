namespace MU.Define
{
    /// <summary>
    /// 收到的信息中如有内容需要保存到服务器 请添加一个枚举定义到此文件
    /// </summary>
    public enum EM_ServerSaveType
    {
        //新开启技能
        NewSkill=0,
        //新开启活动
        NewOpenActivity=1,
        /// <summary>
        /// GuideGroupRecord has no explicit value and becomes 3 from GuideRecord = 2; KaiFuActivity
        /// = 4 follows it.
        /// </summary>
        GuideRecord=2,//引导记录
        GuideGroupRecord,//引导组记录
        //开服活动
        KaiFuActivity=4,
        /// <summary>
        /// SVIP
        /// </summary>
        SVIPTip=5,
        //新开启守护精灵
        NewEudemon = 6,

        /// <summary>
        /// The numbers run contiguously from 0 to 10; the next one is 11.
        /// </summary>
        DeblockShieldSkill=7,
        /// <summary>
        /// 世界聊天声音监听
        /// </summary>
        WorldChat = 8,
        /// <summary>
        /// 联盟频道聊天声音监听
        /// </summary>
        AllianceChat =9,
        /// <summary>
        /// 玩家频道聊天声音监听
        /// </summary>
        RoleChat = 10
    }
}
